/*
 * Exchanges user and vendor messages between this node and a peer, and checks what each side
 * reports. Peer's handler answers one-to-one vendor requests with the data reversed while its
 * VendorMessageSupport is on. Once support is off, the requester gets NotSupport instead.
 */
using System.Linq;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>User (transparent) messages and vendor messages between two nodes.</summary>
	public class UserVendorMessageTests
	{
		[Fact]
		public void UserMessagesArriveWithTheirNumberAndBytes()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,0,0,0"))
			{
				oNode.LinkIn(1);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				// Message number 60000 is refused, while 59999 from the peer below is accepted.
				Assert.Equal(MethodReturnEnum.InvalidParameter, oNode.Ctrl.SendUserMessage(2, 60000, new byte[] { 1 }));

				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.SendUserMessage(2, 1234, new byte[] { 1, 2, 3 }));
				oPeer.WaitLine("event UserMessageReceived NodeNo=1 MessageNo=1234 Data=hex:010203");
				// After delivery, the sender raises SendCompleted with the target node and the
				// message number.
				SendCompletedEventArgs oSent = oNode.WaitEvent<SendCompletedEventArgs>("SendCompleted");
				Assert.Equal(2, oSent.NodeNo);
				Assert.Equal(1234, oSent.MessageNo);

				oPeer.Send("call SendUserMessage 1 59999 text:back");
				UserMessageReceivedEventArgs oReceived = oNode.WaitEvent<UserMessageReceivedEventArgs>("UserMessageReceived");
				Assert.Equal(2, oReceived.NodeNo);
				Assert.Equal(59999, oReceived.MessageNo);
				// The peer's "text:back" argument arrives as data that converts back to "back".
				Assert.Equal("back", (string)oReceived.Data);
			}
		}

		[Fact]
		public void VendorRequestsAreAnsweredByTheTargetsHandlerOnlyWhenItSupportsThem()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,0,0,0"))
			{
				oNode.LinkIn(1);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);
				FLnetObject oVendor = "VENDOR";
				FLnetObject oSubCode = "SUB";

				oPeer.Send("set VendorMessageSupport true");
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReqVendorMessage(2, oVendor, oSubCode, new byte[] { 1, 2, 3 }));
				oPeer.WaitLine("event VendorMessageRequested NodeNo=1 Multi=False VendorName=hex:56454E444F5200000000 SubCode=hex:535542000000 Data=hex:010203");
				VendorMessageRepliedEventArgs oReply = oNode.WaitEvent<VendorMessageRepliedEventArgs>("VendorMessageReplied");
				Assert.Equal(ReplyMessageResultEnum.Normal, oReply.Result);
				// 1,2,3 comes back as 3,2,1, and the returned vendor name carries trailing NULs
				// that are trimmed before comparing.
				Assert.Equal(new byte[] { 3, 2, 1 }, (byte[])oReply.Data);
				Assert.Equal("VENDOR", ((string)oReply.VendorName).TrimEnd('\0'));

				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReqVendorMessage(255, oVendor, oSubCode, new byte[] { 4 }));
				// Node 255 reaches the peer as a Multi request, which Peer does not answer.
				oPeer.WaitLine("event VendorMessageRequested NodeNo=1 Multi=True");

				// Clearing the events first limits the final Empty check to what follows.
				oNode.ClearEvents();
				oPeer.Send("set VendorMessageSupport false");
				Assert.Equal(MethodReturnEnum.Normal, oNode.Ctrl.ReqVendorMessage(2, oVendor, oSubCode, new byte[] { 5 }));
				Assert.Equal(ReplyMessageResultEnum.NotSupport, oNode.WaitEvent<VendorMessageRepliedEventArgs>("VendorMessageReplied").Result);
				// With support off, the peer raises no second request, so exactly one Multi=False
				// line exists.
				Assert.Single(oPeer.Lines("event VendorMessageRequested NodeNo=1 Multi=False"));

				// This node's own RepVendorMessage returns VendorMessageNotSupport and sends
				// nothing, so no SendCompleted appears.
				Assert.Equal(MethodReturnEnum.VendorMessageNotSupport, oNode.Ctrl.RepVendorMessage(2, ReplyMessageResultEnum.Normal, oVendor, oSubCode, new byte[0]));
				Assert.Empty(oNode.Events<SendCompletedEventArgs>("SendCompleted"));
			}
		}
	}
}
