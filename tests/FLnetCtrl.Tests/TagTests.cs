/*
 * Checks the Common1Tags and Common2Tags lists, which are filled before LinkIn. A Common1Tag or
 * Common2Tag event is raised when a tag's watched bit or word meets its trigger. Each event
 * carries the tag's index in its list and the value seen. A tag whose first constructor argument
 * is false never fires. The tests change memory from this node or from a peer, then pump for a
 * while and count the recorded events.
 */
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>The change-detection tags, evaluated by the 20 ms timer.</summary>
	public class TagTests
	{
		[Fact]
		public void BitTagFiresOnItsTriggerOnlyAndADisabledTagNever()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.Ctrl.Common1Tags.Add(new Common1Tag(true, "on", Tag1TriggerEnum.BitOn, 2, 7, 0));
				oNode.Ctrl.Common1Tags.Add(new Common1Tag(false, "off", Tag1TriggerEnum.BitOnOff, 2, 7, 0));
				oNode.LinkIn(1, "0,4,0,0");
				// Adding a tag while linked in is refused with MyNodeLinkIn.
				Assert.Equal(MethodReturnEnum.MyNodeLinkIn, oNode.Ctrl.Common1Tags.Add(new Common1Tag()));

				oNode.Ctrl.WriteCommon1Bit(2, 7, true);
				Common1TagEventArgs oTag = oNode.WaitEvent<Common1TagEventArgs>("Common1Tag");
				Assert.Equal(0, oTag.TagIndex);
				Assert.True(oTag.NowValue);
				oNode.Ctrl.WriteCommon1Bit(2, 7, false);
				TestNode.Pump(300);
				// Turning the bit back off matches neither BitOn nor the disabled "off" tag, so
				// only the first event remains.
				Assert.Single(oNode.Events<Common1TagEventArgs>("Common1Tag"));
			}
		}

		[Fact]
		public void TagsStartFromTheLiveCommonMemoryAtLinkIn()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "0,4,0,4"))
			{
				oPeer.Send("call WriteCommon1Bit 1 3 true");
				oPeer.Send("call WriteCommon2 1 words:7");
				oNode.Ctrl.Common1Tags.Add(new Common1Tag(true, "on", Tag1TriggerEnum.BitOn, 1, 3, 0));
				oNode.Ctrl.Common2Tags.Add(new Common2Tag(true, "word", Tag2TriggerEnum.WordChange, 1, 0, 0));
				oNode.LinkIn(1, "4,4,4,4");
				TestNode.Pump(300);
				// The peer set the bit and word before LinkIn. The tags start from that live
				// memory, so no change is reported.
				Assert.Empty(oNode.Events<Common1TagEventArgs>("Common1Tag"));
				Assert.Empty(oNode.Events<Common2TagEventArgs>("Common2Tag"));

				oPeer.Send("call WriteCommon1Bit 1 3 false");
				TestNode.Pump(300);
				oPeer.Send("call WriteCommon1Bit 1 3 true");
				// False followed by true is a new rising edge and fires once.
				Assert.True(oNode.WaitEvent<Common1TagEventArgs>("Common1Tag").NowValue);
				TestNode.Pump(300);
				Assert.Single(oNode.Events<Common1TagEventArgs>("Common1Tag"));
			}
		}

		[Fact]
		public void WordTagFiresWhenTheValueRisesAboveItsThreshold()
		{
			using (TestNode oNode = new TestNode())
			{
				oNode.Ctrl.Common2Tags.Add(new Common2Tag(true, "over", Tag2TriggerEnum.WordOver, 3, 100, 0));
				oNode.LinkIn(1, "0,0,0,4");
				foreach (ushort nValue in new ushort[] { 50, 100, 150, 200, 99 })
				{
					oNode.Ctrl.WriteCommon2(3, nValue);
					TestNode.Pump(100);
				}
				Common2TagEventArgs[] oaTag = oNode.Events<Common2TagEventArgs>("Common2Tag");
				// Worked example: 50 and 100 are not over 100, and 150 crosses and fires. 200
				// stays over and 99 falls back, so neither of them fires.
				Assert.Equal(new ushort[] { 150 }, oaTag.Select(e => e.NowValue).ToArray());
				Assert.Equal(0, oaTag[0].TagIndex);
			}
		}

		[Fact]
		public void DelayedTagFiresOnlyWhenThePeersValueHoldsThroughTheDelay()
		{
			using (TestNode oNode = new TestNode())
			using (PeerNode oPeer = new PeerNode(2, "4,4,0,16"))
			{
				oNode.Ctrl.Common1Tags.Add(new Common1Tag(true, "bit", Tag1TriggerEnum.BitOnOff, 5, 0, 0));
				oNode.Ctrl.Common2Tags.Add(new Common2Tag(true, "", Tag2TriggerEnum.WordChange, 0, 0, 0));
				// Index 1 of Common2Tags is "slow", which watches word 2 for values over 10 with a
				// last argument of 5.
				oNode.Ctrl.Common2Tags.Add(new Common2Tag(true, "slow", Tag2TriggerEnum.WordOver, 2, 10, 5));
				oNode.LinkIn(1);
				oNode.WaitEvent<LinkInEventArgs>("LinkIn", e => e.NodeNo == 2);

				oPeer.Send("call WriteCommon2 2 words:50");
				oPeer.Send("call WriteCommon2 2 words:0");
				TestNode.Pump(800);
				// 50 followed at once by 0 does not hold through the delay, so "slow" stays
				// silent.
				Assert.DoesNotContain(oNode.Events<Common2TagEventArgs>("Common2Tag"), e => e.TagIndex == 1);

				Stopwatch oWatch = Stopwatch.StartNew();
				oPeer.Send("call WriteCommon2 2 words:60");
				oPeer.Send("call WriteCommon1Bit 5 0 true");
				Common1TagEventArgs oBit = oNode.WaitEvent<Common1TagEventArgs>("Common1Tag");
				Assert.Equal(0, oBit.TagIndex);
				Assert.True(oBit.NowValue);
				// The bit tag fires at once while the word tag is still held back.
				Assert.DoesNotContain(oNode.Events<Common2TagEventArgs>("Common2Tag"), e => e.TagIndex == 1);
				Common2TagEventArgs oWord = oNode.WaitEvent<Common2TagEventArgs>("Common2Tag", e => e.TagIndex == 1);
				Assert.Equal(60, oWord.NowValue);
				// The value 60 is reported no sooner than 450 ms after it was sent.
				Assert.True(oWatch.ElapsedMilliseconds >= 450, "fired after " + oWatch.ElapsedMilliseconds + " ms");
			}
		}
	}
}
