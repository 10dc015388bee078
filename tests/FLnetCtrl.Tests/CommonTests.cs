/*
 * Checks common memory both on one node and with a peer in a second process. Writes to the node's
 * own send area can be read back, word by word and bit by bit. A peer's changes raise
 * CommonChanged only where the peer's area meets CommonChange. Reads and writes are refused while
 * linked out or outside the allowed range. Each test holds its TestNode and PeerNode in using
 * blocks, so the form and the peer process are closed before the next test starts.
 */
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>The common memory: the send area, reading and writing areas 1 and 2, CommonChanged.</summary>
	public class CommonTests
	{
		[Fact]
		public void OwnAreaWritesAreReadBack()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.LinkIn(1, "0,4,0,8");
				FLnetCtrl oCtrl = oNode.Ctrl;
				FLnetObject oData;
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.WriteCommon1(0, new ushort[] { 0x1234, 0x5678, 0, 0 }));
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReadCommon1(0, 2, out oData));
				Assert.Equal(new ushort[] { 0x1234, 0x5678 }, (ushort[])oData);

				bool bValue;
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.WriteCommon1Bit(3, 15, true));
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReadCommon1Bit(3, 15, out bValue));
				Assert.True(bValue);
				// Setting bit 2 and then clearing bit 15 leaves only bit 2 set in word 3, which
				// reads back as 4.
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.WriteCommon1Bit(3, 2, true));
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.WriteCommon1Bit(3, 15, false));
				oCtrl.ReadCommon1(3, 1, out oData);
				Assert.Equal(new ushort[] { 4 }, (ushort[])oData);

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.WriteCommon2(4, new ushort[] { 6, 7, 8, 9 }));
				// The write at 4 put 6,7,8,9 into words 4–7, so a two-word read from 5 returns 7
				// and 8.
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReadCommon2(5, 2, out oData));
				Assert.Equal(new ushort[] { 7, 8 }, (ushort[])oData);
			}
		}

		[Fact]
		public void PeerChangesRaiseCommonChangedWhereTheyMeetCommonChange()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,8,0,16"))
			{
				// A CommonChange of 0,512,100,50 covers area-2 words 100–149, which lie outside
				// the peer's area-2 words 0–15.
				oNode.Ctrl.CommonChange = new CommonArea(0, 512, 100, 50);
				oNode.LinkIn(1);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				FLnetObject oData = null;

				// outside CommonChange: the data arrives, no event
				Assert.Equal("ok Normal", oPeer.Send("call WriteCommon2 0 words:11,22"));
				// The data arrives asynchronously, so the UI is pumped until the second word reads
				// 22.
				Assert.True(TestNode.WaitFor(() => oNode.Ctrl.ReadCommon2(0, 2, out oData) == MethodReturnEnum.Normal && ((ushort[])oData)[1] == 22));
				// Pumping another 300 ms gives a wrongly raised CommonChanged time to be recorded
				// before the check that none was.
				TestNode.Pump(300);
				Assert.Empty(oNode.Events<CommonChangedEventArgs>("CommonChanged"));

				oNode.Ctrl.CommonChange = new CommonArea(0, 512, 8, 8);
				Assert.Equal("ok Normal", oPeer.Send("call WriteCommon2 0 words:33,44"));
				CommonChangedEventArgs oChange = oNode.WaitEvent<CommonChangedEventArgs>("CommonChanged");
				Assert.Equal(2, oChange.NodeNo);
				Assert.Equal(CommonTypeEnum.Area2, oChange.CommonType);
				// The event reports 0,0,8,8: the part of the peer's area-2 range 0–15 that lies
				// inside the change range 8–15, even though only words 0–1 were written.
				Assert.Equal("0,0,8,8", oChange.CommonArea.ToString());
				oNode.Ctrl.ReadCommon2(0, 2, out oData);
				Assert.Equal(new ushort[] { 33, 44 }, (ushort[])oData);

				// Clearing first makes WaitEvent return the area-1 event instead of the area-2
				// event recorded above.
				oNode.ClearEvents();
				Assert.Equal("ok Normal", oPeer.Send("call WriteCommon1Bit 3 5 true"));
				oChange = oNode.WaitEvent<CommonChangedEventArgs>("CommonChanged");
				Assert.Equal(CommonTypeEnum.Area1, oChange.CommonType);
				// The peer's area-1 words 0–7 lie fully inside the change range 0–511, so the
				// whole range 0,8,0,0 is reported.
				Assert.Equal("0,8,0,0", oChange.CommonArea.ToString());
				bool bValue;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadCommon1Bit(3, 5, out bValue));
				Assert.True(bValue);
			}
		}

		[Fact]
		public void WritesOutsideTheSendAreaLinkedOutOrPastTheTrialLimitAreRefused()
		{
			using (TestNode oNode = new TestNode())
			{
				FLnetCtrl oCtrl = oNode.Ctrl;
				FLnetObject oData;
				oCtrl.CommonSend = new CommonArea(0, 4, 0, 8);
				// While linked out, reads and writes return MyNodeLinkOut instead of throwing.
				Assert.Equal(MethodReturnEnum.MyNodeLinkOut, oCtrl.WriteCommon2(0, new ushort[] { 1 }));
				Assert.Equal(MethodReturnEnum.MyNodeLinkOut, oCtrl.ReadCommon1(0, 1, out oData));
				// 17 area-2 words exceed the trial limit (16 is accepted elsewhere), so the setter
				// throws a Security error that names the property.
				FLnetException oError = Assert.Throws<FLnetException>(() => oCtrl.CommonSend.Size2 = 17);
				Assert.Equal(ErrorNumberEnum.Security, oError.ErrorNumber);
				Assert.Equal("Common.Size2プロパティ", oError.ParamName);

				oNode.LinkIn(1, "0,4,0,8");
				// Three words from 6 cover words 6–8, past the last area-2 send word 7 of
				// "0,4,0,8".
				Assert.Equal(MethodReturnEnum.InvalidParameter, oCtrl.WriteCommon2(6, new ushort[] { 1, 2, 3 }));
				// Area-1 send words are 0–3, so address 4 is outside them.
				Assert.Equal(MethodReturnEnum.InvalidParameter, oCtrl.WriteCommon1(4, new ushort[] { 1 }));
				// Two words from 511 would reach word 512, one past the last area-1 word.
				Assert.Equal(MethodReturnEnum.InvalidParameter, oCtrl.ReadCommon1(511, 2, out oData));
				// While linked in, changing the send area throws a LinkIn error, and the area
				// keeps its old value.
				Assert.Equal(ErrorNumberEnum.LinkIn, Assert.Throws<FLnetException>(() => oCtrl.CommonSend.Size2 = 4).ErrorNumber);
				Assert.Equal("0,4,0,8", oCtrl.CommonSend.ToString());
			}
		}
	}
}
