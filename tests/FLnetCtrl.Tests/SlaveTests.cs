/*
 * Sets node 2 up as a slave of this node through SetIO and checks how the table is validated, read
 * back and used. The first test covers per-entry errors and the refusal to link in as one's own
 * slave. The second links a peer in as node 2 and follows the path both ways: the peer's common-2
 * words become this node's inputs, and this node's outputs reach the peer. Each test puts an empty
 * table back in finally, even after a failed assertion.
 */
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>Slave I/O: the IO table of this (master) node and its slaves' data.</summary>
	public class SlaveTests
	{
		/// <summary>Node 2 with its input data in area 2 words 8-11 and its outputs in area 2 words 0-3.</summary>
		private static IOInfo Slave2()
		{
			// 64 points in 4 words gives 16 bits per word, in both directions.
			IOInfo oInfo = new IOInfo();
			oInfo.NodeNo = 2;
			oInfo.InDataArea = 2;
			oInfo.InDataAddress = 8;
			oInfo.InDataSize = 4;
			oInfo.InputPoint = 64;
			oInfo.OutDataArea = 2;
			oInfo.OutDataAddress = 0;
			oInfo.OutDataSize = 4;
			oInfo.OutputPoint = 64;
			return oInfo;
		}

		[Fact]
		public void IoTableEntriesAreCheckedOneByOne()
		{
			using (TestNode oNode = new TestNode())
			{
				IOErrorEnum[] eaError;
				IOInfo oBad = Slave2();
				oBad.NodeNo = 255;
				oBad.InDataAddress = 12;
				oBad.OutDataAddress = 4;
				try
				{
					// One bad entry fails the whole call, and the per-entry result marks only node
					// 255, as InvalidNodeNo.
					Assert.Equal(MethodReturnEnum.InvalidParameter, oNode.Ctrl.SetIO(new[] { Slave2(), oBad }, out eaError));
					Assert.Equal(new[] { IOErrorEnum.Normal, IOErrorEnum.InvalidNodeNo }, eaError);

					Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.SetIO(new[] { Slave2() }, out eaError));
					IOInfo[] oaTable;
					Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetIO(out oaTable));
					Assert.Equal(new[] { Slave2() }, oaTable);
					// a node cannot be its own slave
					oNode.Ctrl.NodeNo = 2;
					oNode.Ctrl.CommonSend = new CommonArea(0, 0, 0, 8);
					// With Slave2 still in the table, linking in as node 2 throws with IoSetting.
					FLnetException oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.LinkState = LinkStateEnum.LinkIn);
					Assert.Equal(ErrorNumberEnum.IoSetting, oError.ErrorNumber);
				}
				finally
				{
					oNode.Ctrl.SetIO(new IOInfo[0], out eaError);
				}
			}
		}

		[Fact]
		public void MasterReadsTheSlavesInputsAndWritesItsOutputs()
		{
			using (TestNode oNode = new TestNode())
			{
				IOErrorEnum[] eaError;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.SetIO(new[] { Slave2() }, out eaError));
				try
				{
					oNode.LinkIn(1, "0,0,0,8");
					ushort[] naData;
					Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadInputWordData(2, 0, 2, out naData));
					SlaveLinkStateEnum[] eaSlave;
					Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetLinkInSlaves(out eaSlave));
					// Before the peer exists, the first two entries read NotSlave and LinkOut.
					Assert.Equal(new[] { SlaveLinkStateEnum.NotSlave, SlaveLinkStateEnum.LinkOut }, new[] { eaSlave[0], eaSlave[1] });

					using (PeerNode oPeer = new PeerNode(2, "0,0,8,8"))
					{
						Assert.Equal(2, oNode.WaitEvent<SlaveEventArgs>("LinkInSlave").NodeNo);
						oNode.Ctrl.GetLinkInSlaves(out eaSlave);
						Assert.Equal(SlaveLinkStateEnum.LinkIn, eaSlave[1]);

						oPeer.Send("call WriteCommon2 9 words:5");
						Assert.Equal(2, oNode.WaitEvent<SlaveEventArgs>("InputDataChanged").NodeNo);
						Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadInputWordData(2, 0, 2, out naData));
						// The peer's 5 in common-2 word 9 is input word 1, because inputs start at
						// word 8, so words 0 and 1 read as 0, 5.
						Assert.Equal(new ushort[] { 0, 5 }, naData);
						bool[] baData;
						Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadInputBitData(2, 16, 3, out baData));
						// Input bit 16 is bit 0 of input word 1, so bits 16-18 of 5 (binary 101)
						// are true, false, true.
						Assert.Equal(new[] { true, false, true }, baData);
						// Words 3 and 4 run past the 4-word input area, so the read is refused.
						Assert.Equal(MethodReturnEnum.InvalidParameter, oNode.Ctrl.ReadInputWordData(2, 3, 2, out naData));

						Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.WriteOutputWordData(2, 0, new ushort[] { 6, 7, 8 }));
						Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadOutputWordData(2, 1, 2, out naData));
						Assert.Equal(new ushort[] { 7, 8 }, naData);
						// Outputs 6, 7, 8 reach the peer's common-2 words 0-2 only through later
						// cyclic frames, so the peer's read is retried until it returns them as
						// little-endian hex.
						Assert.True(TestNode.WaitFor(() => oPeer.Send("call ReadCommon2 0 3") == "ok Normal hex:060007000800"));
					}
					// Disposing the peer links node 2 out and raises LinkOutSlave.
					Assert.Equal(2, oNode.WaitEvent<SlaveEventArgs>("LinkOutSlave").NodeNo);
				}
				finally
				{
					oNode.Ctrl.LinkState = LinkStateEnum.LinkOut;
					oNode.Ctrl.SetIO(new IOInfo[0], out eaError);
				}
				ushort[] naOutput;
				// Once this node is linked out, output reads return MyNodeLinkOut.
				Assert.Equal(MethodReturnEnum.MyNodeLinkOut, oNode.Ctrl.ReadOutputWordData(2, 0, 1, out naOutput));
			}
		}
	}
}
