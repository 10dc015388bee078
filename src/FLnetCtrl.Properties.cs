/*
 * Defines the designer-visible settings of the control and how each one reaches the library
 * wrapper Global.m_FLnetDll. Most settings live in fields seeded from Const.DefV and reach the
 * library only when LinkInNode joins. Timeout and CommonSend are pushed as soon as they are set,
 * and RunMode is pushed while linked. LinkState, the measurement switches and the command server
 * switches have no field; they read and drive the library directly. Errors create an
 * FLnetException from a Const.Exception.ParamNo number and an ErrorNumberEnum value.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// プロパティ類
	/// </summary>
	public partial class FLnetCtrl
	{
		#region 変数
		/// <summary>
		/// Backing fields start at the Const.DefV values; each ShouldSerialize method compares
		/// against the same constant, so a field left at its default is not written by the
		/// designer.
		/// </summary>
		private byte m_nNodeNo = Const.DefV.NodeNo;
		private byte m_nTokenTime = Const.DefV.TokenTime;
		private byte m_nMinFrameInterval = Const.DefV.MinFrameInterval;
		private string m_strLocalIP = Const.DefV.LocalIP;
		private string m_strNodeName = Const.DefV.NodeName;
		private bool m_bAlwaysLink = Const.DefV.AlwaysLink;
		private bool m_bRunMode = Const.DefV.RunMode;
		private bool m_bVendorMessageSupport = Const.DefV.VendorMsgSupport;
		/// <summary>
		/// The object-valued settings have no initializer here. Their setters replace the whole
		/// object, and their ShouldSerialize and Reset methods call into the instance stored last.
		/// </summary>
		private CommonArea m_oCommonSend;
		private CommonArea m_oCommonChange;
		private Timeout m_oTimeout;
		private Common1Tags m_oCommon1Tags;
		private Common2Tags m_oCommon2Tags;
		private LockBlock m_oLockBlock;
		private string m_strCommandServerUdpIP = Const.DefV.CommandServerUdpIP;
		private string m_strCommandServerTcpIP = Const.DefV.CommandServerTcpIP;
		#endregion

		#region 動作/状態
		/// <summary>
		/// 自ノードリンク参加状態です。LinkIn/LinkMonitorでリンクに参加し、LinkOutでリンクから離脱します。
		/// </summary>
		[Category(Const.Category.Action), Description(Const.Description.Property.LinkState)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinkStateEnum LinkState
		{
			get
			{
				// Read from the library on every get, so there is no cached copy to fall out of
				// step with it.
				return Global.m_FLnetDll.GetLinkState();
			}
			set
			{
				// Design mode is checked first, then the requested state through
				// IsValid.LinkState, before any library call.
				if (IsDesignMode())
				{
					new FLnetException(Const.Exception.ParamNo.Property.LinkState, ErrorNumberEnum.DesignMode);
				}
				if (!Library.IsValid.LinkState(value, true))
				{
					new FLnetException(Const.Exception.ParamNo.Property.LinkState, ErrorNumberEnum.Value);
				}
				ErrorNumberEnum nErrorNumber;
				// LinkOut goes straight to the library. LinkIn and LinkMonitor both go through
				// LinkInNode: LinkMonitor with node number 0 (Val.MonitorNodeNo) and LinkIn with
				// the NodeNo property. For example, with NodeNo 5, LinkIn joins as node 5 and
				// LinkMonitor joins as node 0.
				if (value == LinkStateEnum.LinkOut)
				{
					nErrorNumber = Global.m_FLnetDll.LinkOut();
				}
				else
				{
					nErrorNumber = LinkInNode((value == LinkStateEnum.LinkMonitor) ? Const.Val.MonitorNodeNo : NodeNo);
				}
				// Any result other than normal is reported against LinkState parameter number 0,
				// with the error number the library call returned.
				if (!Library.IsNormal(nErrorNumber))
				{
					new FLnetException(Const.Exception.ParamNo.Property.LinkState, nErrorNumber);
				}
			}
		}

		/// <summary>
		/// 参加パラメータ、運転/停止状態、タイムアウト時間、コモンメモリ送信領域をライブラリへ渡し、
		/// リンクに参加します。タグのデータは自ノードの参加完了の通知でリセットします。
		/// </summary>
		/// <param name="nNodeNo">参加するノード番号(0=モニタモード)</param>
		/// <returns>エラー番号</returns>
		private ErrorNumberEnum LinkInNode(byte nNodeNo)
		{
			// A second join while already linked returns ErrorNumberEnum.LinkIn before any setting
			// is touched.
			if (Global.m_FLnetDll.IsLinkIn())
			{
				return ErrorNumberEnum.LinkIn;
			}
			// Pads the name to NodeNameSize (10) characters with NodeNamePad, so the library gets
			// a fixed-width name; "ABC" becomes ABC followed by seven pad characters.
			Global.m_FLnetDll.SetNodeName(NodeName.PadRight(Const.Val.NodeNameSize, Const.Val.NodeNamePad));
			Global.m_FLnetDll.SetRunMode(RunMode);
			// Timeouts and the send area are handed over again at join time from the stored
			// properties. SetCommon runs only if SetTimeout returned normal, and the first failure
			// is returned without joining. The uint timeouts fit the int casts because
			// MaxV.Timeout is 600,000.
			ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetTimeout((int)Timeout.LinkIn, (int)Timeout.MessageSend, (int)Timeout.MessageReply);
			if (Library.IsNormal(nErrorNumber))
			{
				nErrorNumber = Global.m_FLnetDll.SetCommon(CommonSend);
			}
			if (!Library.IsNormal(nErrorNumber))
			{
				return nErrorNumber;
			}
			// The join node number and the cleared tag-reset flag are set only after every setting
			// was accepted, just before the LinkIn call.
			m_nLinkNodeNo = nNodeNo;
			m_bTagReset = false;
			// Copied to locals because LinkIn takes them by ref, and a property cannot be passed
			// by ref.
			byte nTokenTime = TokenTime;
			byte nMinFrameInterval = MinFrameInterval;
			// 空文字はライブラリの既定のアドレスを使います
			string sLocalIP = (LocalIP.Length == 0) ? LocalIP : Library.GetIPAddressFromHostName(LocalIP);
			return Global.m_FLnetDll.LinkIn(ref nNodeNo, ref nTokenTime, ref nMinFrameInterval, ref sLocalIP);
		}

		/// <summary>
		/// リンク参加中なら、リンク参加中に設定できないエラーにします。
		/// </summary>
		private void CheckLinkOut(short nParamNo)
		{
			// Creates an ErrorNumberEnum.LinkIn error for the given parameter number when the node
			// is linked. Used by the join-parameter and tag setters, but not by RunMode, Timeout,
			// CommonSend, AlwaysLink, LockBlock or VendorMessageSupport.
			if (Global.m_FLnetDll.IsLinkIn())
			{
				new FLnetException(nParamNo, ErrorNumberEnum.LinkIn);
			}
		}

		/// <summary>
		/// 自ノードの運転/停止状態です。リンク参加中はすぐにライブラリへ渡します。
		/// </summary>
		[Category(Const.Category.Action), Description(Const.Description.Property.RunMode)]
		public bool RunMode
		{
			get
			{
				return m_bRunMode;
			}
			set
			{
				// While linked, the new run mode reaches the library at once. While out of the
				// link it is only stored, and LinkInNode passes it on at the next join.
				if (Global.m_FLnetDll.IsLinkIn())
				{
					Global.m_FLnetDll.SetRunMode(value);
				}
				m_bRunMode = value;
			}
		}
		/// <summary>
		/// ShouldSerialize/Reset pair in the designer naming pattern: true only when the value
		/// differs from DefV.RunMode (true).
		/// </summary>
		internal bool ShouldSerializeRunMode()
		{
			return m_bRunMode != Const.DefV.RunMode;
		}
		internal void ResetRunMode()
		{
			m_bRunMode = Const.DefV.RunMode;
		}
		#endregion

		#region 参加パラメータ
		/// <summary>
		/// 自ノード番号です[1～254, 0=モニタモード]。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.NodeNo)]
		public byte NodeNo
		{
			get
			{
				return m_nNodeNo;
			}
			set
			{
				// IsValid.NodeNo is called with true as its second argument, while the TokenTime
				// and MinFrameInterval checks take only the value. The description gives 0 as
				// monitor mode and 1 to 254 as node numbers.
				if (!Library.IsValid.NodeNo(value, true))
				{
					new FLnetException(Const.Exception.ParamNo.Property.NodeNo, ErrorNumberEnum.Value);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.NodeNo);
				m_nNodeNo = value;
			}
		}
		/// <summary>
		/// True only when the node number differs from DefV.NodeNo 1; ResetNodeNo puts 1 back.
		/// </summary>
		internal bool ShouldSerializeNodeNo()
		{
			return m_nNodeNo != Const.DefV.NodeNo;
		}
		internal void ResetNodeNo()
		{
			m_nNodeNo = Const.DefV.NodeNo;
		}

		/// <summary>
		/// トークン監視時間です[ms単位, 1～255]。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.TokenTime)]
		public byte TokenTime
		{
			get
			{
				return m_nTokenTime;
			}
			set
			{
				if (!Library.IsValid.TokenTime(value))
				{
					new FLnetException(Const.Exception.ParamNo.Property.TokenTime, ErrorNumberEnum.Value);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.TokenTime);
				m_nTokenTime = value;
			}
		}
		internal bool ShouldSerializeTokenTime()
		{
			return m_nTokenTime != Const.DefV.TokenTime;
		}
		internal void ResetTokenTime()
		{
			m_nTokenTime = Const.DefV.TokenTime;
		}

		/// <summary>
		/// 最小許容フレーム間隔です[100us単位, 0～50]。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.MinFrameInterval)]
		public byte MinFrameInterval
		{
			get
			{
				return m_nMinFrameInterval;
			}
			set
			{
				if (!Library.IsValid.MinFrameInterval(value))
				{
					new FLnetException(Const.Exception.ParamNo.Property.MinFrameInterval, ErrorNumberEnum.Value);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.MinFrameInterval);
				m_nMinFrameInterval = value;
			}
		}
		internal bool ShouldSerializeMinFrameInterval()
		{
			return m_nMinFrameInterval != Const.DefV.MinFrameInterval;
		}
		internal void ResetMinFrameInterval()
		{
			m_nMinFrameInterval = Const.DefV.MinFrameInterval;
		}

		/// <summary>
		/// 自ノードIPアドレス(ホスト名も可)です。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.LocalIP)]
		public string LocalIP
		{
			get
			{
				return m_strLocalIP;
			}
			set
			{
				// Null is checked separately from IsValid.LocalIP. An invalid address is reported
				// with ErrorNumberEnum.LocalIP, not with Value.
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.LocalIP, ErrorNumberEnum.Null);
				}
				if (!Library.IsValid.LocalIP(value))
				{
					new FLnetException(Const.Exception.ParamNo.Property.LocalIP, ErrorNumberEnum.LocalIP);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.LocalIP);
				m_strLocalIP = value;
			}
		}
		internal bool ShouldSerializeLocalIP()
		{
			return m_strLocalIP != Const.DefV.LocalIP;
		}
		internal void ResetLocalIP()
		{
			m_strLocalIP = Const.DefV.LocalIP;
		}

		/// <summary>
		/// 自ノード名(設備名)です[MAX10byte]。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.NodeName)]
		public string NodeName
		{
			get
			{
				return m_strNodeName;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.NodeName, ErrorNumberEnum.Null);
				}
				if (!IsValidNodeName(value))
				{
					new FLnetException(Const.Exception.ParamNo.Property.NodeName, ErrorNumberEnum.Value);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.NodeName);
				m_strNodeName = value;
			}
		}
		internal bool ShouldSerializeNodeName()
		{
			return m_strNodeName != Const.DefV.NodeName;
		}
		internal void ResetNodeName()
		{
			m_strNodeName = Const.DefV.NodeName;
		}

		/// <summary>
		/// ノード名がライブラリへ渡せる長さ(Encoding.Defaultで10byte以内)かどうか
		/// </summary>
		private static bool IsValidNodeName(string sNodeName)
		{
			// Counts bytes in Encoding.Default, not characters. On a double-byte code page, five
			// two-byte characters already reach the 10-byte limit.
			return sNodeName != null && Encoding.Default.GetByteCount(sNodeName) <= Const.Val.NodeNameSize;
		}

		/// <summary>
		/// タイムアウト時間です[ms単位, 0～600,000(0=無限)]。
		/// </summary>
		[Category(Const.Category.LinkIn), Description(Const.Description.Property.Timeout)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Timeout Timeout
		{
			get
			{
				return m_oTimeout;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.Timeout, ErrorNumberEnum.Null);
				}
				// Unlike the other join parameters, the timeouts go to the library at once and
				// without a link check. Only after that is the object flagged with m_bLinkDLL and
				// stored.
				ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetTimeout((int)value.LinkIn, (int)value.MessageSend, (int)value.MessageReply);
				if (!Library.IsNormal(nErrorNumber))
				{
					new FLnetException(Const.Exception.ParamNo.Property.Timeout, nErrorNumber);
				}
				value.m_bLinkDLL = true;
				m_oTimeout = value;
			}
		}
		/// <summary>
		/// Both methods delegate to the stored Timeout object.
		/// </summary>
		internal bool ShouldSerializeTimeout()
		{
			return m_oTimeout.ShouldSerializeTimeout();
		}
		internal void ResetTimeout()
		{
			m_oTimeout.ResetTimeout();
		}
		#endregion

		#region コモンメモリ
		/// <summary>
		/// コモンメモリ送信領域です。設定するとすぐにライブラリへ渡します。
		/// </summary>
		[Category(Const.Category.Common), Description(Const.Description.Property.CommonSend)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CommonArea CommonSend
		{
			get
			{
				return m_oCommonSend;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommonSend, ErrorNumberEnum.Null);
				}
				// The send area is passed to the library immediately. The stored object is then
				// marked as a send area (m_bTypeChange false) that is tied to the library
				// (m_bLinkDLL true).
				ErrorNumberEnum nErrorNumber = Global.m_FLnetDll.SetCommon(value);
				if (!Library.IsNormal(nErrorNumber))
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommonSend, nErrorNumber);
				}
				value.m_bTypeChange = false;
				value.m_bLinkDLL = true;
				m_oCommonSend = value;
			}
		}
		internal bool ShouldSerializeCommonSend()
		{
			return m_oCommonSend.ShouldSerializeCommonArea();
		}
		internal void ResetCommonSend()
		{
			m_oCommonSend.ResetCommonArea();
		}

		/// <summary>
		/// コモンメモリ変化検出領域です。ライブラリへは渡しません。
		/// </summary>
		[Category(Const.Category.Common), Description(Const.Description.Property.CommonChange)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CommonArea CommonChange
		{
			get
			{
				return m_oCommonChange;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommonChange, ErrorNumberEnum.Null);
				}
				// The change-detection area is only stored. It is marked with m_bTypeChange true
				// and m_bLinkDLL false, the opposite of CommonSend, and no library call is made.
				value.m_bTypeChange = true;
				value.m_bLinkDLL = false;
				m_oCommonChange = value;
			}
		}
		internal bool ShouldSerializeCommonChange()
		{
			return m_oCommonChange.ShouldSerializeCommonArea();
		}
		internal void ResetCommonChange()
		{
			m_oCommonChange.ResetCommonArea();
		}
		#endregion

		#region タグ
		/// <summary>
		/// コモンメモリ領域1の変化検出タグです。
		/// </summary>
		[Category(Const.Category.Tag), Description(Const.Description.Property.Common1Tags)]
		[Editor(typeof(Tag1Editor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Common1Tags Common1Tags
		{
			get
			{
				return m_oCommon1Tags;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.Common1Tags, ErrorNumberEnum.Null);
				}
				// Tags can only be replaced while out of the link; LinkInNode clears m_bTagReset
				// at each join.
				CheckLinkOut(Const.Exception.ParamNo.Property.Common1Tags);
				m_oCommon1Tags = value;
			}
		}
		internal bool ShouldSerializeCommon1Tags()
		{
			return m_oCommon1Tags.ShouldSerializeCollection();
		}
		internal void ResetCommon1Tags()
		{
			m_oCommon1Tags.ResetCollection();
		}

		/// <summary>
		/// コモンメモリ領域2の変化検出タグです。
		/// </summary>
		[Category(Const.Category.Tag), Description(Const.Description.Property.Common2Tags)]
		[Editor(typeof(Tag2Editor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Common2Tags Common2Tags
		{
			get
			{
				return m_oCommon2Tags;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.Common2Tags, ErrorNumberEnum.Null);
				}
				CheckLinkOut(Const.Exception.ParamNo.Property.Common2Tags);
				m_oCommon2Tags = value;
			}
		}
		internal bool ShouldSerializeCommon2Tags()
		{
			return m_oCommon2Tags.ShouldSerializeCollection();
		}
		internal void ResetCommon2Tags()
		{
			m_oCommon2Tags.ResetCollection();
		}
		#endregion

		#region リンク
		/// <summary>
		/// 自動リンク再参加モードです。トークンによりスキップされてリンクから離脱した時に再参加します。
		/// </summary>
		[Category(Const.Category.Link), Description(Const.Description.Property.AlwaysLink)]
		public bool AlwaysLink
		{
			get
			{
				return m_bAlwaysLink;
			}
			set
			{
				// Only stored; no library call and no link check.
				m_bAlwaysLink = value;
			}
		}
		internal bool ShouldSerializeAlwaysLink()
		{
			return m_bAlwaysLink != Const.DefV.AlwaysLink;
		}
		internal void ResetAlwaysLink()
		{
			m_bAlwaysLink = Const.DefV.AlwaysLink;
		}
		#endregion

		#region データ/メッセージ
		/// <summary>
		/// ブロックライト要求のロックモードです。
		/// </summary>
		[Category(Const.Category.Data), Description(Const.Description.Property.LockBlock)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LockBlock LockBlock
		{
			get
			{
				return m_oLockBlock;
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.LockBlock, ErrorNumberEnum.Null);
				}
				// Stored without a link check or a library call.
				m_oLockBlock = value;
			}
		}
		internal bool ShouldSerializeLockBlock()
		{
			return m_oLockBlock.ShouldSerializeLockBlock();
		}
		internal void ResetLockBlock()
		{
			m_oLockBlock.ResetLockBlock();
		}

		/// <summary>
		/// ベンダ固有メッセージサーバ機能実装モードです。
		/// </summary>
		[Category(Const.Category.Message), Description(Const.Description.Property.VendorMsgSupport)]
		public bool VendorMessageSupport
		{
			get
			{
				return m_bVendorMessageSupport;
			}
			set
			{
				m_bVendorMessageSupport = value;
			}
		}
		internal bool ShouldSerializeVendorMessageSupport()
		{
			return m_bVendorMessageSupport != Const.DefV.VendorMsgSupport;
		}
		internal void ResetVendorMessageSupport()
		{
			m_bVendorMessageSupport = Const.DefV.VendorMsgSupport;
		}
		#endregion

		#region 計測
		/// <summary>
		/// トークン保持時間の測定状態です[True=測定開始, False=測定停止]。
		/// </summary>
		[Category(Const.Category.Measure), Description(Const.Description.Property.MeasureTokenTime)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MeasureTokenTime
		{
			get
			{
				// In design mode the library is not asked, and the default false from
				// DefV.MeasureTokenTime is returned.
				bool bStatus = Const.DefV.MeasureTokenTime;
				if (!IsDesignMode())
				{
					Global.m_FLnetDll.GetMeasureTokenTimeStatus(out bStatus);
				}
				return bStatus;
			}
			set
			{
				if (IsDesignMode())
				{
					new FLnetException(Const.Exception.ParamNo.Property.MeasureTokenTime, ErrorNumberEnum.DesignMode);
				}
				// The library's int result goes through ToErrorNumber before the normal check,
				// unlike the LinkState calls, which already return ErrorNumberEnum.
				ErrorNumberEnum nErrorNumber = ToErrorNumber(Global.m_FLnetDll.MeasureTokenTime(value));
				if (!Library.IsNormal(nErrorNumber))
				{
					new FLnetException(Const.Exception.ParamNo.Property.MeasureTokenTime, nErrorNumber);
				}
			}
		}

		/// <summary>
		/// 汎用通信データ送信元ログの測定状態です[True=測定開始, False=測定停止]。
		/// </summary>
		[Category(Const.Category.Measure), Description(Const.Description.Property.MeasureDataLog)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MeasureDataLog
		{
			get
			{
				bool bStatus = Const.DefV.MeasureDataLog;
				if (!IsDesignMode())
				{
					Global.m_FLnetDll.GetMeasureDataLogStatus(out bStatus);
				}
				return bStatus;
			}
			set
			{
				if (IsDesignMode())
				{
					new FLnetException(Const.Exception.ParamNo.Property.MeasureDataLog, ErrorNumberEnum.DesignMode);
				}
				ErrorNumberEnum nErrorNumber = ToErrorNumber(Global.m_FLnetDll.MeasureDataLog(value));
				if (!Library.IsNormal(nErrorNumber))
				{
					new FLnetException(Const.Exception.ParamNo.Property.MeasureDataLog, nErrorNumber);
				}
			}
		}
		#endregion

		#region コマンドサーバ
		/// <summary>
		/// コマンドサーバ(UDP)用のIPアドレスです。起動中は起動しているアドレスを返します。
		/// </summary>
		[Category(Const.Category.Command), Description(Const.Description.Property.CommandServerUdpIP)]
		public string CommandServerUdpIP
		{
			get
			{
				// While the UDP server is stopped, the stored address is returned. While it runs,
				// the stored string is passed by ref to the library, and trailing NodeNamePad
				// characters ('\0') are trimmed from what comes back.
				if (!CommandServerUdp)
				{
					return m_strCommandServerUdpIP;
				}
				string sLocalIP = m_strCommandServerUdpIP;
				Global.m_FLnetDll.GetCommandServerUdpIP(ref sLocalIP);
				return sLocalIP.TrimEnd(Const.Val.NodeNamePad);
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommandServerUdpIP, ErrorNumberEnum.Null);
				}
				// Only stored; it takes effect the next time CommandServerUdp is set, which reads
				// m_strCommandServerUdpIP.
				m_strCommandServerUdpIP = value;
			}
		}
		internal bool ShouldSerializeCommandServerUdpIP()
		{
			return m_strCommandServerUdpIP != Const.DefV.CommandServerUdpIP;
		}
		internal void ResetCommandServerUdpIP()
		{
			m_strCommandServerUdpIP = Const.DefV.CommandServerUdpIP;
		}

		/// <summary>
		/// コマンドサーバ(TCP)用のIPアドレスです。起動中は起動しているアドレスを返します。
		/// </summary>
		[Category(Const.Category.Command), Description(Const.Description.Property.CommandServerTcpIP)]
		public string CommandServerTcpIP
		{
			get
			{
				if (!CommandServerTcp)
				{
					return m_strCommandServerTcpIP;
				}
				string sLocalIP = m_strCommandServerTcpIP;
				Global.m_FLnetDll.GetCommandServerTcpIP(ref sLocalIP);
				return sLocalIP.TrimEnd(Const.Val.NodeNamePad);
			}
			set
			{
				if (value == null)
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommandServerTcpIP, ErrorNumberEnum.Null);
				}
				m_strCommandServerTcpIP = value;
			}
		}
		internal bool ShouldSerializeCommandServerTcpIP()
		{
			return m_strCommandServerTcpIP != Const.DefV.CommandServerTcpIP;
		}
		internal void ResetCommandServerTcpIP()
		{
			m_strCommandServerTcpIP = Const.DefV.CommandServerTcpIP;
		}

		/// <summary>
		/// コマンドサーバ(UDP)の起動状態です[True=起動, False=停止]。
		/// </summary>
		[Category(Const.Category.Command), Description(Const.Description.Property.CommandServerUdp)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CommandServerUdp
		{
			get
			{
				bool bStatus = Const.DefV.CommandServerUdp;
				if (!IsDesignMode())
				{
					Global.m_FLnetDll.GetCommandServerUdp(out bStatus);
				}
				return bStatus;
			}
			set
			{
				if (IsDesignMode())
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommandServerUdp, ErrorNumberEnum.DesignMode);
				}
				// Passes the stored address through GetCommandServerIP. A rejected address is
				// reported against CommandServerUdpIP (15) with
				// ErrorNumberEnum.CommandServerUdpIP; any other failure is reported against
				// CommandServerUdp (17) with CommandServerStart.
				CheckCommandServer(Global.m_FLnetDll.CommandServerUdp(value, GetCommandServerIP(m_strCommandServerUdpIP)),
					Const.Exception.ParamNo.Property.CommandServerUdp, Const.Exception.ParamNo.Property.CommandServerUdpIP, ErrorNumberEnum.CommandServerUdpIP);
			}
		}

		/// <summary>
		/// コマンドサーバ(TCP)の起動状態です[True=起動, False=停止]。
		/// </summary>
		[Category(Const.Category.Command), Description(Const.Description.Property.CommandServerTcp)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CommandServerTcp
		{
			get
			{
				bool bStatus = Const.DefV.CommandServerTcp;
				if (!IsDesignMode())
				{
					Global.m_FLnetDll.GetCommandServerTcp(out bStatus);
				}
				return bStatus;
			}
			set
			{
				if (IsDesignMode())
				{
					new FLnetException(Const.Exception.ParamNo.Property.CommandServerTcp, ErrorNumberEnum.DesignMode);
				}
				// Same flow as the UDP setter, with TCP parameter numbers 16 for the address and
				// 18 for the switch.
				CheckCommandServer(Global.m_FLnetDll.CommandServerTcp(value, GetCommandServerIP(m_strCommandServerTcpIP)),
					Const.Exception.ParamNo.Property.CommandServerTcp, Const.Exception.ParamNo.Property.CommandServerTcpIP, ErrorNumberEnum.CommandServerTcpIP);
			}
		}

		/// <summary>
		/// コマンドサーバのアドレス(ホスト名も可)をライブラリへ渡すバッファにします。空文字はライブラリの既定のアドレスです。
		/// </summary>
		private static FLnetObject GetCommandServerIP(string sLocalIP)
		{
			// The ternary assigns a string to an FLnetObject through its implicit conversion. An
			// empty string stays empty, and anything else is first resolved from a host name.
			// MidByte is then called from 0 with length IPAddressSize (32).
			FLnetObject oLocalIP = (sLocalIP.Length == 0) ? sLocalIP : Library.GetIPAddressFromHostName(sLocalIP);
			return oLocalIP.MidByte(0, Const.Val.IPAddressSize);
		}

		/// <summary>
		/// コマンドサーバの起動・停止の結果をエラーにします。不正なアドレスはIPアドレスエラー、それ以外は起動エラーです。
		/// </summary>
		private static void CheckCommandServer(int nResult, short nParamNo, short nIPParamNo, ErrorNumberEnum nIPError)
		{
			// For example, result -1 (Return.InvalidParameter) gives the IP parameter number and
			// the IP error, result 6 gives the switch parameter with CommandServerStart, and 0
			// gives neither.
			if (nResult == Const.Dll.Return.InvalidParameter)
			{
				new FLnetException(nIPParamNo, nIPError);
			}
			if (nResult != Const.Dll.Return.Normal)
			{
				new FLnetException(nParamNo, ErrorNumberEnum.CommandServerStart);
			}
		}
		#endregion
	}
}
