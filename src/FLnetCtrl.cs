/*
 * Hosts one FL-net node on a Windows Forms surface. The constructor registers the instance with
 * the shared library wrapper Global.m_FLnetDll, allocates the node's own byte and word blocks and
 * starts a periodic multimedia timer. Public methods check their arguments and, for network
 * operations, the link state, then forward to Global.m_FLnetDll and translate its integer codes
 * through ToMethodReturn. The library calls back into the internal Notify and On methods, which
 * update local state and raise the public events through RaiseEvent, or through InvokeEvent when a
 * handler's answer must be read back. Once NotifyLinkIn has reset the common-memory tags, the
 * timer polls them, and it also delivers echo replies queued by NotifyRecvRepEchoMessage.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// FL-net通信コントロールです。フォームに配置してFL-netのネットワークに参加します。
	/// </summary>
	public partial class FLnetCtrl : UserControl
	{
		#region 変数
		/// <summary>試用版の通知を表示済みか(プロセスで1回)</summary>
		private static bool m_bTrialNotified;
		/// <summary>タイマのコールバック(ネイティブ側から呼ばれる間は参照を保持する)</summary>
		private Win32API.Timer.TimerDelegate m_oTimerCallback;
		/// <summary>
		/// Identifier returned by timeSetEvent and passed to timeKillEvent. Zero means no timer is
		/// running, which is also what timeSetEvent returns when it cannot create one, so Dispose
		/// then skips the kill.
		/// </summary>
		private int m_nTimerID;
		/// <summary>リンク参加時のノード番号(モニタモードは0)</summary>
		private byte m_nLinkNodeNo;
		/// <summary>自ノードの参加完了でタグをリセット済みか(それまでタイマはタグを調べない)</summary>
		private volatile bool m_bTagReset;
		/// <summary>受信したメッセージ折返し応答</summary>
		private ReqEchoMessage m_oReqEcho = new ReqEchoMessage();
		/// <summary>送信したメッセージ折返しデータ</summary>
		private FLnetObject m_oEchoData;
		/// <summary>自ノードのバイトブロック</summary>
		private byte[] m_byByteBlock;
		/// <summary>自ノードのワードブロック</summary>
		private ushort[] m_naWordBlock;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FLnetCtrl()
		{
			// The assignment overwrites any earlier value, so when several controls are
			// constructed, Global.m_oControl refers to the most recent one.
			Global.m_oControl = this;
			Global.m_FLnetDll.SetControl(this);
			// The static flag limits the trial notice to the first control created at run time in
			// the process. Controls created in the designer never show it and do not set the flag.
			if (!IsDesignMode() && Global.m_bTrialMode && !m_bTrialNotified)
			{
				// The flag is set before MessageBox.Show blocks, so another control constructed
				// while the box is open does not show a second notice.
				m_bTrialNotified = true;
				MessageBox.Show(Const.MessageBox.Trial1 + Environment.NewLine + Const.MessageBox.Trial2 + Environment.NewLine + Const.MessageBox.Trial3,
					Const.MessageBox.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// m_oCommonSend is the object that TakeNetParam resets and refills when another node
			// or the setting tool writes network parameters.
			m_oCommonSend = new CommonArea(false, true);
			m_oCommonChange = new CommonArea(true, false);
			m_oTimeout = new Timeout(true);
			m_oLockBlock = new LockBlock();
			m_oCommon1Tags = new Common1Tags();
			m_oCommon2Tags = new Common2Tags();
			// These two arrays are the node's own blocks. Every read and write of them, whether
			// from the public methods or from remote requests through the Notify methods, locks on
			// the array itself.
			m_byByteBlock = new byte[Const.MaxV.ByteBlockSize];
			m_naWordBlock = new ushort[Const.MaxV.WordBlockSize];
			m_oTimerCallback = new Win32API.Timer.TimerDelegate(OnTimer);
			// OnTimer runs on the multimedia timer's own thread every Const.Val.TagInterval
			// milliseconds, not on the UI thread, which is why the tag and echo events go through
			// RaiseEvent.
			m_nTimerID = Win32API.Timer.timeSetEvent(Const.Val.TagInterval, Const.Val.TimerResolution, m_oTimerCallback, 0, Const.Val.TimerPeriodic);
		}

		/// <summary>
		/// タイマを止め(ファイナライザからも)、リンク参加中ならリンクから離脱します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Runs on both the explicit and the finalizer path. Zeroing the ID makes a second
			// Dispose call skip timeKillEvent.
			if (m_nTimerID != 0)
			{
				Win32API.Timer.timeKillEvent(m_nTimerID);
				m_nTimerID = 0;
			}
			if (disposing)
			{
				// The control leaves the link only on explicit disposal, so the library wrapper is
				// not called from the finalizer thread. A control disposed while linked out skips
				// the call.
				if (Global.m_FLnetDll.IsLinkIn())
				{
					Global.m_FLnetDll.LinkOut();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region イベント
		/// <summary>
		/// Category and Description place each event in the designer's property grid, grouped by
		/// the Const.Category values. They do not affect run-time behaviour.
		/// </summary>
		[Category(Const.Category.Link), Description(Const.Description.Event.LinkIn)]
		public event LinkInEventHandler LinkIn;
		[Category(Const.Category.Link), Description(Const.Description.Event.LinkOut)]
		public event LinkOutEventHandler LinkOut;
		[Category(Const.Category.Link), Description(Const.Description.Event.LinkError)]
		public event LinkErrorEventHandler LinkError;
		[Category(Const.Category.Common), Description(Const.Description.Event.CommonChanged)]
		public event CommonChangedEventHandler CommonChanged;
		[Category(Const.Category.Tag), Description(Const.Description.Event.Common1Tag)]
		public event Common1TagEventHandler Common1Tag;
		[Category(Const.Category.Tag), Description(Const.Description.Event.Common2Tag)]
		public event Common2TagEventHandler Common2Tag;
		[Category(Const.Category.Data), Description(Const.Description.Event.BlockChanged)]
		public event BlockChangedEventHandler BlockChanged;
		[Category(Const.Category.Data), Description(Const.Description.Event.LogCleared)]
		public event LogClearedEventHandler LogCleared;
		[Category(Const.Category.Message), Description(Const.Description.Event.SendCompleted)]
		public event SendCompletedEventHandler SendCompleted;
		[Category(Const.Category.Message), Description(Const.Description.Event.MessageError)]
		public event MessageErrorEventHandler MessageError;
		[Category(Const.Category.Message), Description(Const.Description.Event.BlockReadReplied)]
		public event BlockReadRepliedEventHandler BlockReadReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.BlockWriteReplied)]
		public event BlockWriteRepliedEventHandler BlockWriteReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.NetParamReadReplied)]
		public event NetParamReadRepliedEventHandler NetParamReadReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.NetParamWriteReplied)]
		public event NetParamWriteRepliedEventHandler NetParamWriteReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.RunStopReplied)]
		public event RunStopRepliedEventHandler RunStopReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.ProfileReadReplied)]
		public event ProfileReadRepliedEventHandler ProfileReadReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.LogReadReplied)]
		public event LogReadRepliedEventHandler LogReadReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.LogClearReplied)]
		public event LogClearRepliedEventHandler LogClearReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.MessageEchoReplied)]
		public event MessageEchoRepliedEventHandler MessageEchoReplied;
		[Category(Const.Category.Message), Description(Const.Description.Event.UserMessageReceived)]
		public event UserMessageReceivedEventHandler UserMessageReceived;
		[Category(Const.Category.Message), Description(Const.Description.Event.VendorMessageRequested)]
		public event VendorMessageRequestedEventHandler VendorMessageRequested;
		[Category(Const.Category.Message), Description(Const.Description.Event.VendorMessageReplied)]
		public event VendorMessageRepliedEventHandler VendorMessageReplied;
		[Category(Const.Category.IO), Description(Const.Description.Event.LinkInSlave)]
		public event LinkInSlaveEventHandler LinkInSlave;
		[Category(Const.Category.IO), Description(Const.Description.Event.LinkOutSlave)]
		public event LinkOutSlaveEventHandler LinkOutSlave;
		[Category(Const.Category.IO), Description(Const.Description.Event.InputDataChanged)]
		public event InputDataChangedEventHandler InputDataChanged;
		[Category(Const.Category.IO), Description(Const.Description.Event.InputStatusChanged)]
		public event InputStatusChangedEventHandler InputStatusChanged;
		/// <summary>
		/// Raised after TakeNetParam has already applied the received values. The reply to the
		/// requesting node is sent whatever the handlers do.
		/// </summary>
		[Category(Const.Category.Message), Description(Const.Description.Event.NetParamWriteRequested)]
		public event NetParamWriteRequestedEventHandler NetParamWriteRequested;
		[Category(Const.Category.Message), Description(Const.Description.Event.RunStopRequested)]
		public event RunStopRequestedEventHandler RunStopRequested;
		[Category(Const.Category.Measure), Description(Const.Description.Event.MeasureTokenTimeChanged)]
		public event MeasureChangedEventHandler MeasureTokenTimeChanged;
		[Category(Const.Category.Measure), Description(Const.Description.Event.MeasureDataLogChanged)]
		public event MeasureChangedEventHandler MeasureDataLogChanged;
		/// <summary>
		/// The five setting-tool events below are raised synchronously through InvokeEvent.
		/// Handlers answer by setting Result and, where present, Join on the event arguments, which
		/// start as Disable and false.
		/// </summary>
		[Category(Const.Category.Command), Description(Const.Description.Event.NetParamWriteRequestedFromSettingTool)]
		public event NetParamWriteRequestedFromSettingToolEventHandler NetParamWriteRequestedFromSettingTool;
		[Category(Const.Category.Command), Description(Const.Description.Event.RunStopRequestedFromSettingTool)]
		public event RunStopRequestedFromSettingToolEventHandler RunStopRequestedFromSettingTool;
		[Category(Const.Category.Command), Description(Const.Description.Event.SetIORequestedFromSettingTool)]
		public event SetIORequestedFromSettingToolEventHandler SetIORequestedFromSettingTool;
		[Category(Const.Category.Command), Description(Const.Description.Event.SetConfigParamRequestedFromSettingTool)]
		public event SetConfigParamRequestedFromSettingToolEventHandler SetConfigParamRequestedFromSettingTool;
		[Category(Const.Category.Command), Description(Const.Description.Event.ResetNodeRequestedFromSettingTool)]
		public event ResetNodeRequestedFromSettingToolEventHandler ResetNodeRequestedFromSettingTool;
		#endregion

		#region イベント発生(Internal)
		/// <summary>
		/// イベントをコントロールのUIスレッドで発生させます(応答を待たない)。
		/// ハンドルが無い場合は呼び出し元のスレッドで発生させます。
		/// </summary>
		private void RaiseEvent(Delegate oHandler, EventArgs e)
		{
			// An event with no subscribers is a null delegate, so nothing is queued or invoked.
			if (oHandler == null)
			{
				return;
			}
			// When called from a library or timer thread and the window handle exists, the event
			// is posted with BeginInvoke and this method returns at once. Handler exceptions then
			// surface on the UI thread, not here.
			if (InvokeRequired && IsHandleCreated)
			{
				BeginInvoke(oHandler, this, e);
				return;
			}
			// Without a handle, or when already on the UI thread, the handler runs synchronously
			// on the caller's thread. DynamicInvoke wraps a handler exception in
			// TargetInvocationException, which is logged and swallowed.
			try
			{
				oHandler.DynamicInvoke(this, e);
			}
			catch (Exception ex)
			{
				// ライブラリのスレッドへ例外を戻さない
				PutEventLogException("<FLnetCtrl::RaiseEvent>", ex);
			}
		}

		/// <summary>
		/// イベントをコントロールのUIスレッドで発生させ、ハンドラの終了を待ちます(ライブラリが応答を待つ場合)。
		/// </summary>
		private void InvokeEvent(Delegate oHandler, EventArgs e)
		{
			// Unlike RaiseEvent there is no null check here, so callers must test for subscribers
			// first, as every FromSettingTool method does.
			try
			{
				if (InvokeRequired && IsHandleCreated)
				{
					// Invoke blocks the calling thread until the handler on the UI thread returns,
					// so the caller can then read Result and Join from the same EventArgs
					// instance. Exceptions thrown by the handler are rethrown here and logged.
					Invoke(oHandler, this, e);
				}
				else
				{
					oHandler.DynamicInvoke(this, e);
				}
			}
			catch (Exception ex)
			{
				PutEventLogException("<FLnetCtrl::InvokeEvent>", ex);
			}
		}

		/// <summary>
		/// Each of these wrappers builds a fresh EventArgs from its parameters and raises it
		/// through RaiseEvent, so the library thread that calls them does not wait for handlers
		/// when a handle exists.
		/// </summary>
		internal void OnLinkIn(byte nNodeNo)
		{
			RaiseEvent(LinkIn, new LinkInEventArgs(nNodeNo));
		}
		internal void OnLinkOut(byte nNodeNo)
		{
			RaiseEvent(LinkOut, new LinkOutEventArgs(nNodeNo));
		}
		internal void OnLinkError(LinkErrorNumberEnum nNumber, int nParam)
		{
			RaiseEvent(LinkError, new LinkErrorEventArgs(nNumber, nParam));
		}
		internal void OnCommonChanged(byte nNodeNo, CommonTypeEnum nCommonType, CommonArea oCommonArea)
		{
			RaiseEvent(CommonChanged, new CommonChangedEventArgs(nNodeNo, nCommonType, oCommonArea));
		}
		internal void OnCommon1Tag(ushort nTagIndex, bool bNowValue)
		{
			RaiseEvent(Common1Tag, new Common1TagEventArgs(nTagIndex, bNowValue));
		}
		internal void OnCommon2Tag(ushort nTagIndex, ushort nNowValue)
		{
			RaiseEvent(Common2Tag, new Common2TagEventArgs(nTagIndex, nNowValue));
		}
		internal void OnBlockChanged(bool bWordBlock, uint nStartAddress, uint nSize)
		{
			RaiseEvent(BlockChanged, new BlockChangedEventArgs(bWordBlock, nStartAddress, nSize));
		}
		internal void OnLogCleared()
		{
			RaiseEvent(LogCleared, new LogClearedEventArgs());
		}
		internal void OnSendCompleted(byte nNodeNo, ushort nMessageNo)
		{
			RaiseEvent(SendCompleted, new SendCompletedEventArgs(nNodeNo, nMessageNo));
		}
		internal void OnMessageError(byte nNodeNo, ushort nMessageNo, MessageErrorNumberEnum nNumber)
		{
			RaiseEvent(MessageError, new MessageErrorEventArgs(nNodeNo, nMessageNo, nNumber));
		}
		internal void OnBlockReadReplied(byte nNodeNo, bool bWordBlock, uint nAddress, ushort nSize, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(BlockReadReplied, new BlockReadRepliedEventArgs(nNodeNo, bWordBlock, nAddress, nSize, nResult, oData));
		}
		internal void OnBlockWriteReplied(byte nNodeNo, bool bWordBlock, uint nAddress, ushort nSize, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(BlockWriteReplied, new BlockWriteRepliedEventArgs(nNodeNo, bWordBlock, nAddress, nSize, nResult, oData));
		}
		internal void OnNetParamReadReplied(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(NetParamReadReplied, new NetParamReadRepliedEventArgs(nNodeNo, nResult, oData));
		}
		internal void OnNetParamWriteReplied(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(NetParamWriteReplied, new NetParamWriteRepliedEventArgs(nNodeNo, nResult, oData));
		}
		internal void OnRunStopReplied(byte nNodeNo, bool bRunCommand, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(RunStopReplied, new RunStopRepliedEventArgs(nNodeNo, bRunCommand, nResult, oData));
		}
		internal void OnProfileReadReplied(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(ProfileReadReplied, new ProfileReadRepliedEventArgs(nNodeNo, nResult, oData));
		}
		internal void OnLogReadReplied(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(LogReadReplied, new LogReadRepliedEventArgs(nNodeNo, nResult, oData));
		}
		internal void OnLogClearReplied(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(LogClearReplied, new LogClearRepliedEventArgs(nNodeNo, nResult, oData));
		}
		internal void OnMessageEchoReplied(byte nNodeNo, bool bMatchingResult, FLnetObject oData)
		{
			RaiseEvent(MessageEchoReplied, new MessageEchoRepliedEventArgs(nNodeNo, bMatchingResult, oData));
		}
		internal void OnUserMessageReceived(byte nNodeNo, ushort nMessageNo, FLnetObject oData)
		{
			RaiseEvent(UserMessageReceived, new UserMessageReceivedEventArgs(nNodeNo, nMessageNo, oData));
		}
		internal void OnVendorMessageRequested(byte nNodeNo, bool bMulti, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData)
		{
			RaiseEvent(VendorMessageRequested, new VendorMessageRequestedEventArgs(nNodeNo, bMulti, oVendorName, oSubCode, oData));
		}
		internal void OnVendorMessageReplied(byte nNodeNo, FLnetObject oVendorName, FLnetObject oSubCode, ReplyMessageResultEnum nResult, FLnetObject oData)
		{
			RaiseEvent(VendorMessageReplied, new VendorMessageRepliedEventArgs(nNodeNo, oVendorName, oSubCode, nResult, oData));
		}
		internal void OnLinkInSlave(byte nNodeNo)
		{
			RaiseEvent(LinkInSlave, new SlaveEventArgs(nNodeNo));
		}
		internal void OnLinkOutSlave(byte nNodeNo)
		{
			RaiseEvent(LinkOutSlave, new SlaveEventArgs(nNodeNo));
		}
		internal void OnInputDataChanged(byte nNodeNo)
		{
			RaiseEvent(InputDataChanged, new SlaveEventArgs(nNodeNo));
		}
		internal void OnInputStatusChanged(byte nNodeNo)
		{
			RaiseEvent(InputStatusChanged, new SlaveEventArgs(nNodeNo));
		}
		internal void OnMeasureTokenTimeChanged(MeasureStatusEnum eStatus, bool bSender)
		{
			RaiseEvent(MeasureTokenTimeChanged, new MeasureChangedEventArgs(eStatus, bSender));
		}
		internal void OnMeasureDataLogChanged(MeasureStatusEnum eStatus, bool bSender)
		{
			RaiseEvent(MeasureDataLogChanged, new MeasureChangedEventArgs(eStatus, bSender));
		}

		/// <summary>
		/// ネットワークパラメータライト要求を受けました。値をCommonSend/NodeNameへ取り込み(ライブラリは呼ばない)、
		/// イベントを発生させて応答します(領域が不正ならエラー応答)。
		/// </summary>
		internal void OnNetParamWriteRequested(byte nNodeNo, CommonArea oCommon, string sNodeName, bool bCommonFlg, bool bNodeNameFlg)
		{
			// Values are applied before the event, so handlers already see the new CommonSend and
			// node name. An area that a CommonArea setter rejects becomes an Error reply, but the
			// event is still raised.
			ReplyMessageResultEnum nResult = TakeNetParam(oCommon, sNodeName, bCommonFlg, bNodeNameFlg) ? ReplyMessageResultEnum.Normal : ReplyMessageResultEnum.Error;
			RaiseEvent(NetParamWriteRequested, new NetParamWriteRequestedEventArgs(nNodeNo, oCommon, sNodeName, bCommonFlg, bNodeNameFlg));
			// The reply is sent right after the event is posted, so when RaiseEvent uses
			// BeginInvoke the requesting node may be answered before any handler has run.
			Global.m_FLnetDll.RepWriteNetParam(nNodeNo, nResult, new FLnetObject());
		}

		/// <summary>
		/// ネットワークパラメータの値をCommonSend/NodeName(NULの埋め草を除く)へ取り込みます(ライブラリは呼ばない)。
		/// 領域が不正ならfalseを返します。
		/// </summary>
		private bool TakeNetParam(CommonArea oCommon, string sNodeName, bool bCommonFlg, bool bNodeNameFlg)
		{
			bool bResult = true;
			if (bCommonFlg)
			{
				// m_bLinkDLL is cleared for the whole update and set back to true afterwards, also
				// when a setter throws FLnetException, because that exception is caught inside.
				m_oCommonSend.m_bLinkDLL = false;
				try
				{
					// The area is reset first and then filled field by field. If a setter throws,
					// the fields assigned before it keep the new values and the rest keep the
					// reset values. For example, a failing Size1 leaves Address1 updated while
					// Address2 and Size2 stay reset.
					m_oCommonSend.ResetArea();
					m_oCommonSend.Address1 = oCommon.Address1;
					m_oCommonSend.Size1 = oCommon.Size1;
					m_oCommonSend.Address2 = oCommon.Address2;
					m_oCommonSend.Size2 = oCommon.Size2;
				}
				catch (FLnetException)
				{
					// Only FLnetException is turned into a false result; other exception types
					// propagate to the caller.
					bResult = false;
				}
				m_oCommonSend.m_bLinkDLL = true;
			}
			if (bNodeNameFlg)
			{
				// Only trailing Const.Val.NodeNamePad characters are removed, matching the
				// PadRight that ReqWriteNetParam applies before sending. Pad characters inside the
				// name stay.
				m_strNodeName = sNodeName.TrimEnd(Const.Val.NodeNamePad);
			}
			return bResult;
		}

		/// <summary>
		/// 運転/停止指令要求を受けました。値をRunModeへ取り込み(ライブラリは呼ばない)、イベントを発生させて正常応答します。
		/// </summary>
		internal void OnRunStopRequested(byte nNodeNo, bool bRunCommand)
		{
			// The run mode is stored before handlers run. The reply reports Normal in every case
			// and echoes the received command.
			m_bRunMode = bRunCommand;
			RaiseEvent(RunStopRequested, new RunStopRequestedEventArgs(nNodeNo, bRunCommand));
			Global.m_FLnetDll.RepRunStop(nNodeNo, bRunCommand, ReplyMessageResultEnum.Normal, new FLnetObject());
		}

		/// <summary>
		/// 設定ツールからのネットワークパラメータライト要求です。ハンドラが無い場合はfalseを返します。
		/// ハンドラが許可した値はCommonSend/NodeNameへ取り込みます(ライブラリは呼ばない)。
		/// </summary>
		internal bool OnNetParamWriteRequestedFromSettingTool(uint nSettingToolAddr, CommonArea oCommon, string sNodeName, bool bCommonFlg, bool bNodeNameFlg,
			ref RequestedMessageResultEnum eResult, ref bool bJoin)
		{
			// Returning false leaves both ref parameters unchanged.
			if (NetParamWriteRequestedFromSettingTool == null)
			{
				return false;
			}
			NetParamWriteRequestedFromSettingToolEventArgs e = new NetParamWriteRequestedFromSettingToolEventArgs(nSettingToolAddr, oCommon, sNodeName, bCommonFlg, bNodeNameFlg);
			// Because InvokeEvent waits for the handler, e.Result is final here. A handler that
			// does not set it leaves the Disable default from the event-args constructor.
			InvokeEvent(NetParamWriteRequestedFromSettingTool, e);
			if (e.Result == RequestedMessageResultEnum.Enable)
			{
				// Values are taken only when the handler answered Enable. The bool returned by
				// TakeNetParam is not used here, so eResult is exactly the handler's answer even
				// if an area setter rejected the values.
				TakeNetParam(oCommon, sNodeName, bCommonFlg, bNodeNameFlg);
			}
			eResult = e.Result;
			bJoin = e.Join;
			// True tells the caller that a handler ran and that eResult and bJoin now hold its
			// answer.
			return true;
		}

		/// <summary>
		/// 設定ツールからの運転/停止指令要求です。ハンドラが無い場合はfalseを返します。
		/// ハンドラが許可した値はRunModeへ取り込みます(ライブラリは呼ばない)。
		/// </summary>
		internal bool OnRunStopRequestedFromSettingTool(uint nSettingToolAddr, bool bRunCommand, ref RequestedMessageResultEnum eResult)
		{
			if (RunStopRequestedFromSettingTool == null)
			{
				return false;
			}
			RunStopRequestedFromSettingToolEventArgs e = new RunStopRequestedFromSettingToolEventArgs(nSettingToolAddr, bRunCommand);
			InvokeEvent(RunStopRequestedFromSettingTool, e);
			if (e.Result == RequestedMessageResultEnum.Enable)
			{
				// The run mode changes only on Enable. With no handler, the method has already
				// returned false before this point.
				m_bRunMode = bRunCommand;
			}
			eResult = e.Result;
			return true;
		}

		/// <summary>
		/// 設定ツールからのIO割付設定要求です。ハンドラが無い場合はfalseを返します。
		/// </summary>
		internal bool OnSetIORequestedFromSettingTool(uint nSettingToolAddr, IOInfo[] oIO, ref RequestedMessageResultEnum eResult)
		{
			if (SetIORequestedFromSettingTool == null)
			{
				return false;
			}
			// The IO assignment is passed to the handler as received. Nothing is stored in the
			// control here, whatever Result says.
			SetIORequestedFromSettingToolEventArgs e = new SetIORequestedFromSettingToolEventArgs(nSettingToolAddr, oIO);
			InvokeEvent(SetIORequestedFromSettingTool, e);
			eResult = e.Result;
			return true;
		}

		/// <summary>
		/// 設定ツールからのコンフィギュレーション用パラメータ設定要求です。ハンドラが無い場合はfalseを返します。
		/// ハンドラが許可した値はCommonSend/NodeName/TokenTime/MinFrameIntervalへ取り込みます(ライブラリは呼ばない)。
		/// </summary>
		internal bool OnSetConfigParamRequestedFromSettingTool(uint nSettingToolAddr, CommonArea oCommon, int nTokenWatchTime, int nMinFrameInterval, string sNodeName,
			bool bCommonFlg, bool bNodeNameFlg, bool bTokenFlg, bool bMinFrameFlg, ref RequestedMessageResultEnum eResult, ref bool bJoin)
		{
			if (SetConfigParamRequestedFromSettingTool == null)
			{
				return false;
			}
			SetConfigParamRequestedFromSettingToolEventArgs e = new SetConfigParamRequestedFromSettingToolEventArgs(nSettingToolAddr, oCommon, nTokenWatchTime, nMinFrameInterval,
				sNodeName, bCommonFlg, bNodeNameFlg, bTokenFlg, bMinFrameFlg);
			InvokeEvent(SetConfigParamRequestedFromSettingTool, e);
			if (e.Result == RequestedMessageResultEnum.Enable)
			{
				TakeNetParam(oCommon, sNodeName, bCommonFlg, bNodeNameFlg);
				if (bTokenFlg)
				{
					// The cast keeps only the low byte: a token watch time of 300 is stored as 44,
					// and 256 as 0.
					m_nTokenTime = (byte)nTokenWatchTime;
				}
				if (bMinFrameFlg)
				{
					// The same low-byte cast as the token time applies to the minimum frame
					// interval.
					m_nMinFrameInterval = (byte)nMinFrameInterval;
				}
			}
			eResult = e.Result;
			bJoin = e.Join;
			return true;
		}

		/// <summary>
		/// 設定ツールからのノードリセット要求です。ハンドラが無い場合はfalseを返します。
		/// </summary>
		internal bool OnResetNodeRequestedFromSettingTool(uint nSettingToolAddr, ref RequestedMessageResultEnum eResult, ref bool bJoin)
		{
			if (ResetNodeRequestedFromSettingTool == null)
			{
				return false;
			}
			ResetNodeRequestedFromSettingToolEventArgs e = new ResetNodeRequestedFromSettingToolEventArgs(nSettingToolAddr);
			// Only the handler's answer is passed on; the control itself resets nothing here.
			InvokeEvent(ResetNodeRequestedFromSettingTool, e);
			eResult = e.Result;
			bJoin = e.Join;
			return true;
		}
		#endregion

		#region メソッド(コモンメモリ)
		/// <summary>
		/// コモンメモリ領域1からワード単位で読み込みます。
		/// </summary>
		/// <param name="nAddress">先頭アドレス[word]</param>
		/// <param name="nWords">ワード数</param>
		/// <param name="oData">読み込んだデータ(nWords*2バイト)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum ReadCommon1(ushort nAddress, ushort nWords, out FLnetObject oData)
		{
			oData = new FLnetObject();
			// Argument checks come before the link check, so a bad range reports InvalidParameter
			// even while linked out. A zero word count is rejected before Com1Area is consulted.
			if (nWords == 0 || !Library.IsValid.Com1Area(nAddress, nWords))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			// Two bytes per word: reading 4 words allocates an 8-byte buffer for the library to
			// fill.
			byte[] byData = new byte[nWords * 2];
			MethodReturnEnum nReturn = Global.m_FLnetDll.ReadCommon1(nAddress, nWords, ref byData);
			if (Library.IsMethodReturnNormal(nReturn))
			{
				// On a non-normal return, oData stays the empty FLnetObject created above, so
				// callers never receive null.
				oData = byData;
			}
			return nReturn;
		}

		/// <summary>
		/// コモンメモリ領域1のビットを読み込みます。
		/// </summary>
		/// <param name="nAddress">アドレス[word]</param>
		/// <param name="nBit">ビット番号(0～15)</param>
		/// <param name="bValue">ビットの値</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum ReadCommon1Bit(ushort nAddress, byte nBit, out bool bValue)
		{
			bValue = false;
			if (!Library.IsValid.Bit(nBit))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			FLnetObject oWord;
			// A single word is read through ReadCommon1 and the bit is taken out locally, so the
			// same area and link checks apply here.
			MethodReturnEnum nReturn = ReadCommon1(nAddress, 1, out oWord);
			if (Library.IsMethodReturnNormal(nReturn))
			{
				// The FLnetObject is viewed as ushort[], and element 0 is the single word just
				// read.
				bValue = Library.GetBit(((ushort[])oWord)[0], nBit);
			}
			return nReturn;
		}

		/// <summary>
		/// コモンメモリ領域1の自ノード送信領域へ書き込みます。
		/// </summary>
		/// <param name="nAddress">先頭アドレス[word]</param>
		/// <param name="oData">書き込むデータ(奇数バイトは0で埋めてワード単位にします)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum WriteCommon1(ushort nAddress, FLnetObject oData)
		{
			if (oData == null)
			{
				return MethodReturnEnum.InvalidParameter;
			}
			// Byte counts round up to whole words: 5 bytes give 3 words, so MidByte is asked for 6
			// bytes.
			int nWords = (oData.Bytes + 1) / 2;
			// The whole write must fall inside the node's own area 1 send window. With Address1
			// 100 and Size1 10, 3 words at 107 pass (110 ≤ 110) but 3 words at 108 fail (111 >
			// 110). The sum is computed in int, so it cannot wrap.
			if (nWords == 0 || nAddress < CommonSend.Address1 || nAddress + nWords > CommonSend.Address1 + CommonSend.Size1)
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			return Global.m_FLnetDll.WriteCommon1(nAddress, nWords, oData.MidByte(0, nWords * 2));
		}

		/// <summary>
		/// コモンメモリ領域1の自ノード送信領域のビットを書き込みます。
		/// </summary>
		/// <param name="nAddress">アドレス[word]</param>
		/// <param name="nBit">ビット番号(0～15)</param>
		/// <param name="bValue">ビットの値</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum WriteCommon1Bit(ushort nAddress, byte nBit, bool bValue)
		{
			if (!Library.IsValid.Bit(nBit))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			FLnetObject oWord;
			// Read-modify-write. ReadCommon1 only needs the address inside area 1, but
			// WriteCommon1 then requires it inside the own send window. A bit outside that window
			// can therefore be read, but writing it returns InvalidParameter.
			MethodReturnEnum nReturn = ReadCommon1(nAddress, 1, out oWord);
			if (!Library.IsMethodReturnNormal(nReturn))
			{
				return nReturn;
			}
			// The word returned by SetBit is written back whole, so the other 15 bits are
			// rewritten with the values just read.
			return WriteCommon1(nAddress, Library.SetBit(((ushort[])oWord)[0], nBit, bValue));
		}

		/// <summary>
		/// コモンメモリ領域2からワード単位で読み込みます。
		/// </summary>
		/// <param name="nAddress">先頭アドレス[word]</param>
		/// <param name="nWords">ワード数</param>
		/// <param name="oData">読み込んだデータ(nWords*2バイト)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum ReadCommon2(ushort nAddress, ushort nWords, out FLnetObject oData)
		{
			oData = new FLnetObject();
			// The checks run in the same order as in ReadCommon1, against the area 2 limits.
			if (nWords == 0 || !Library.IsValid.Com2Area(nAddress, nWords))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			byte[] byData = new byte[nWords * 2];
			MethodReturnEnum nReturn = Global.m_FLnetDll.ReadCommon2(nAddress, nWords, ref byData);
			if (Library.IsMethodReturnNormal(nReturn))
			{
				oData = byData;
			}
			return nReturn;
		}

		/// <summary>
		/// コモンメモリ領域2の自ノード送信領域へ書き込みます。
		/// </summary>
		/// <param name="nAddress">先頭アドレス[word]</param>
		/// <param name="oData">書き込むデータ(ushort[]として扱います)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum WriteCommon2(ushort nAddress, FLnetObject oData)
		{
			// The word count is the length of the data viewed as ushort[], so no byte rounding
			// happens here.
			int nWords = ((ushort[])oData).Length;
			// Same window rule as WriteCommon1, against Address2 and Size2. With Address2 0 and
			// Size2 8192, any run ending at or before word 8192 passes.
			if (nWords == 0 || nAddress < CommonSend.Address2 || nAddress + nWords > CommonSend.Address2 + CommonSend.Size2)
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			return Global.m_FLnetDll.WriteCommon2(nAddress, nWords, oData);
		}

		/// <summary>
		/// ノードのコモンメモリ送信領域を取得します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="oArea">送信領域</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum GetCommonArea(byte nNodeNo, out CommonArea oArea)
		{
			oArea = new CommonArea();
			if (!Library.IsValid.NodeNo(nNodeNo, false))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			// A false result from the wrapper is reported as TargetNodeLinkOut, meaning the node's
			// area could not be obtained.
			if (!Global.m_FLnetDll.GetCommonArea(nNodeNo, oArea))
			{
				return MethodReturnEnum.TargetNodeLinkOut;
			}
			return MethodReturnEnum.Normal;
		}
		#endregion

		#region メソッド(ノード/ネットワーク/ログ)
		/// <summary>
		/// ノードのステータスを取得します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="oState">ノードのステータス</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum GetNodeState(byte nNodeNo, out NodeState oState)
		{
			// A default object is assigned first, so the out value is not null on the early
			// returns.
			oState = new NodeState();
			if (!Library.IsValid.NodeNo(nNodeNo, false))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			return ToMethodReturn(Global.m_FLnetDll.GetNodeState(nNodeNo, out oState));
		}

		/// <summary>
		/// ネットワークのステータスと各ノード(1～254)の参加状態を取得します。
		/// </summary>
		/// <param name="oState">ネットワークのステータス</param>
		/// <param name="naNodes">参加状態(要素[i]がノード番号i+1)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum GetNetworkState(out NetworkState oState, out NodeLinkStateEnum[] naNodes)
		{
			oState = new NetworkState();
			// The array is allocated here with Const.MaxV.NodeNo entries and passed by ref, so
			// even on the early return the caller gets a full-length array of default states.
			naNodes = new NodeLinkStateEnum[Const.MaxV.NodeNo];
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			return ToMethodReturn(Global.m_FLnetDll.GetNetworkState(ref oState, ref naNodes));
		}

		/// <summary>
		/// 自ノードのログを取得します。
		/// </summary>
		public MethodReturnEnum GetMyNodeLog(out LogData oLog)
		{
			// There is no link check here. The log, log-clear and measurement calls go straight to
			// the wrapper in any link state, and the wrapper's code is translated.
			return ToMethodReturn(Global.m_FLnetDll.GetMyNodeLog(out oLog));
		}

		/// <summary>
		/// 自ノードのログ(V3)を取得します。
		/// </summary>
		public MethodReturnEnum GetMyNodeLogV3(out LogDataV3 oLog)
		{
			return ToMethodReturn(Global.m_FLnetDll.GetMyNodeLogV3(out oLog));
		}

		/// <summary>
		/// 自ノードのログをクリアします。
		/// </summary>
		public MethodReturnEnum ClearMyNodeLog()
		{
			return ToMethodReturn(Global.m_FLnetDll.ClearMyNodeLog());
		}
		#endregion

		#region メソッド(自ノードのブロック)
		/// <summary>
		/// 自ノードのバイトブロックを読み込みます。
		/// </summary>
		/// <param name="nAddress">先頭番地</param>
		/// <param name="nSize">バイト数</param>
		/// <param name="oData">読み込んだデータ</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum ReadByteBlock(uint nAddress, uint nSize, out FLnetObject oData)
		{
			oData = new FLnetObject();
			// There is no link check here. The byte block is a local array, so it can be read and
			// written while linked out, and remote requests use this same method.
			if (!Library.IsValid.ByteBlockArea(nAddress, nSize))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			byte[] byData = new byte[nSize];
			// Locking on the array serializes this copy with WriteByteBlock, which is also reached
			// from library threads through NotifyReqWriteByteBlock.
			lock (m_byByteBlock)
			{
				Array.Copy(m_byByteBlock, nAddress, byData, 0, nSize);
			}
			oData = byData;
			return MethodReturnEnum.Normal;
		}

		/// <summary>
		/// 自ノードのバイトブロックへ書き込みます。
		/// </summary>
		/// <param name="nAddress">先頭番地</param>
		/// <param name="oData">書き込むデータ</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum WriteByteBlock(uint nAddress, FLnetObject oData)
		{
			// The size that is checked is the array's length after conversion, so the data decides
			// how many bytes are written.
			byte[] byData = (byte[])oData;
			if (!Library.IsValid.ByteBlockArea(nAddress, (uint)byData.Length))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			lock (m_byByteBlock)
			{
				Array.Copy(byData, 0, m_byByteBlock, nAddress, byData.Length);
			}
			return MethodReturnEnum.Normal;
		}

		/// <summary>
		/// 自ノードのワードブロックを読み込みます。
		/// </summary>
		/// <param name="nAddress">先頭番地</param>
		/// <param name="nWords">ワード数</param>
		/// <param name="oData">読み込んだデータ(ushort[])</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum ReadWordBlock(uint nAddress, uint nWords, out FLnetObject oData)
		{
			oData = new FLnetObject();
			// Same range check pattern as the byte block, with word counts. nAddress is a word
			// index into m_naWordBlock.
			if (!Library.IsValid.WordBlockArea(nAddress, nWords))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			ushort[] naData = new ushort[nWords];
			lock (m_naWordBlock)
			{
				Array.Copy(m_naWordBlock, nAddress, naData, 0, nWords);
			}
			oData = naData;
			return MethodReturnEnum.Normal;
		}

		/// <summary>
		/// 自ノードのワードブロックへ書き込みます。
		/// </summary>
		/// <param name="nAddress">先頭番地</param>
		/// <param name="oData">書き込むデータ(ushort[]として扱います)</param>
		/// <returns>メソッドの戻り値</returns>
		public MethodReturnEnum WriteWordBlock(uint nAddress, FLnetObject oData)
		{
			ushort[] naData = (ushort[])oData;
			if (!Library.IsValid.WordBlockArea(nAddress, (uint)naData.Length))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			lock (m_naWordBlock)
			{
				Array.Copy(naData, 0, m_naWordBlock, nAddress, naData.Length);
			}
			return MethodReturnEnum.Normal;
		}
		#endregion

		#region メソッド(メッセージ)
		/// <summary>
		/// 要求先のノード番号(1～254, 255=マルチキャスト)と引数が無効ならInvalidParameter、
		/// 自ノードがリンク離脱中ならMyNodeLinkOut、要求を送信できればnullを返します。
		/// </summary>
		private MethodReturnEnum? CheckRequest(byte nNodeNo, bool bValid)
		{
			// Returning null lets each caller chain the library call with ??. An out-of-range node
			// number or a failed argument test gives InvalidParameter, a valid request while
			// linked out gives MyNodeLinkOut, and only otherwise is the wrapper called.
			if (!bValid || !(Library.IsValid.NodeNo(nNodeNo, false) || Library.IsMultiNodeNo(nNodeNo)))
			{
				return MethodReturnEnum.InvalidParameter;
			}
			return CheckLinkIn();
		}

		/// <summary>
		/// バイトブロックリード要求を送信します。応答はBlockReadRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqReadByteBlock(byte nNodeNo, uint nAddress, uint nSize)
		{
			// The right operand of ?? is evaluated only when CheckRequest returns null, so the
			// wrapper is never called for rejected arguments or while linked out.
			return CheckRequest(nNodeNo, Library.IsValid.ByteBlockArea(nAddress, nSize)) ?? ToMethodReturn(Global.m_FLnetDll.ReqReadByteBlock(nNodeNo, nAddress, nSize));
		}

		/// <summary>
		/// バイトブロックライト要求を送信します。応答はBlockWriteRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqWriteByteBlock(byte nNodeNo, uint nAddress, FLnetObject oData)
		{
			// The null test short-circuits before oData.Bytes is read, so a null payload yields
			// InvalidParameter instead of an exception.
			return CheckRequest(nNodeNo, oData != null && Library.IsValid.ByteBlockArea(nAddress, (uint)oData.Bytes)) ?? ToMethodReturn(Global.m_FLnetDll.ReqWriteByteBlock(nNodeNo, nAddress, oData));
		}

		/// <summary>
		/// ワードブロックリード要求を送信します。応答はBlockReadRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqReadWordBlock(byte nNodeNo, uint nAddress, uint nWords)
		{
			return CheckRequest(nNodeNo, Library.IsValid.WordBlockArea(nAddress, nWords)) ?? ToMethodReturn(Global.m_FLnetDll.ReqReadWordBlock(nNodeNo, nAddress, nWords));
		}

		/// <summary>
		/// ワードブロックライト要求を送信します。応答はBlockWriteRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqWriteWordBlock(byte nNodeNo, uint nAddress, FLnetObject oData)
		{
			// The payload is viewed as ushort[], and its length in words is what WordBlockArea
			// checks.
			return CheckRequest(nNodeNo, Library.IsValid.WordBlockArea(nAddress, (uint)((ushort[])oData).Length)) ?? ToMethodReturn(Global.m_FLnetDll.ReqWriteWordBlock(nNodeNo, nAddress, oData));
		}

		/// <summary>
		/// ネットワークパラメータリード要求を送信します。応答はNetParamReadRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqReadNetParam(byte nNodeNo)
		{
			return CheckRequest(nNodeNo, true) ?? ToMethodReturn(Global.m_FLnetDll.ReqReadNetParam(nNodeNo));
		}

		/// <summary>
		/// ネットワークパラメータライト要求を送信します。応答はNetParamWriteRepliedで通知します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="nWriteItem">書き込む項目</param>
		/// <param name="oCommon">コモンメモリ送信領域</param>
		/// <param name="sNodeName">ノード名[MAX10byte]</param>
		public MethodReturnEnum ReqWriteNetParam(byte nNodeNo, WriteNetParamEnum nWriteItem, CommonArea oCommon, string sNodeName)
		{
			// PadRight to Const.Val.NodeNameSize runs only after the whole check has passed,
			// because it sits on the right of ??. TakeNetParam strips the same pad character when
			// a name is received.
			return CheckRequest(nNodeNo, Enum.IsDefined(typeof(WriteNetParamEnum), nWriteItem) && oCommon != null && IsValidNodeName(sNodeName)) ?? ToMethodReturn(Global.m_FLnetDll.ReqWriteNetParam(nNodeNo, nWriteItem, oCommon, sNodeName.PadRight(Const.Val.NodeNameSize, Const.Val.NodeNamePad)));
		}

		/// <summary>
		/// 運転/停止指令要求を送信します。応答はRunStopRepliedで通知します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="bRunCommand">True=運転(RUN), False=停止(STOP)</param>
		public MethodReturnEnum ReqRunStop(byte nNodeNo, bool bRunCommand)
		{
			return CheckRequest(nNodeNo, true) ?? ToMethodReturn(Global.m_FLnetDll.ReqRunStop(nNodeNo, bRunCommand));
		}

		/// <summary>
		/// プロファイルリード要求を送信します。応答はProfileReadRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqProfileRead(byte nNodeNo)
		{
			return CheckRequest(nNodeNo, true) ?? ToMethodReturn(Global.m_FLnetDll.ReqProfileRead(nNodeNo));
		}

		/// <summary>
		/// ログデータリード要求を送信します。応答はLogReadRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqLogRead(byte nNodeNo)
		{
			return CheckRequest(nNodeNo, true) ?? ToMethodReturn(Global.m_FLnetDll.ReqLogRead(nNodeNo));
		}

		/// <summary>
		/// ログデータクリア要求を送信します。応答はLogClearRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqLogClear(byte nNodeNo)
		{
			return CheckRequest(nNodeNo, true) ?? ToMethodReturn(Global.m_FLnetDll.ReqLogClear(nNodeNo));
		}

		/// <summary>
		/// メッセージ折返し要求を送信します。応答はMessageEchoRepliedで通知します。
		/// </summary>
		public MethodReturnEnum ReqEchoMessage(byte nNodeNo, FLnetObject oData)
		{
			MethodReturnEnum? nReturn = CheckRequest(nNodeNo, oData != null);
			if (nReturn != null)
			{
				return nReturn.Value;
			}
			// Only the latest payload is kept. OnTimer compares the next echo reply with it, so
			// after two quick requests both replies are compared with the second payload.
			m_oEchoData = oData;
			return ToMethodReturn(Global.m_FLnetDll.ReqEchoMessage(nNodeNo, oData));
		}

		/// <summary>
		/// ユーザメッセージ(透過形メッセージ)を送信します。完了はSendCompletedで通知します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="nMessageNo">メッセージ番号(0～59999)</param>
		/// <param name="oData">送信データ</param>
		public MethodReturnEnum SendUserMessage(byte nNodeNo, ushort nMessageNo, FLnetObject oData)
		{
			// The message number must pass UserMessageNo, the same test that IsNotifyMessageNo
			// applies.
			return CheckRequest(nNodeNo, oData != null && Library.IsValid.UserMessageNo(nMessageNo)) ?? ToMethodReturn(Global.m_FLnetDll.SendUserMessage(nNodeNo, nMessageNo, oData));
		}

		/// <summary>
		/// ベンダ固有メッセージ要求を送信します(255はマルチキャスト)。応答はVendorMessageRepliedで通知します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254, 255)</param>
		/// <param name="oVendorName">ベンダ名[10byte]</param>
		/// <param name="oSubCode">サブコード[6byte]</param>
		/// <param name="oData">送信データ</param>
		public MethodReturnEnum ReqVendorMessage(byte nNodeNo, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData)
		{
			return CheckRequest(nNodeNo, oVendorName != null && oSubCode != null && oData != null) ?? ToMethodReturn(Global.m_FLnetDll.ReqVendorMessage(nNodeNo, oVendorName, oSubCode, oData));
		}

		/// <summary>
		/// ベンダ固有メッセージ応答を送信します。VendorMessageSupportがFalseの場合は送信しません。
		/// </summary>
		public MethodReturnEnum RepVendorMessage(byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData)
		{
			// Support is checked before anything else, so with VendorMessageSupport false the
			// result is VendorMessageNotSupport even for invalid arguments or while linked out.
			if (!VendorMessageSupport)
			{
				return MethodReturnEnum.VendorMessageNotSupport;
			}
			// Enum.IsDefined rejects integer values cast to ReplyMessageResultEnum that name no
			// member.
			return CheckRequest(nNodeNo, Enum.IsDefined(typeof(ReplyMessageResultEnum), nResult) && oVendorName != null && oSubCode != null && oData != null) ?? ToMethodReturn(Global.m_FLnetDll.RepVendorMessage(nNodeNo, nResult, oVendorName, oSubCode, oData));
		}
		#endregion

		#region メソッド(計測)
		/// <summary>
		/// トークン保持時間の測定データを取得します。
		/// </summary>
		public MethodReturnEnum GetMeasureTokenTime(out LogTokenTime oLog)
		{
			return ToMethodReturn(Global.m_FLnetDll.GetMeasureTokenTime(out oLog));
		}

		/// <summary>
		/// 汎用通信データ送信元ログの測定データを取得します。
		/// </summary>
		public MethodReturnEnum GetMeasureDataLog(out LogIPV3 oLog)
		{
			return ToMethodReturn(Global.m_FLnetDll.GetMeasureDataLog(out oLog));
		}
		#endregion

		#region メソッド(IO)
		/// <summary>
		/// スレーブノードのIO割付を設定します。
		/// </summary>
		/// <param name="oIO">IO割付</param>
		/// <param name="eError">各IO割付の判定結果</param>
		public MethodReturnEnum SetIO(IOInfo[] oIO, out IOErrorEnum[] eError)
		{
			// SetIO and GetIO have no link check. GetIO returns the wrapper's value directly
			// because it is already a MethodReturnEnum, while SetIO's integer code is translated.
			return ToMethodReturn(Global.m_FLnetDll.SetIO(oIO, out eError));
		}

		/// <summary>
		/// スレーブノードのIO割付を取得します。
		/// </summary>
		public MethodReturnEnum GetIO(out IOInfo[] oIO)
		{
			return Global.m_FLnetDll.GetIO(out oIO);
		}

		/// <summary>
		/// 各ノード(1～254)のスレーブとしての参加状態を取得します。
		/// </summary>
		/// <param name="eNodes">参加状態(要素[i]がノード番号i+1)</param>
		public MethodReturnEnum GetLinkInSlaves(out SlaveLinkStateEnum[] eNodes)
		{
			eNodes = new SlaveLinkStateEnum[Const.MaxV.NodeNo];
			return ToMethodReturn(Global.m_FLnetDll.GetLinkInSlaves(ref eNodes));
		}

		/// <summary>
		/// スレーブノードの入力データをビット単位で読み込みます。
		/// </summary>
		public MethodReturnEnum ReadInputBitData(byte nNodeNo, uint nStartAddress, uint nSize, out bool[] bData)
		{
			// Empty arrays are assigned first, so callers get non-null arrays when CheckLinkIn
			// returns MyNodeLinkOut. Otherwise the wrapper's out value replaces them.
			bData = new bool[0];
			// The slave IO methods check only the link state here. Node number, addresses and
			// sizes are passed on without checks, and the wrapper's MethodReturnEnum is returned
			// unchanged.
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadInputBitData(nNodeNo, nStartAddress, nSize, out bData);
		}

		/// <summary>
		/// スレーブノードの入力データをワード単位で読み込みます。
		/// </summary>
		public MethodReturnEnum ReadInputWordData(byte nNodeNo, uint nStartAddress, uint nSize, out ushort[] nData)
		{
			nData = new ushort[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadInputWordData(nNodeNo, nStartAddress, nSize, out nData);
		}

		/// <summary>
		/// スレーブノードの入力データを指定したビット番号毎に読み込みます。
		/// </summary>
		public MethodReturnEnum ReadInputRandomBitData(byte nNodeNo, uint[] nAddress, out bool[] bData)
		{
			bData = new bool[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadInputRandomBitData(nNodeNo, nAddress, out bData);
		}

		/// <summary>
		/// スレーブノードの入力データを指定したアドレス毎に読み込みます。
		/// </summary>
		public MethodReturnEnum ReadInputRandomWordData(byte nNodeNo, uint[] nAddress, out ushort[] nData)
		{
			nData = new ushort[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadInputRandomWordData(nNodeNo, nAddress, out nData);
		}

		/// <summary>
		/// スレーブノードへの出力データをビット単位で読み込みます。
		/// </summary>
		public MethodReturnEnum ReadOutputBitData(byte nNodeNo, uint nStartAddress, uint nSize, out bool[] bData)
		{
			bData = new bool[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadOutputBitData(nNodeNo, nStartAddress, nSize, out bData);
		}

		/// <summary>
		/// スレーブノードへの出力データをワード単位で読み込みます。
		/// </summary>
		public MethodReturnEnum ReadOutputWordData(byte nNodeNo, uint nStartAddress, uint nSize, out ushort[] nData)
		{
			nData = new ushort[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadOutputWordData(nNodeNo, nStartAddress, nSize, out nData);
		}

		/// <summary>
		/// スレーブノードへの出力データを指定したビット番号毎に読み込みます。
		/// </summary>
		public MethodReturnEnum ReadOutputRandomBitData(byte nNodeNo, uint[] nAddress, out bool[] bData)
		{
			bData = new bool[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadOutputRandomBitData(nNodeNo, nAddress, out bData);
		}

		/// <summary>
		/// スレーブノードへの出力データを指定したアドレス毎に読み込みます。
		/// </summary>
		public MethodReturnEnum ReadOutputRandomWordData(byte nNodeNo, uint[] nAddress, out ushort[] nData)
		{
			nData = new ushort[0];
			return CheckLinkIn() ?? Global.m_FLnetDll.ReadOutputRandomWordData(nNodeNo, nAddress, out nData);
		}

		/// <summary>
		/// スレーブノードへの出力データをビット単位で書き込みます。
		/// </summary>
		public MethodReturnEnum WriteOutputBitData(byte nNodeNo, uint nStartAddress, bool[] bData)
		{
			// The write methods follow the same pattern: only the link state is checked before the
			// arrays are handed to the wrapper.
			return CheckLinkIn() ?? Global.m_FLnetDll.WriteOutputBitData(nNodeNo, nStartAddress, bData);
		}

		/// <summary>
		/// スレーブノードへの出力データをワード単位で書き込みます。
		/// </summary>
		public MethodReturnEnum WriteOutputWordData(byte nNodeNo, uint nStartAddress, ushort[] nData)
		{
			return CheckLinkIn() ?? Global.m_FLnetDll.WriteOutputWordData(nNodeNo, nStartAddress, nData);
		}

		/// <summary>
		/// スレーブノードへの出力データを指定したビット番号毎に書き込みます。
		/// </summary>
		public MethodReturnEnum WriteOutputRandomBitData(byte nNodeNo, uint[] nAddress, bool[] bData)
		{
			return CheckLinkIn() ?? Global.m_FLnetDll.WriteOutputRandomBitData(nNodeNo, nAddress, bData);
		}

		/// <summary>
		/// スレーブノードへの出力データを指定したアドレス毎に書き込みます。
		/// </summary>
		public MethodReturnEnum WriteOutputRandomWordData(byte nNodeNo, uint[] nAddress, ushort[] nData)
		{
			return CheckLinkIn() ?? Global.m_FLnetDll.WriteOutputRandomWordData(nNodeNo, nAddress, nData);
		}

		/// <summary>
		/// スレーブノードの入力ステータスを取得します。
		/// </summary>
		public MethodReturnEnum GetInputStatus(byte nNodeNo, out SlaveInputStatus oStatus)
		{
			oStatus = new SlaveInputStatus();
			return CheckLinkIn() ?? Global.m_FLnetDll.GetInputStatus(nNodeNo, out oStatus);
		}

		/// <summary>
		/// スレーブノードへの出力ステータスを取得します。
		/// </summary>
		public MethodReturnEnum GetOutputStatus(byte nNodeNo, out SlaveOutputStatus oStatus)
		{
			oStatus = new SlaveOutputStatus();
			return CheckLinkIn() ?? Global.m_FLnetDll.GetOutputStatus(nNodeNo, out oStatus);
		}

		/// <summary>
		/// スレーブノードへの出力ステータスを設定します。
		/// </summary>
		/// <param name="nNodeNo">ノード番号(1～254)</param>
		/// <param name="oStatus">出力ステータス</param>
		/// <param name="bPointFlg">True=全項目を設定, False=RemoteControlと状態のみ設定</param>
		public MethodReturnEnum SetOutputStatus(byte nNodeNo, SlaveOutputStatus oStatus, bool bPointFlg)
		{
			return CheckLinkIn() ?? Global.m_FLnetDll.SetOutputStatus(nNodeNo, oStatus, bPointFlg);
		}

		/// <summary>
		/// 自ノードがリンク離脱中ならMyNodeLinkOut、参加中ならnullを返します。
		/// </summary>
		private MethodReturnEnum? CheckLinkIn()
		{
			if (!Global.m_FLnetDll.IsLinkIn())
			{
				return MethodReturnEnum.MyNodeLinkOut;
			}
			return null;
		}
		#endregion

		#region ライブラリの戻り値(Internal)
		/// <summary>
		/// ライブラリの戻り値(Const.Dll.Return)をメソッドの戻り値に変換します。
		/// </summary>
		internal static MethodReturnEnum ToMethodReturn(int nResult)
		{
			// Several library codes map to one result. InvalidIoSetting maps to InvalidParameter,
			// AlreadyLinkWait to MyNodeLinkIn, and SubjectNodeLinkOut to TargetNodeLinkOut.
			switch (nResult)
			{
				case Const.Dll.Return.Normal:
					return MethodReturnEnum.Normal;
				case Const.Dll.Return.InvalidParameter:
				case Const.Dll.Return.InvalidIoSetting:
					return MethodReturnEnum.InvalidParameter;
				case Const.Dll.Return.NotLinkIn:
					return MethodReturnEnum.MyNodeLinkOut;
				case Const.Dll.Return.AlreadyLinkIn:
				case Const.Dll.Return.AlreadyLinkWait:
					return MethodReturnEnum.MyNodeLinkIn;
				case Const.Dll.Return.DestNodeLinkOut:
				case Const.Dll.Return.SubjectNodeLinkOut:
					return MethodReturnEnum.TargetNodeLinkOut;
				case Const.Dll.Return.SendBusy:
					return MethodReturnEnum.SendBusy;
				case Const.Dll.Return.SettingTool:
					return MethodReturnEnum.SettingTool;
				// Both the library's InnerException code and the enum's own value cast to int map
				// to InnerException, so a value that was already converted once passes through
				// unchanged. Any unlisted code, including Security and System, becomes Unknown.
				case (int)MethodReturnEnum.InnerException:
				case Const.Dll.Return.InnerException:
					return MethodReturnEnum.InnerException;
				default:
					return MethodReturnEnum.Unknown;
			}
		}

		/// <summary>
		/// ライブラリの戻り値(Const.Dll.Return)をエラー番号に変換します。
		/// </summary>
		internal static ErrorNumberEnum ToErrorNumber(int nResult)
		{
			// Maps to ErrorNumberEnum, the type FLnetException carries. Security and System keep
			// their own values here, while InvalidIoSetting, SendBusy and SettingTool fall to
			// Unknown.
			switch (nResult)
			{
				case Const.Dll.Return.Normal:
					return ErrorNumberEnum.Normal;
				case Const.Dll.Return.InvalidParameter:
					return ErrorNumberEnum.Value;
				case Const.Dll.Return.NotLinkIn:
					return ErrorNumberEnum.LinkOut;
				case Const.Dll.Return.AlreadyLinkIn:
				case Const.Dll.Return.AlreadyLinkWait:
					return ErrorNumberEnum.LinkIn;
				case Const.Dll.Return.Security:
					return ErrorNumberEnum.Security;
				case Const.Dll.Return.System:
					return ErrorNumberEnum.System;
				case (int)MethodReturnEnum.InnerException:
				case Const.Dll.Return.InnerException:
					return ErrorNumberEnum.InnerException;
				default:
					return ErrorNumberEnum.Unknown;
			}
		}
		#endregion

		#region ライブラリからの通知(Internal)
		/// <summary>
		/// ノードのリンク参加を通知します。理由0はLinkIn、1～3はLinkErrorです。
		/// 自ノードの参加完了では、タグのデータを現在のコモンメモリからリセットします。
		/// </summary>
		internal void NotifyLinkIn(byte nNodeNo, int nReason)
		{
			switch (nReason)
			{
				// Only the node number this control joined with triggers the tag reset, but every
				// Normal notification raises LinkIn, whichever node it names. Reasons outside the
				// four cases raise nothing.
				case Const.Dll.LinkInReason.Normal:
					if (nNodeNo == m_nLinkNodeNo)
					{
						foreach (Common1Tag oTag in Common1Tags)
						{
							oTag.ResetData();
						}
						foreach (Common2Tag oTag in Common2Tags)
						{
							oTag.ResetData();
						}
						// Set only after every tag has been reset. OnTimer reads this volatile
						// flag on its own thread, so tag comparisons start from freshly reset
						// baselines.
						m_bTagReset = true;
					}
					OnLinkIn(nNodeNo);
					break;
				case Const.Dll.LinkInReason.NodeNoOverlap:
					OnLinkError(LinkErrorNumberEnum.NodeNoOverlap, nNodeNo);
					break;
				case Const.Dll.LinkInReason.CommonOverlap:
					OnLinkError(LinkErrorNumberEnum.CommonAreaOverlap, nNodeNo);
					break;
				case Const.Dll.LinkInReason.TokenModeUnmatch:
					OnLinkError(LinkErrorNumberEnum.TokenModeUnmatch, nNodeNo);
					break;
			}
		}

		/// <summary>
		/// ノードのリンク離脱を通知します。自ノードは理由によってLinkOutまたはLinkErrorになり、
		/// トークンによるスキップではAlwaysLinkの時にリンクへ再参加します。
		/// </summary>
		internal void NotifyLinkOut(byte nNodeNo, int nReason)
		{
			// For other nodes the reason is ignored and LinkOut is raised. The reason cases below
			// apply only to this control's own node number.
			if (nNodeNo != m_nLinkNodeNo)
			{
				OnLinkOut(nNodeNo);
				return;
			}
			switch (nReason)
			{
				case Const.Dll.LinkOutReason.AppCall:
					OnLinkOut(nNodeNo);
					break;
				case Const.Dll.LinkOutReason.TokenSkip:
					if (AlwaysLink)
					{
						// Retry order: LinkOutAndRetryLinkIn is raised first, then LinkInNode is
						// called on the library's thread, and only a non-normal result adds a
						// second LinkError, RetryLinkInFailed. m_bTagReset stays true, but OnTimer
						// also requires IsLinkIn, so polling pauses until the link returns.
						OnLinkError(LinkErrorNumberEnum.LinkOutAndRetryLinkIn, nNodeNo);
						if (!Library.IsNormal(LinkInNode(nNodeNo)))
						{
							OnLinkError(LinkErrorNumberEnum.RetryLinkInFailed, nNodeNo);
						}
					}
					else
					{
						// Without AlwaysLink, a token skip is reported as a LinkError with
						// LinkOut, not as the LinkOut event that an application-requested leave
						// gets.
						OnLinkError(LinkErrorNumberEnum.LinkOut, nNodeNo);
					}
					break;
				case Const.Dll.LinkOutReason.TrialTimeout:
					OnLinkError(LinkErrorNumberEnum.TrialTimeout, nNodeNo);
					break;
				case Const.Dll.LinkOutReason.SecurityError:
					OnLinkError(LinkErrorNumberEnum.DllSecurityError, nNodeNo);
					break;
			}
		}

		/// <summary>
		/// リンク参加タイムアウトを通知します。
		/// </summary>
		internal void NotifyLinkInTimeout(byte nNodeNo)
		{
			OnLinkError(LinkErrorNumberEnum.LinkInTimeout, nNodeNo);
		}

		/// <summary>
		/// ノードのコモンメモリ更新を通知します。更新された領域とCommonChangeの重なる部分でCommonChangedを発生させます。
		/// </summary>
		internal void NotifyCommonRefresh(byte nNodeNo, int nArea)
		{
			// The node's current send area is fetched fresh; if the wrapper cannot supply it, no
			// event is raised.
			CommonArea oArea = new CommonArea();
			if (!Global.m_FLnetDll.GetCommonArea(nNodeNo, oArea))
			{
				return;
			}
			ushort nAddress1 = 0, nSize1 = 0, nAddress2 = 0, nSize2 = 0;
			CommonTypeEnum nType = 0;
			// nArea is a bit mask of CommonTypeEnum flags, and nType collects only the areas that
			// both changed and overlap CommonChange. Example: with Area1 set, node area 1 at 100
			// size 20 and CommonChange area 1 at 110 size 30 give type Area1 with address 110 and
			// size 10, while area 2 is reported as 0 and 0.
			if ((nArea & (int)CommonTypeEnum.Area1) != 0 &&
				GetOverlap(oArea.Address1, oArea.Size1, CommonChange.Address1, CommonChange.Size1, out nAddress1, out nSize1))
			{
				nType |= CommonTypeEnum.Area1;
			}
			if ((nArea & (int)CommonTypeEnum.Area2) != 0 &&
				GetOverlap(oArea.Address2, oArea.Size2, CommonChange.Address2, CommonChange.Size2, out nAddress2, out nSize2))
			{
				nType |= CommonTypeEnum.Area2;
			}
			if (nType != 0)
			{
				OnCommonChanged(nNodeNo, nType, new CommonArea(nAddress1, nSize1, nAddress2, nSize2));
			}
		}

		/// <summary>
		/// 2つの範囲[word]が重なる部分を求めます。
		/// </summary>
		private static bool GetOverlap(ushort nAddressA, ushort nSizeA, ushort nAddressB, ushort nSizeB, out ushort nAddress, out ushort nSize)
		{
			// Ranges are half-open and summed in int, so 8191 plus 8192 cannot wrap. A at 100 size
			// 20 and B at 110 size 30 give start 110, end min(120, 140) = 120, size 10. Adjacent
			// ranges such as 0/10 and 10/5 give size 0 and return false.
			int nStart = Math.Max(nAddressA, nAddressB);
			int nEnd = Math.Min(nAddressA + nSizeA, nAddressB + nSizeB);
			nAddress = (ushort)nStart;
			// For disjoint ranges, end falls below start and Math.Max clamps the size to 0.
			// nAddress is still set to the larger start, but NotifyCommonRefresh uses it only when
			// true is returned.
			nSize = (ushort)Math.Max(nEnd - nStart, 0);
			return nSize > 0;
		}

		/// <summary>
		/// バイトブロックリード要求に自ノードのバイトブロックから答えます。
		/// </summary>
		/// <returns>エラーコード(0:正常)</returns>
		internal byte NotifyReadByteBlock(uint nAddress, uint nSize, ref FLnetObject oData)
		{
			// Every failure of ReadByteBlock, which here can only be a bad range, is reported to
			// the library as Const.Val.BlockAddressError. Reads are served even while
			// LockBlock.ByteBlock is set.
			return Library.IsMethodReturnNormal(ReadByteBlock(nAddress, nSize, out oData)) ? (byte)0 : Const.Val.BlockAddressError;
		}

		/// <summary>
		/// バイトブロックライト要求を自ノードのバイトブロックへ書き込み、BlockChangedを発生させます。
		/// </summary>
		/// <returns>エラーコード(0:正常)</returns>
		internal byte NotifyReqWriteByteBlock(uint nAddress, uint nSize, FLnetObject oData)
		{
			// The lock is checked before the range, so a locked block answers BlockLockError even
			// for an invalid address.
			if (LockBlock.ByteBlock)
			{
				return Const.Val.BlockLockError;
			}
			if (!Library.IsMethodReturnNormal(WriteByteBlock(nAddress, oData)))
			{
				return Const.Val.BlockAddressError;
			}
			// BlockChanged reports the library's nSize, not the length of oData, and is raised
			// only after the copy has finished.
			OnBlockChanged(false, nAddress, nSize);
			return 0;
		}

		/// <summary>
		/// ワードブロックリード要求に自ノードのワードブロックから答えます。
		/// </summary>
		/// <returns>エラーコード(0:正常)</returns>
		internal byte NotifyReadWordBlock(uint nAddress, uint nSize, ref FLnetObject oData)
		{
			// nSize is passed to ReadWordBlock as a word count.
			return Library.IsMethodReturnNormal(ReadWordBlock(nAddress, nSize, out oData)) ? (byte)0 : Const.Val.BlockAddressError;
		}

		/// <summary>
		/// ワードブロックライト要求を自ノードのワードブロックへ書き込み、BlockChangedを発生させます。
		/// </summary>
		/// <returns>エラーコード(0:正常)</returns>
		internal byte NotifyWriteWordBlock(uint nAddress, uint nSize, FLnetObject oData)
		{
			// Same order as for the byte block: lock first, then range, then the event with
			// WordBlock true.
			if (LockBlock.WordBlock)
			{
				return Const.Val.BlockLockError;
			}
			if (!Library.IsMethodReturnNormal(WriteWordBlock(nAddress, oData)))
			{
				return Const.Val.BlockAddressError;
			}
			OnBlockChanged(true, nAddress, nSize);
			return 0;
		}

		/// <summary>
		/// メッセージ折返し応答を受けました。タイマでMessageEchoRepliedを発生させます。
		/// </summary>
		internal void NotifyRecvRepEchoMessage(byte nNodeNo, FLnetObject oData)
		{
			// Delivery is deferred: the reply is stored, and OnTimer raises MessageEchoReplied on
			// its next tick, comparing the data with m_oEchoData.
			m_oReqEcho.SetRequest(nNodeNo, oData);
		}

		/// <summary>
		/// 送信完了/エラーを通知するメッセージ番号(ユーザメッセージ番号)かどうか
		/// </summary>
		internal bool IsNotifyMessageNo(ushort nMessageNo)
		{
			// Delegates to the same UserMessageNo test that SendUserMessage applies to outgoing
			// message numbers.
			return Library.IsValid.UserMessageNo(nMessageNo);
		}

		/// <summary>
		/// デザインモードかどうか
		/// </summary>
		internal bool IsDesignMode()
		{
			// DesignMode depends on Site, which is not yet set while the constructor runs, so the
			// LicenseManager check is what detects the designer there.
			return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		}
		#endregion

		#region イベントログ(Internal)
		internal void PutEventLogError(string strMessage)
		{
			PutEventLog(strMessage, EventLogEntryType.Error);
		}
		internal void PutEventLogWarn(string strMessage)
		{
			PutEventLog(strMessage, EventLogEntryType.Warning);
		}
		internal void PutEventLogException(string strPlace, Exception ex)
		{
			// The place tag is joined to ex.ToString() without a separator, so entries begin with
			// the tag immediately followed by the exception type.
			PutEventLog(strPlace + ex.ToString(), EventLogEntryType.Error);
		}
		/// <summary>
		/// Windowsイベントログへ書き込みます。書き込めない場合も例外は出しません。
		/// </summary>
		private static void PutEventLog(string strMessage, EventLogEntryType nType)
		{
			try
			{
				// Any failure to write is swallowed, so logging from the timer or a handler path
				// never throws.
				EventLog.WriteEntry(Const.Val.EventLogName, strMessage, nType);
			}
			catch
			{
			}
		}
		#endregion

		#region タイマ
		/// <summary>
		/// 20ms毎に変化検出タグを判定し、メッセージ折返し応答を通知します。
		/// </summary>
		private void OnTimer(int uiID, int uMsg, int dwUser, int dwNo1, int dwNo2)
		{
			try
			{
				// Tags are polled only once NotifyLinkIn has reset them and only while linked in.
				// The reads go through ReadCommon1Bit and ReadCommon2 with their usual checks.
				if (m_bTagReset && Global.m_FLnetDll.IsLinkIn())
				{
					CheckCommon1Tags();
					CheckCommon2Tags();
				}
				if (m_oReqEcho.Request)
				{
					// MatchingResult is whether the received data equals the last payload sent by
					// ReqEchoMessage. The request is cleared only after the event has been raised
					// or posted.
					OnMessageEchoReplied(m_oReqEcho.NodeNo, m_oReqEcho.Data.Equals(m_oEchoData), m_oReqEcho.Data);
					m_oReqEcho.ClearRequest();
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged so the timer keeps firing; the rest of that tick's work is
				// skipped.
				PutEventLogException("<FLnetCtrl::OnTimer>", ex);
			}
		}

		private void CheckCommon1Tags()
		{
			for (int i = 0; i < Common1Tags.Count; i++)
			{
				Common1Tag oTag = Common1Tags[i];
				bool bNow;
				// A disabled tag or failed read skips the rest of the loop body, so m_bBeforeBit
				// keeps its old value and an edge across the gap is still seen on the next
				// successful read.
				if (!oTag.Enabled || !Library.IsMethodReturnNormal(ReadCommon1Bit(oTag.Address, oTag.Bit, out bNow)))
				{
					continue;
				}
				// Edge rule: BitOnOff fires on any change, BitOn only on false to true, and any
				// other trigger only on true to false. For example, with BitOn a bit going from
				// true to false starts nothing.
				if (bNow != oTag.m_bBeforeBit &&
					(oTag.Trigger == Tag1TriggerEnum.BitOnOff || bNow == (oTag.Trigger == Tag1TriggerEnum.BitOn)))
				{
					oTag.m_bCompareBit = bNow;
					oTag.StartDelay();
				}
				// The event fires when the delay ends and the bit still equals the value captured
				// at the edge. If the bit bounced back in between, the delay ends without an
				// event.
				if (IsDelayOver(oTag) && bNow == oTag.m_bCompareBit)
				{
					// The index is the tag's position in Common1Tags, cast to ushort for the event
					// arguments.
					OnCommon1Tag((ushort)i, bNow);
				}
				oTag.m_bBeforeBit = bNow;
			}
		}

		private void CheckCommon2Tags()
		{
			for (int i = 0; i < Common2Tags.Count; i++)
			{
				Common2Tag oTag = Common2Tags[i];
				FLnetObject oWord;
				if (!oTag.Enabled || !Library.IsMethodReturnNormal(ReadCommon2(oTag.Address, 1, out oWord)))
				{
					continue;
				}
				ushort nNow = ((ushort[])oWord)[0];
				ushort nBefore = oTag.m_nBeforeWord;
				bool bTrigger;
				switch (oTag.Trigger)
				{
					case Tag2TriggerEnum.WordOver:
						// WordOver fires only when the value crosses the threshold upward. With
						// threshold 100, a previous value of 100 and a current value of 101 fire;
						// 101 followed by 150 does not, since the previous value was already
						// above.
						bTrigger = nBefore <= oTag.Threshold && nNow > oTag.Threshold;
						break;
					case Tag2TriggerEnum.WordLower:
						// WordLower mirrors it. With threshold 100, a previous value of 100 and a
						// current value of 99 fire; 99 followed by 50 does not.
						bTrigger = nBefore >= oTag.Threshold && nNow < oTag.Threshold;
						break;
					default:
						bTrigger = nNow != nBefore;
						// Any other trigger fires on every change of the word, in either
						// direction.
						break;
				}
				if (bTrigger)
				{
					oTag.m_nCompareWord = nNow;
					oTag.StartDelay();
				}
				// As with area 1 tags, the event requires the word to still equal the value
				// captured at the trigger when the delay runs out.
				if (IsDelayOver(oTag) && nNow == oTag.m_nCompareWord)
				{
					OnCommon2Tag((ushort)i, nNow);
				}
				oTag.m_nBeforeWord = nNow;
			}
		}

		/// <summary>
		/// 遅延時間を1回分進め、遅延時間が終わったらtrueを返します。
		/// </summary>
		private static bool IsDelayOver(CommonTag oTag)
		{
			// Called once per tick for each enabled, readable tag. Without an active delay it
			// returns false and changes nothing.
			if (!oTag.IsDelay())
			{
				return false;
			}
			// Counting down from m_nRestTime N, the call that finds 0 ends the delay, so the event
			// comes on the (N+1)th call, the trigger tick included. With N = 2: the first call
			// leaves 1, the second leaves 0, and the third returns true. With N = 0, the event
			// fires on the trigger tick itself.
			if (oTag.m_nRestTime > 0)
			{
				oTag.m_nRestTime--;
				return false;
			}
			oTag.StopDelay();
			return true;
		}
		#endregion
	}
}
