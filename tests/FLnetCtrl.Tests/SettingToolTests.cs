/*
 * Checks token-time and data-log measurement and the setting-tool command servers. Frame builds a
 * request from four parts: "FLST", a command byte padded with zeros, a fixed 1,0,0,0, and each
 * value as a little-endian 32-bit int. Answer sends that request over UDP, or over TCP behind a
 * 4-byte length prefix. Parse checks the "FLST" reply and returns four ints from byte 12, followed
 * by the data bytes from byte 28. Each answer is compared with the Result and Join that the
 * FromSettingTool handlers set, and with the node state they change.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>Measurement and the command servers that answer the setting tool.</summary>
	public class SettingToolTests
	{
		[Fact]
		public void MeasurementStartsAndStopsWithItsEventsAndData()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.LinkIn(1);
				oNode.Ctrl.MeasureTokenTime = true;
				// Starting measurement from this node raises MeasureTokenTimeChanged with
				// StopStart and Sender true.
				MeasureChangedEventArgs oChange = oNode.WaitEvent<MeasureChangedEventArgs>("MeasureTokenTimeChanged");
				Assert.Equal(MeasureStatusEnum.StopStart, oChange.Status);
				Assert.True(oChange.Sender);
				Assert.True(oNode.Ctrl.MeasureTokenTime);
				TestNode.Pump(500);
				LogTokenTime oTokenTime;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetMeasureTokenTime(out oTokenTime));
				// After 500 ms, between 3 and 8 hold times have been measured, and the refresh
				// cycle lies between 80 and 150.
				Assert.InRange(oTokenTime.HoldTimeMeasureCount, 3u, 8u);
				Assert.InRange(oTokenTime.RefreshCycleTime, 80u, 150u);
				oNode.Ctrl.MeasureTokenTime = false;
				// The predicate skips the start event kept in oChange, so only the stop event,
				// StartStop, is taken.
				Assert.Equal(MeasureStatusEnum.StartStop, oNode.WaitEvent<MeasureChangedEventArgs>("MeasureTokenTimeChanged", e => e != oChange).Status);
				Assert.False(oNode.Ctrl.MeasureTokenTime);

				oNode.Ctrl.MeasureDataLog = true;
				Assert.Equal(MeasureStatusEnum.StopStart, oNode.WaitEvent<MeasureChangedEventArgs>("MeasureDataLogChanged").Status);
				Assert.True(oNode.Ctrl.MeasureDataLog);
				LogIPV3 oDataLog;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetMeasureDataLog(out oDataLog));
				oNode.Ctrl.MeasureDataLog = false;
				Assert.False(oNode.Ctrl.MeasureDataLog);
			}
		}

		[Fact]
		public void SettingToolRequestsOverUdpReachTheHandlerAndGetItsAnswer()
		{
			using (TestNode oNode = new TestNode())
			using (UdpClient oTool = new UdpClient())
			{
				oNode.Ctrl.CommandServerUdpIP = "127.0.0.1";
				oNode.Ctrl.CommandServerUdp = true;
				Assert.True(oNode.Ctrl.CommandServerUdp);
				Assert.Equal("127.0.0.1", oNode.Ctrl.CommandServerUdpIP);
				// Connecting fixes the destination, so Answer can send without naming an endpoint.
				oTool.Connect("127.0.0.1", 55100);
				try
				{
					// with no handler the request is not handled
					Assert.Equal(2, Answer(oTool, Frame(6, 1))[0]);

					RunStopRequestedFromSettingToolEventArgs oRequest = null;
					RunStopRequestedFromSettingToolEventHandler oHandler = (s, e) =>
					{
						oRequest = e;
						// Once handled, a stop request answered with Enable gives result 0 and a
						// run request answered with Disable gives 1, while the unhandled request
						// above gave 2.
						e.Result = e.RunCommand ? RequestedMessageResultEnum.Disable : RequestedMessageResultEnum.Enable;
					};
					oNode.Ctrl.RunStopRequestedFromSettingTool += oHandler;
					Assert.Equal(0, Answer(oTool, Frame(6, 0))[0]);
					Assert.False(oRequest.RunCommand);
					Assert.False(oNode.Ctrl.RunMode);
					// SettingToolAddr holds the loopback address bytes read as one 32-bit value
					// through BitConverter.
					Assert.Equal((uint)BitConverter.ToInt32(IPAddress.Loopback.GetAddressBytes(), 0), oRequest.SettingToolAddr);
					Assert.Equal(1, Answer(oTool, Frame(6, 1))[0]);
					Assert.True(oRequest.RunCommand);

					oNode.Ctrl.ResetNodeRequestedFromSettingTool += (s, e) =>
					{
						e.Result = RequestedMessageResultEnum.Enable;
						e.Join = true;
					};
					// A handler that enables with Join set gives result 0 and join 1 in the first
					// two answer ints.
					Assert.Equal(new[] { 0, 1 }, Answer(oTool, Frame(9)).Take(2));

					// one slave in the stand-in's HFA_SLAVES_INFO layout: InputPoint 20, OutputPoint 24
					IOInfo[] oaIO = null;
					oNode.Ctrl.SetIORequestedFromSettingTool += (s, e) => oaIO = e.IO;
					byte[] byIO = new byte[6476];
					byIO[0] = 1;
					byIO[2] = 3;
					byIO[10] = 20;
					byIO[18] = 24;
					// Command 7 followed by the 6476-byte table reaches
					// SetIORequestedFromSettingTool, whose first entry gives node 3 with 20 input
					// and 24 output points.
					Answer(oTool, Frame(7).Concat(byIO).ToArray());
					Assert.Equal(new uint[] { 3, 20, 24 }, new uint[] { oaIO[0].NodeNo, oaIO[0].InputPoint, oaIO[0].OutputPoint });

					// the measurement started by the setting tool, not by this node
					Assert.Equal(0, Answer(oTool, Frame(10, 1))[0]);
					Assert.False(oNode.WaitEvent<MeasureChangedEventArgs>("MeasureTokenTimeChanged").Sender);
					Assert.True(oNode.Ctrl.MeasureTokenTime);
					oNode.Ctrl.MeasureTokenTime = false;
				}
				finally
				{
					// Switching the server off in finally releases it even when an assertion above
					// fails.
					oNode.Ctrl.CommandServerUdp = false;
				}
				Assert.False(oNode.Ctrl.CommandServerUdp);

				oNode.Ctrl.CommandServerUdpIP = "192.0.2.1";	// not an address of this machine
				// With an address that is not local, switching the server on throws, and
				// ErrorNumber names CommandServerUdpIP.
				FLnetException oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.CommandServerUdp = true);
				Assert.Equal(ErrorNumberEnum.CommandServerUdpIP, oError.ErrorNumber);
			}
		}

		[Fact]
		public void SettingToolBlockAndNetParamRequestsOverTcpUseTheNode()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.Ctrl.CommandServerTcpIP = "127.0.0.1";
				oNode.Ctrl.CommandServerTcp = true;
				try
				{
					using (TcpClient oTool = new TcpClient("127.0.0.1", 55100))
					{
						oNode.Ctrl.WriteByteBlock(16, new byte[] { 0x11, 0x22, 0x33 });
						// Command 1 with address 16 and size 3 reads the byte block. The answer is
						// result 0, join 0, error bytes 0 and 3 data bytes, followed by 0x11,
						// 0x22, 0x33 as written just before.
						int[] naAnswer = Answer(oTool, Frame(1, 16, 3));
						Assert.Equal(new[] { 0, 0, 0, 3 }, naAnswer.Take(4));
						Assert.Equal(new[] { 0x11, 0x22, 0x33 }, naAnswer.Skip(4));
						GC.Collect();

						byte[] byName = new byte[10];
						Encoding.ASCII.GetBytes("TOOLNAME").CopyTo(byName, 0);
						NetParamWriteRequestedFromSettingToolEventArgs oRequest = null;
						oNode.Ctrl.NetParamWriteRequestedFromSettingTool += (s, e) =>
						{
							oRequest = e;
							e.Result = RequestedMessageResultEnum.Enable;
							e.Join = true;
						};
						// Command 5 carries the area 0,0,4,8 as four ints, a 10-byte zero-padded
						// name and one more int. The handler's Enable with Join applies the area
						// and name to CommonSend and NodeName.
						naAnswer = Answer(oTool, Frame(5, 0, 0, 4, 8).Concat(byName).Concat(BitConverter.GetBytes(3)).ToArray());
						Assert.Equal(new[] { 0, 1 }, naAnswer.Take(2));
						Assert.Equal("0,0,4,8", oRequest.Common.ToString());
						Assert.Equal("TOOLNAME", oRequest.NodeName.TrimEnd('\0'));
						Assert.True(oRequest.CommonFlg && oRequest.NodeNameFlg);
						Assert.Equal("0,0,4,8 TOOLNAME", oNode.Ctrl.CommonSend + " " + oNode.Ctrl.NodeName);
					}
				}
				finally
				{
					oNode.Ctrl.CommandServerTcp = false;
				}
			}
		}

		/// <summary>A setting-tool command frame in the stand-in's format (stubs/FL_KE/FL_KE.c).</summary>
		private static byte[] Frame(byte nCommand, params int[] naValue)
		{
			// Worked example: Frame(6, 1) is 4 + 8 + 4 = 16 bytes, with the command at byte 4 and
			// the value 1 in bytes 12-15.
			return Encoding.ASCII.GetBytes("FLST").Concat(new byte[] { nCommand, 0, 0, 0, 1, 0, 0, 0 })
				.Concat(naValue.SelectMany(BitConverter.GetBytes)).ToArray();
		}

		/// <summary>Sends the frame and returns result, join, errBytes, dataBytes and the data bytes.</summary>
		private static int[] Answer(UdpClient oTool, byte[] byFrame)
		{
			oTool.Send(byFrame, byFrame.Length);
			// Polling until a datagram is queued keeps Receive from blocking when no answer comes.
			Assert.True(TestNode.WaitFor(() => oTool.Available > 0), "no answer");
			IPEndPoint oFrom = null;
			return Parse(oTool.Receive(ref oFrom));
		}

		private static int[] Answer(TcpClient oTool, byte[] byFrame)
		{
			NetworkStream oStream = oTool.GetStream();
			byte[] byLength = BitConverter.GetBytes(byFrame.Length);
			oStream.Write(byLength, 0, 4);
			oStream.Write(byFrame, 0, byFrame.Length);
			Assert.True(TestNode.WaitFor(() => oTool.Available >= 4), "no answer");
			oStream.Read(byLength, 0, 4);
			byte[] byAnswer = new byte[BitConverter.ToInt32(byLength, 0)];
			// Read can return fewer bytes than asked, so the loop keeps reading until the whole
			// announced answer is in.
			for (int nRead = 0; nRead < byAnswer.Length; )
			{
				nRead += oStream.Read(byAnswer, nRead, byAnswer.Length - nRead);
			}
			return Parse(byAnswer);
		}

		private static int[] Parse(byte[] byAnswer)
		{
			Assert.Equal("FLST", Encoding.ASCII.GetString(byAnswer, 0, 4));
			// Worked example: a 31-byte answer yields result, join, errBytes and dataBytes, then 3
			// data bytes.
			return Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(byAnswer, 12 + i * 4))
				.Concat(byAnswer.Skip(28).Select(b => (int)b)).ToArray();
		}
	}
}
