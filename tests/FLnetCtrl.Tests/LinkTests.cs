/*
 * Checks joining and leaving the link, both for one node alone and together with a peer node in
 * another process. The tests set LinkState and check the peer's name and area through GetNodeState
 * and GetNetworkState. They also check that parameters are refused out of range or while linked
 * in, and that a LocalIP not on this machine is refused at join. Library reasons come back as
 * LinkError events: a node number already in use, overlapping areas, a join timeout, and a cyclic
 * frame sent over UDP that carries this node's own number. Before each awaited error, the recorded
 * events are cleared so WaitEvent sees only new ones.
 */
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>Joining and leaving the link, the link parameters and the link errors.</summary>
	public class LinkTests
	{
		[Fact]
		public void LinkStateJoinsAndLeavesTheLink()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.LinkIn(1);
				oNode.Ctrl.LinkState = LinkStateEnum.LinkOut;
				oNode.WaitEvent<LinkOutEventArgs>("LinkOut", e => e.NodeNo == 1);
				Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
				NodeState oState;
				// After leaving, GetNodeState returns MyNodeLinkOut, even for the node's own
				// number.
				Assert.Equal(MethodReturnEnum.MyNodeLinkOut, oNode.Ctrl.GetNodeState(1, out oState));
			}
		}

		[Fact]
		public void AProgramWithALinkedInControlEndsWhenItsFormCloses()
		{
			// This is not a using block, so the test can time Dispose itself.
			PeerNode oPeer = new PeerNode(2, "0,0,0,4");
			Stopwatch oWatch = Stopwatch.StartNew();
			oPeer.Dispose();	// closes the peer's form, and kills the peer if it has not ended after 5 s
			// The 4000 ms bound is below the 5000 ms that Dispose waits before Kill, so passing
			// means the peer ended on its own after "quit".
			Assert.InRange(oWatch.ElapsedMilliseconds, 0, 4000);
		}

		[Fact]
		public void PeerIsSeenWithItsNameAndAreaUntilItLeaves()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,0,0,8", "PEER2"))
			{
				// The name must be set before joining, because NodeName is refused while linked
				// in.
				oNode.Ctrl.NodeName = "NODE1";
				oNode.LinkIn(1, "0,4,0,0");
				// Both sides must see each other before the state queries below.
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				oPeer.WaitLine("event LinkIn NodeNo=1");

				NodeState oState;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetNodeState(2, out oState));
				// The names come back padded with '\0' characters, which are trimmed before
				// comparing.
				Assert.Equal("PEER2", oState.NodeName.TrimEnd('\0'));
				Assert.Equal("0,0,0,8", oState.Common.ToString());
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetNodeState(1, out oState));
				Assert.Equal("NODE1", oState.NodeName.TrimEnd('\0'));
				// Node 3 has not joined, so asking for it returns TargetNodeLinkOut.
				Assert.Equal(MethodReturnEnum.TargetNodeLinkOut, oNode.Ctrl.GetNodeState(3, out oState));
				Assert.StartsWith("ok Normal {VendorName=STAND-IN", oPeer.Send("call GetNodeState 1"));
				// The peer answers with a line that has its result and the node state fields in
				// braces, so the peer sees this node's name as well.
				Assert.Contains("NodeName=NODE1", oPeer.Send("call GetNodeState 1"));

				NetworkState oNetwork;
				NodeLinkStateEnum[] naNodes;
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.GetNetworkState(out oNetwork, out naNodes));
				// Only the first three entries are compared: two nodes linked in followed by one
				// linked out.
				Assert.Equal(new[] { NodeLinkStateEnum.LinkIn, NodeLinkStateEnum.LinkIn, NodeLinkStateEnum.LinkOut }, new[] { naNodes[0], naNodes[1], naNodes[2] });

				oPeer.Send("set LinkState LinkOut");
				oNode.WaitEvent<LinkOutEventArgs>("LinkOut", e => e.NodeNo == 2);
				Assert.Equal(MethodReturnEnum.TargetNodeLinkOut, oNode.Ctrl.GetNodeState(2, out oState));

				// The peer's area is taken now: a node whose area overlaps it cannot join.
				oNode.ClearEvents();
				oPeer.Send("set LinkState LinkIn");
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				oNode.Ctrl.LinkState = LinkStateEnum.LinkOut;
				// The send area can only change while linked out. Area-2 words 4–7 fall inside the
				// peer's 0–7, so joining fails with CommonAreaOverlap and the node stays linked
				// out.
				oNode.Ctrl.CommonSend.Address2 = 4;
				oNode.Ctrl.CommonSend.Size2 = 4;
				oNode.Ctrl.LinkState = LinkStateEnum.LinkIn;
				Assert.Equal(LinkErrorNumberEnum.CommonAreaOverlap, oNode.WaitEvent<LinkErrorEventArgs>("LinkError").Number);
				Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
			}
		}

		[Fact]
		public void LinkParametersAreRefusedOutOfRangeOrWhileLinkedIn()
		{
			using (TestNode oNode = new TestNode())
			{
				// 255 is one past the highest node number, 254.
				FLnetException oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.NodeNo = 255);
				Assert.Equal(ErrorNumberEnum.Value, oError.ErrorNumber);
				Assert.Equal("NodeNoプロパティ", oError.ParamName);
				Assert.Equal("設定許容範囲は、0～254です。", oError.Message);
				// LinkInWait cannot be set, even though it is a value of the enum.
				oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.LinkState = LinkStateEnum.LinkInWait);
				Assert.Equal("設定許容範囲外です。LinkInWaitの設定はできません。", oError.Message);
				// An 11-character name is refused with a Value error.
				Assert.Equal(ErrorNumberEnum.Value, Assert.Throws<FLnetException>(() => oNode.Ctrl.NodeName = "ELEVEN CHAR").ErrorNumber);

				oNode.LinkIn(1);
				// While linked in, NodeNo, NodeName and LinkIn itself are all refused with a
				// LinkIn error, and NodeNo stays 1.
				oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.NodeNo = 2);
				Assert.Equal(ErrorNumberEnum.LinkIn, oError.ErrorNumber);
				Assert.Equal("リンク参加中に設定できません。リンク離脱中に設定してください。", oError.Message);
				Assert.Equal(ErrorNumberEnum.LinkIn, Assert.Throws<FLnetException>(() => oNode.Ctrl.NodeName = "OTHER").ErrorNumber);
				Assert.Equal(ErrorNumberEnum.LinkIn, Assert.Throws<FLnetException>(() => oNode.Ctrl.LinkState = LinkStateEnum.LinkIn).ErrorNumber);
				Assert.Equal(1, oNode.Ctrl.NodeNo);

				oNode.Ctrl.LinkState = LinkStateEnum.LinkOut;
				// Setting LinkOut while already linked out is refused in the same way.
				Assert.Equal(ErrorNumberEnum.LinkOut, Assert.Throws<FLnetException>(() => oNode.Ctrl.LinkState = LinkStateEnum.LinkOut).ErrorNumber);
				oNode.Ctrl.LocalIP = "192.0.2.1";	// not an address of this machine
				// A bad LocalIP is accepted when set and only refused on joining, with an error
				// that names LinkState.
				oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.LinkState = LinkStateEnum.LinkIn);
				Assert.Equal(ErrorNumberEnum.LocalIP, oError.ErrorNumber);
				Assert.Equal("LinkStateプロパティ", oError.ParamName);
			}
		}

		[Fact]
		public void LibraryReasonsBecomeLinkErrors()
		{
			using (TestNode oNode = new TestNode())
			{
				// another node holds number 1
				using (PeerNode oPeer = new PeerNode(1, "0,0,0,0"))
				{
					// The peer already holds number 1, so joining as 1 raises NodeNoOverlap with
					// Param 1 and leaves the node linked out.
					oNode.Ctrl.NodeNo = 1;
					oNode.Ctrl.LinkState = LinkStateEnum.LinkIn;
					LinkErrorEventArgs oError = oNode.WaitEvent<LinkErrorEventArgs>("LinkError");
					Assert.Equal(LinkErrorNumberEnum.NodeNoOverlap, oError.Number);
					Assert.Equal(1, oError.Param);
					Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
				}

				oNode.ClearEvents();
				// With the peer gone and Timeout.LinkIn at 100, joining ends in LinkInTimeout and
				// the node falls back to LinkOut.
				oNode.Ctrl.Timeout.LinkIn = 100;
				oNode.Ctrl.LinkState = LinkStateEnum.LinkIn;
				Assert.Equal(LinkErrorNumberEnum.LinkInTimeout, oNode.WaitEvent<LinkErrorEventArgs>("LinkError").Number);
				Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
				// The timeout is set back to 0 after the check.
				oNode.Ctrl.Timeout.LinkIn = 0;
			}
		}

		[Fact]
		public void SkippedNodeRejoinsOnlyWithAlwaysLink()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.LinkIn(1);
				oNode.ClearEvents();
				// A frame from elsewhere that carries this node's number makes the node drop out;
				// with AlwaysLink left as it is, it reports LinkOutAndRetryLinkIn and links in
				// again.
				SendCyclicFrameAs(1);
				Assert.Equal(LinkErrorNumberEnum.LinkOutAndRetryLinkIn, oNode.WaitEvent<LinkErrorEventArgs>("LinkError").Number);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 1);
				Assert.Equal(LinkStateEnum.LinkIn, oNode.Ctrl.LinkState);

				oNode.ClearEvents();
				// With AlwaysLink off, the same frame gives a LinkOut error instead. The 500 ms
				// pump gives time for a rejoin that must not happen.
				oNode.Ctrl.AlwaysLink = false;
				SendCyclicFrameAs(1);
				Assert.Equal(LinkErrorNumberEnum.LinkOut, oNode.WaitEvent<LinkErrorEventArgs>("LinkError").Number);
				TestNode.Pump(500);
				Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
				Assert.Empty(oNode.Events<LinkInEventArgs>("LinkIn"));
			}
		}

		/// <summary>
		/// A cyclic frame in the stand-in's format (stubs/FL_KE/FL_KE.c) from another node that
		/// carries this node number, sent to that node's port.
		/// </summary>
		private static void SendCyclicFrameAs(byte nNodeNo)
		{
			// The frame is 72 bytes and starts with the ASCII marker "FLKE"; the next bytes fill
			// the fields that follow, with the node number at offset 5.
			byte[] byFrame = new byte[72];
			Encoding.ASCII.GetBytes("FLKE").CopyTo(byFrame, 0);
			byFrame[4] = 1;
			byFrame[5] = nNodeNo;
			byFrame[6] = 255;
			byFrame[7] = 1;
			using (UdpClient oClient = new UdpClient())
			{
				// It goes over loopback to port 55000 plus the node number, for example 55001 for
				// node 1.
				oClient.Send(byFrame, byFrame.Length, "127.0.0.1", 55000 + nNodeNo);
			}
		}
	}
}
