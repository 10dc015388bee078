/*
 * Drives an in-process FLnetCtrl (TestNode) against a second node (PeerNode), which is steered by
 * text commands such as "call ReqReadWordBlock ..." and observed through the "event Name
 * field=value" lines it prints. Each test links the own node in, sends a request from one side,
 * and checks two things: the reply event on the requester, and the effect on the responder's
 * memory, state or log. Some requests are sent before LinkIn, to absent nodes or to a silent node.
 * For these, the tests check the immediate return code or the timeout path through MessageError.
 */
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>Requests to other nodes, the answers of the own node and the own node's log.</summary>
	public class MessageTests
	{
		[Fact]
		public void PeerBlockRequestsUseTheOwnBlockMemory()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,0,0,8"))
			{
				oNode.LinkIn(1);
				// Waiting for the peer to see node 1 link in keeps its first request from going
				// out before node 1 is known to it.
				oPeer.WaitLine("event LinkIn NodeNo=1");
				FLnetObject oData;

				// A peer write to word addresses 100-102 does three things: it raises BlockChanged
				// here with the same range, it lands in this node's memory, and it is confirmed to
				// the peer by BlockWriteReplied.
				Assert.Equal("ok Normal", oPeer.Send("call ReqWriteWordBlock 1 100 words:1,2,3"));
				BlockChangedEventArgs oChange = oNode.WaitEvent<BlockChangedEventArgs>("BlockChanged");
				Assert.True(oChange.WordBlock);
				Assert.Equal(100u, oChange.StartAddress);
				Assert.Equal(3u, oChange.Size);
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReadWordBlock(100, 3, out oData));
				Assert.Equal(new ushort[] { 1, 2, 3 }, (ushort[])oData);
				oPeer.WaitLine("event BlockWriteReplied NodeNo=1 WordBlock=True Address=100 Size=3 Result=Normal");
				Assert.Equal("ok Normal", oPeer.Send("call ReqReadWordBlock 1 99 3"));
				// Reading 3 words from address 99 covers the untouched word 99 and the written
				// words 100 and 101, so the data is 0,1,2, sent as little-endian pairs 0000 0100
				// 0200.
				oPeer.WaitLine("event BlockReadReplied NodeNo=1 WordBlock=True Address=99 Size=3 Result=Normal Data=hex:000001000200");

				// 0x1FFFFE is 2097150, so the peer's 2-byte read covers addresses 2097150 and
				// 2097151 written here.
				oNode.Ctrl.WriteByteBlock(0x1FFFFE, new byte[] { 0xAB, 0xCD });
				oPeer.Send("call ReqReadByteBlock 1 2097150 2");
				oPeer.WaitLine("event BlockReadReplied NodeNo=1 WordBlock=False Address=2097150 Size=2 Result=Normal Data=hex:ABCD");
				oPeer.Send("call ReqWriteByteBlock 1 7 hex:0102");
				// The predicate skips earlier BlockChanged events and matches only the 2-byte
				// byte-block write at address 7.
				oNode.WaitEvent<BlockChangedEventArgs>("BlockChanged", e => !e.WordBlock && e.StartAddress == 7 && e.Size == 2);
				oNode.Ctrl.ReadByteBlock(7, 2, out oData);
				Assert.Equal(new byte[] { 1, 2 }, (byte[])oData);

				// Clearing the recorded events first lets the Empty check below see only what
				// happens while the word block is locked.
				oNode.ClearEvents();
				oNode.Ctrl.LockBlock.WordBlock = true;
				oPeer.Send("call ReqWriteWordBlock 1 100 words:9");
				// With the word block locked, the peer's write gets Result=Error. Word 100 keeps
				// its earlier value 1, and no BlockChanged is raised.
				oPeer.WaitLine("event BlockWriteReplied NodeNo=1 WordBlock=True Address=100 Size=1 Result=Error Data=hex:02");
				oNode.Ctrl.ReadWordBlock(100, 1, out oData);
				Assert.Equal(new ushort[] { 1 }, (ushort[])oData);
				Assert.Empty(oNode.Events<BlockChangedEventArgs>("BlockChanged"));
			}
		}

		[Fact]
		public void RequestsToAPeerEndInTheirRepliedEvents()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,0,0,8", "PEER2"))
			{
				FLnetCtrl oCtrl = oNode.Ctrl;
				// Before LinkIn the own link state decides, so even a request to an existing node
				// returns MyNodeLinkOut.
				Assert.Equal(MethodReturnEnum.MyNodeLinkOut, oCtrl.ReqProfileRead(2));
				oNode.LinkIn(1, "0,0,8,8");
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				// Once linked in, node 3 is absent and gets TargetNodeLinkOut, while node number 0
				// is rejected as InvalidParameter.
				Assert.Equal(MethodReturnEnum.TargetNodeLinkOut, oCtrl.ReqProfileRead(3));
				Assert.Equal(MethodReturnEnum.InvalidParameter, oCtrl.ReqProfileRead(0));

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqProfileRead(2));
				ProfileReadRepliedEventArgs oProfile = oNode.WaitEvent<ProfileReadRepliedEventArgs>("ProfileReadReplied");
				Assert.Equal(ReplyMessageResultEnum.Normal, oProfile.Result);
				Assert.Contains("PEER2", Encoding.ASCII.GetString((byte[])oProfile.Data));

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqEchoMessage(2, "echo"));
				MessageEchoRepliedEventArgs oEcho = oNode.WaitEvent<MessageEchoRepliedEventArgs>("MessageEchoReplied");
				Assert.Equal(2, oEcho.NodeNo);
				Assert.True(oEcho.MatchingResult);
				Assert.Equal("echo", (string)oEcho.Data);

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqReadNetParam(2));
				Assert.Equal(ReplyMessageResultEnum.Normal, oNode.WaitEvent<NetParamReadRepliedEventArgs>("NetParamReadReplied").Result);

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqWriteNetParam(2, WriteNetParamEnum.Both, new CommonArea(2, 4, 0, 8), "RENAMED"));
				Assert.Equal(ReplyMessageResultEnum.Normal, oNode.WaitEvent<NetParamWriteRepliedEventArgs>("NetParamWriteReplied").Result);
				// The peer reports the written area and name, and this node's view of node 2 in
				// GetNodeState shows both afterwards.
				Assert.StartsWith("event NetParamWriteRequested NodeNo=1 Common=2,4,0,8 NodeName=RENAMED", oPeer.WaitLine("event NetParamWriteRequested"));
				NodeState oState;
				oCtrl.GetNodeState(2, out oState);
				Assert.Equal("RENAMED", oState.NodeName.TrimEnd('\0'));
				Assert.Equal("2,4,0,8", oState.Common.ToString());
				// Under the new send area 2,4,0,8, common-1 starts at word 2 with 4 words, and the
				// peer's write to word 2 returns Normal.
				Assert.Equal("ok Normal", oPeer.Send("call WriteCommon1 2 words:9"));

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqRunStop(2, false));
				RunStopRepliedEventArgs oRunStop = oNode.WaitEvent<RunStopRepliedEventArgs>("RunStopReplied");
				Assert.False(oRunStop.RunCommand);
				Assert.Equal(ReplyMessageResultEnum.Normal, oRunStop.Result);
				oPeer.WaitLine("event RunStopRequested NodeNo=1 RunCommand=False");
				oCtrl.GetNodeState(2, out oState);
				// After the stop order, this node sees node 2 with UpperState 0.
				Assert.Equal(0, oState.UpperState);

				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqLogRead(2));
				LogReadRepliedEventArgs oLog = oNode.WaitEvent<LogReadRepliedEventArgs>("LogReadReplied");
				Assert.Equal(ReplyMessageResultEnum.Normal, oLog.Result);
				Assert.True(oLog.Data.Bytes > 0);
				Assert.Equal(MethodReturnEnum.Normal, oCtrl.ReqLogClear(2));
				Assert.Equal(ReplyMessageResultEnum.Normal, oNode.WaitEvent<LogClearRepliedEventArgs>("LogClearReplied").Result);
				oPeer.WaitLine("event LogCleared");
			}
		}

		[Fact]
		public void OwnLogCountsTheFramesAndIsCleared()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.LinkIn(1);
				// Clearing first and then reading a baseline makes the count below independent of
				// frames sent during LinkIn.
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ClearMyNodeLog());
				LogData oLog;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetMyNodeLog(out oLog));
				uint nSent = oLog.Frame.SendCyclic;
				TestNode.Pump(500);
				oNode.Ctrl.GetMyNodeLog(out oLog);
				// Over 500 ms of pumping, 3 to 8 cyclic frames must have been sent since the
				// baseline.
				Assert.InRange(oLog.Frame.SendCyclic - nSent, 3u, 8u);
				LogDataV3 oLogV3;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetMyNodeLogV3(out oLogV3));
				Assert.True(oLogV3.Frame.SendCyclic >= oLog.Frame.SendCyclic);
				oNode.Ctrl.ClearMyNodeLog();
				oNode.Ctrl.GetMyNodeLog(out oLog);
				// A cyclic frame can go out between the clear and the read, so both 0 and 1 are
				// accepted.
				Assert.InRange(oLog.Frame.SendCyclic, 0u, 1u);
				TestNode.Pump(200);
				// Clearing the own log raises no LogCleared event on this node.
				Assert.Empty(oNode.Events<LogClearedEventArgs>("LogCleared"));
			}
		}

		[Fact]
		public void UnansweredRequestEndsInMessageErrorAfterTheReplyTimeout()
		{
			using (TestNode oNode = new TestNode())
			using (UdpClient oSilentNode = new UdpClient())
			{
				// A 200 ms reply timeout keeps MessageError well within the 1000 ms wait below.
				oNode.Ctrl.Timeout.MessageReply = 200;
				oNode.LinkIn(1);
				// node 3 announces itself in the stand-in's cyclic frames but answers nothing
				byte[] byFrame = new byte[72];
				Encoding.ASCII.GetBytes("FLKE").CopyTo(byFrame, 0);
				byFrame[4] = 1;
				byFrame[5] = 3;
				byFrame[6] = 255;
				oSilentNode.Send(byFrame, byFrame.Length, "127.0.0.1", 55001);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 3);

				// The request itself returns Normal. The failure comes later as MessageError for
				// node 3 with message number 65005 and ReplyTimeout, and no BlockReadReplied
				// follows.
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReqReadWordBlock(3, 0, 1));
				MessageErrorEventArgs oError = oNode.WaitEvent<MessageErrorEventArgs>("MessageError", null, 1000);
				Assert.Equal(3, oError.NodeNo);
				Assert.Equal(65005, oError.MessageNo);
				Assert.Equal(MessageErrorNumberEnum.ReplyTimeout, oError.Number);
				Assert.Empty(oNode.Events<BlockReadRepliedEventArgs>("BlockReadReplied"));
			}
		}
	}
}
