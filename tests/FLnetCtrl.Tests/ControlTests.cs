/*
 * Checks the control's starting state and the rules of the classes it is built from. These cover
 * the default areas after the trial notice is dismissed, range errors that name the property and
 * its allowed range, the trial size limit, FLnetObject's byte and text conversions, and the
 * Timeout and LockBlock type converters. Only the tests that need a control create a TestNode; the
 * CommonArea and converter checks run without one.
 */
using System.Text;
using Xunit;

namespace DALMEZA.FLnetCtrl.Tests
{
	/// <summary>The control itself and the rules of the classes it is built from.</summary>
	public class ControlTests
	{
		[Fact]
		public void ControlOpensOnAFormAfterTheTrialNotice()
		{
			using (TestNode oNode = new TestNode())
			{
				// TrialNoticeTitle is static and filled when the TestNode timer clicks the notice,
				// so it holds the title from whichever control in this process showed it.
				Assert.Equal("FL-net Control for .NET", TestNode.TrialNoticeTitle);
				Assert.True(oNode.Ctrl.Created);
				Assert.Equal(LinkStateEnum.LinkOut, oNode.Ctrl.LinkState);
				Assert.Equal("0,0,0,0", oNode.Ctrl.CommonSend.ToString());
				// The send area starts empty, and the change area covers all of both areas: 512
				// words of area 1 and 8192 of area 2.
				Assert.Equal("0,512,0,8192", oNode.Ctrl.CommonChange.ToString());
			}
		}

		[Fact]
		public void ExceptionNamesTheParameterAndItsRange()
		{
			// 500 + 13 = 513 words passes the end of area 1, so Size1 is refused; 500 + 12 = 512
			// is accepted just below.
			FLnetException oError = Assert.Throws<FLnetException>(() => new CommonArea(500, 13, 0, 0));
			Assert.Equal(ErrorNumberEnum.Value, oError.ErrorNumber);
			Assert.Equal("Common.Size1プロパティ", oError.ParamName);
			Assert.Equal("設定許容範囲は、0～512です。Address1との合計が0～512の範囲を超えてはいけません。", oError.Message);
			Assert.Equal("500,12,0,0", new CommonArea(500, 12, 0, 0).ToString());

			// 8000 + 193 = 8193 passes the 8192 words of area 2.
			oError = Assert.Throws<FLnetException>(() => new CommonArea(0, 0, 8000, 193));
			Assert.Equal("Common.Size2プロパティ", oError.ParamName);
			Assert.Equal("設定許容範囲は、0～8192です。Address2との合計が0～8192の範囲を超えてはいけません。", oError.Message);

			using (new TestNode())
			{
				// a tag checks the link state through the control
				oError = Assert.Throws<FLnetException>(() => new Common2Tag(true, "", Tag2TriggerEnum.WordChange, 8192, 0, 0));
				Assert.Equal("CommonTag.Addressプロパティ", oError.ParamName);
				Assert.Equal("設定許容範囲は、0～8191です。", oError.Message);
			}
		}

		[Fact]
		public void TrialLimitIsASecurityError()
		{
			using (TestNode oNode = new TestNode())
			{
				FLnetException oError = Assert.Throws<FLnetException>(() => oNode.Ctrl.CommonSend.Size1 = 9);
				Assert.Equal(ErrorNumberEnum.Security, oError.ErrorNumber);
				Assert.Equal("Common.Size1プロパティ", oError.ParamName);
				Assert.Equal("試用版の制限を超えています。", oError.Message);
				// The failed set leaves Size1 at its old value 0, while 8 words are accepted.
				Assert.Equal(0, oNode.Ctrl.CommonSend.Size1);
				oNode.Ctrl.CommonSend.Size1 = 8;
				Assert.Equal(8, oNode.Ctrl.CommonSend.Size1);
			}
		}

		[Fact]
		public void FLnetObjectKeepsMachineByteOrderAndEncoding()
		{
			// The expected bytes follow the machine's byte order, so they hold on a little-endian
			// machine.
			Assert.Equal(new byte[] { 0x34, 0x12 }, (byte[])(FLnetObject)(ushort)0x1234);
			Assert.Equal(new byte[] { 1, 0, 0, 0, 2, 0, 0, 0 }, (byte[])(FLnetObject)new int[] { 1, 2 });
			Assert.Equal(new ushort[] { 0x0201, 0x0003 }, (ushort[])(FLnetObject)new byte[] { 1, 2, 3 });
			// Each bool becomes one byte, 1 for true and 0 for false.
			Assert.Equal(new byte[] { 1, 0 }, (byte[])(FLnetObject)new bool[] { true, false });
			Assert.Equal(8, ((FLnetObject)1L).Bytes);

			FLnetObject oText = "AB";
			oText.Encoding = Encoding.ASCII;
			Assert.Equal(new byte[] { 0x41, 0x42 }, (byte[])oText);
			// The ASCII bytes 0x41,0x42 read back as one little-endian word, 0x4241.
			Assert.Equal(new ushort[] { 0x4241 }, (ushort[])oText);
			FLnetObject oBytes = new byte[] { 0x41, 0x42 };
			oBytes.Encoding = Encoding.ASCII;
			Assert.Equal("AB", (string)oBytes);
			Assert.True(oText.Equals((ushort)0x4241));
			// Equality depends on more than the number: the same number held as a uint does not
			// compare equal.
			Assert.False(oText.Equals((uint)0x4241));
		}

		[Fact]
		public void ConvertersParseTheirTextIntoCheckedValues()
		{
			System.ComponentModel.TypeConverter oConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Timeout));
			// The three comma-separated values fill LinkIn, MessageSend and MessageReply in that
			// order.
			Timeout oTimeout = (Timeout)oConverter.ConvertFromInvariantString("100,2000,600000");
			Assert.Equal(new uint[] { 100, 2000, 600000 }, new[] { oTimeout.LinkIn, oTimeout.MessageSend, oTimeout.MessageReply });
			// 600001 is one over the largest MessageReply value accepted above, and the error
			// names that property.
			FLnetException oError = Assert.Throws<FLnetException>(() => oConverter.ConvertFromInvariantString("0,0,600001"));
			Assert.Equal("Timeout.MessageReplyプロパティ", oError.ParamName);

			oConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(LockBlock));
			LockBlock oLock = (LockBlock)oConverter.ConvertFromInvariantString("False,True");
			// The first value goes to ByteBlock and the second to WordBlock, so "False,True" sets
			// only WordBlock.
			Assert.True(oLock.WordBlock && !oLock.ByteBlock);
			Assert.Equal(new[] { "ByteBlock", "WordBlock" }, ToNames(oConverter.GetProperties(oLock)));
		}

		private static string[] ToNames(System.ComponentModel.PropertyDescriptorCollection oProperties)
		{
			// The names keep the collection's order, so the assertion also checks the order of the
			// properties.
			string[] saName = new string[oProperties.Count];
			for (int i = 0; i < saName.Length; i++)
			{
				saName[i] = oProperties[i].Name;
			}
			return saName;
		}
	}
}
