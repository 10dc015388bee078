/*
 * CommaTextConverter<T> is the shared designer converter: it lists T's properties in a fixed name
 * order and converts between an instance and its comma-separated ToString form through a supplied
 * parse function. Timeout holds three millisecond timeouts whose setters range-check the value
 * and, when the instance is linked to the driver, pass that one value to
 * Global.m_FLnetDll.SetTimeout with -1 in the other two positions before storing it. The
 * ShouldSerialize and Reset pairs compare with and restore the Const.DefV defaults for the
 * designer.
 */
using System;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
{
	#region カンマ区切り文字列のコンバータクラス
	/// <summary>
	/// プロパティグリッドで決まった順に展開でき、ToStringとParseのカンマ区切りの文字列でも編集できるようにします。
	/// TimeoutConverterとLockBlockConverterの基本クラスです。
	/// </summary>
	internal abstract class CommaTextConverter<T> : TypeConverter where T : class
	{
		private readonly string[] m_saProperty;
		private readonly Func<string, T> m_oParse;

		protected CommaTextConverter(string[] saProperty, Func<string, T> oParse)
		{
			m_saProperty = saProperty;
			m_oParse = oParse;
		}

		//GetPropertiesSupportedメソッド
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		//GetPropertiesメソッド
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Sort puts the given names first and in that order, so the grid shows LinkIn,
			// MessageSend, MessageReply rather than alphabetical order.
			return TypeDescriptor.GetProperties(value, attributes, true).Sort(m_saProperty);
		}

		//ConvertToメソッド
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is T)
			{
				// Only values of type T become text, through their own ToString; everything else
				// goes to the base TypeConverter.
				return value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		//CanConvertFromメソッド
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		//ConvertFromメソッド
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
		{
			if (value is string)
			{
				// Parsing is delegated to the function passed in, such as Timeout.Parse, and any
				// exception it throws reaches the caller unchanged.
				return m_oParse((string)value);
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
	#endregion
	#region Timeoutクラスのコンバータクラス
	/// <summary>
	/// Timeoutを"LinkIn,MessageSend,MessageReply"の文字列で編集できるようにします。
	/// </summary>
	internal class TimeoutConverter : CommaTextConverter<Timeout>
	{
		public TimeoutConverter()
			: base(new string[] { "LinkIn", "MessageSend", "MessageReply" }, Timeout.Parse)
		{
		}
	}
	#endregion
	/// <summary>
	/// タイムアウト時間を表す構造体です
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(TimeoutConverter))]
	public class Timeout
	{
		/// <summary>
		/// Set only by the internal constructor; when true, each setter also sends the new value to
		/// the driver before keeping it.
		/// </summary>
		internal bool	m_bLinkDLL;
		/// <summary>
		/// Each timeout is in milliseconds; a new instance leaves them at 0, not at the Const.DefV
		/// defaults, until a setter or Reset method changes them.
		/// </summary>
		private uint	m_nLinkIn;
		private uint	m_nMessageSend;
		private uint	m_nMessageReply;
		/// <summary>
		/// コンストラクタ
		///	初期化[リンクによる設定はしない]
		/// </summary>
		public Timeout()
		{
		}
		/// <summary>
		/// コンストラクタ[FL-net制御コンポーネント用]
		///	内部値のみを初期化(リンク参加はしない)
		/// </summary>
		/// <param name="LinkDLL">リンクの有無</param>
		internal Timeout(bool LinkDLL)
		{
			m_bLinkDLL = LinkDLL;
		}
		/// <summary>
		/// コンストラクタ
		///	初期化
		/// </summary>
		/// <param name="nLinkIn">リンク参加タイムアウト時間[ms]</param>
		/// <param name="nMessageSend">メッセージ送信完了タイムアウト時間[ms]</param>
		/// <param name="nMessageReply">メッセージ応答受信タイムアウト時間[ms]</param>
		public Timeout(uint nLinkIn, uint nMessageSend, uint nMessageReply)
		{
			// The values go through the property setters, so each one is range-checked; m_bLinkDLL
			// is still false here, so no driver call is made.
			LinkIn			= nLinkIn;
			MessageSend		= nMessageSend;
			MessageReply	= nMessageReply;
		}
		/// <summary>
		/// リンク参加タイムアウト時間です。
		/// </summary>
		[Description("リンク参加タイムアウト時間です[ms単位, 0～600,000(0=無限)]。")]
		public uint LinkIn
		{
			get { return m_nLinkIn; }
			set 
			{
				if (!Library.IsValid.Timeout(value))
				{
					new FLnetException(Const.Exception.ParamNo.TimeoutClass.LinkIn, ErrorNumberEnum.Value);	
				}
				if (m_bLinkDLL == true)
				{
					// Only the link-in slot carries the value and the other two arguments are -1;
					// the MessageSend and MessageReply setters use the same pattern for their own
					// slot.
					ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetTimeout((int)value, -1, -1);
					if (!Library.IsNormal(nErrorNumber))
					{
						new FLnetException(Const.Exception.ParamNo.TimeoutClass.LinkIn, nErrorNumber);	
					}
				}
				// FLnetException throws from its constructor, so the value is stored only when the
				// checks above pass.
				m_nLinkIn = value; 
			}
		}
		internal bool ShouldSerializeLinkIn()
		{
			// The designer writes this property only when it differs from
			// Const.DefV.LinkInTimeout; the other two compare with SendTimeout and RecvTimeout.
			return (m_nLinkIn != Const.DefV.LinkInTimeout);
		}
		internal void ResetLinkIn()
		{
			m_nLinkIn = Const.DefV.LinkInTimeout;
		}
		/// <summary>
		/// メッセージ送信完了タイムアウト時間です。
		/// </summary>
		[Description("メッセージ送信完了タイムアウト時間です[ms単位, 0～600,000(0=無限)]。")]
		public uint MessageSend
		{
			get { return m_nMessageSend; }
			set
			{
				if (!Library.IsValid.Timeout(value))
				{
					new FLnetException(Const.Exception.ParamNo.TimeoutClass.MessageSend, ErrorNumberEnum.Value);	
				}
				if (m_bLinkDLL == true)
				{
					ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetTimeout(-1, (int)value, -1);
					if (!Library.IsNormal(nErrorNumber))
					{
						new FLnetException(Const.Exception.ParamNo.TimeoutClass.MessageSend, nErrorNumber);	
					}
				}
				m_nMessageSend = value; 
			}
		}
		internal bool ShouldSerializeMessageSend()
		{
			return (m_nMessageSend != Const.DefV.SendTimeout);
		}
		internal void ResetMessageSend()
		{
			m_nMessageSend = Const.DefV.SendTimeout;
		}
		/// <summary>
		/// メッセージ応答受信タイムアウト時間です。
		/// </summary>
		[Description("メッセージ応答受信タイムアウト時間です[ms単位, 0～600,000(0=無限)]。")]
		public uint MessageReply
		{
			get { return m_nMessageReply; }
			set 
			{
				if (!Library.IsValid.Timeout(value))
				{
					new FLnetException(Const.Exception.ParamNo.TimeoutClass.MessageReply, ErrorNumberEnum.Value);	
				}
				if (m_bLinkDLL == true)
				{
					ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetTimeout(-1, -1, (int)value);
					if (!Library.IsNormal(nErrorNumber))
					{
						new FLnetException(Const.Exception.ParamNo.TimeoutClass.MessageReply, nErrorNumber);	
					}
				}
				m_nMessageReply = value; 
			}
		}
		internal bool ShouldSerializeMessageReply()
		{
			return (m_nMessageReply != Const.DefV.RecvTimeout);
		}
		internal void ResetMessageReply()
		{
			m_nMessageReply = Const.DefV.RecvTimeout;
		}
		//親プロパティ用
		internal bool ShouldSerializeTimeout() 
		{
			// The parent Timeout property counts as changed if any one of the three differs from
			// its default.
			return (ShouldSerializeLinkIn() || ShouldSerializeMessageSend() || ShouldSerializeMessageReply());
		}
		internal void ResetTimeout()
		{
			ResetLinkIn();
			ResetMessageSend();
			ResetMessageReply();
		}
		//文字列変換
		public override string ToString()
		{
			// Produces the "LinkIn,MessageSend,MessageReply" text, for example "1000,500,500",
			// which Parse and the converter read back.
			return (LinkIn + "," + MessageSend + "," + MessageReply);
		}
		/// <summary>
		/// Expects the "LinkIn,MessageSend,MessageReply" form from ToString. The values go through
		/// the setters, so they are range-checked; the new object is not linked to the driver.
		/// </summary>
		internal static Timeout Parse(string s)
		{
			string[] str = s.Split(new char[] { ',' }, 3);
			return new Timeout(uint.Parse(str[0]), uint.Parse(str[1]), uint.Parse(str[2]));
		}
	}
}
