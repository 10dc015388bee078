/*
 * Groups the control's fixed values into nested structs of constants, so there is no state here
 * and no call order to keep. Category and Description strings feed the designer attributes on the
 * FLnetCtrl properties. DefV values seed the backing fields and are what the ShouldSerialize
 * methods treat as the default. MinV and MaxV hold the lower and upper bounds that the description
 * and message texts state. Dll codes are compared against native library results, and the
 * Exception strings and numbers identify a failing parameter and its message. TCD, MessageBox and
 * Val hold the remaining codes, texts and sizes.
 */
namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// コンストクラス
	/// </summary>
	internal struct Const
	{
		/// <summary>
		/// カテゴリ定数
		/// </summary>
		public struct Category
		{
			/// <summary>動作/状態カテゴリ</summary>
			public const string	Action	= "[FL-net]動作/状態";
			/// <summary>コモンメモリカテゴリ</summary>
			public const string	Common	= "[FL-net]コモンメモリ";
			/// <summary>参加パラメータカテゴリ</summary>
			public const string	LinkIn	= "[FL-net]参加パラメータ";
			/// <summary>タグカテゴリ</summary>
			public const string	Tag		= "[FL-net]タグ";
			/// <summary>リンクカテゴリ</summary>
			public const string	Link	= "[FL-net]リンク";
			/// <summary>データカテゴリ</summary>
			public const string	Data	= "[FL-net]データ";
			/// <summary>メッセージカテゴリ</summary>
			public const string	Message	= "[FL-net]メッセージ";
			/// <summary>コマンドサーバカテゴリ</summary>
			public const string	Command	= "[FL-net]コマンドサーバ";
			/// <summary>計測カテゴリ</summary>
			public const string	Measure	= "[FL-net]計測";
			/// <summary>I/Oカテゴリ</summary>
			public const string	IO		= "[FL-net]IO";
		}

		/// <summary>
		/// デフォルト値定数
		/// </summary>
		public struct DefV
		{
			/// <summary>自ノードリンク参加状態 [LinkOut]</summary>
			public const LinkStateEnum	LinkState			= LinkStateEnum.LinkOut;
			/// <summary>自ノード番号 [1 or 254]</summary>
			public const byte			NodeNo				= 1;
			/// <summary>トークン監視時間 [1ms=255]</summary>
			public const byte			TokenTime			= 255;
			/// <summary>最小許容フレーム間隔 [100us=0]</summary>
			public const byte			MinFrameInterval	= 0;
			/// <summary>自ノードIPアドレス [空文字]</summary>
			public const string			LocalIP				= "";
			/// <summary>ノード名 [10char]</summary>
			public const string			NodeName			= "FLnet CTRL";
			/// <summary>自動リンク再参加モード [True]</summary>
			public const bool			AlwaysLink			= true;
			/// <summary>運転/停止状態 [True]</summary>
			public const bool			RunMode				= true;
			/// <summary>ベンダ固有メッセージサーバ機能実装モード [False:未実装]</summary>
			public const bool			VendorMsgSupport	= false;

			/// <summary>コモンメモリ領域1先頭アドレス [0]</summary>
			public const ushort Com1Address		= 0;
			/// <summary>コモンメモリ領域1データサイズ [0]</summary>
			public const ushort Com1Size		= 0;
			/// <summary>コモンメモリ領域2先頭アドレス [0]</summary>
			public const ushort Com2Address		= 0;
			/// <summary>コモンメモリ領域2データサイズ [0]</summary>
			public const ushort Com2Size		= 0;
			/// <summary>領域1変更データサイズ上限値 [512word]</summary>
			public const ushort ChangeCom1Size	= 512;
			/// <summary>領域2変更データサイズ上限値 [8192word]</summary>
			public const ushort ChangeCom2Size	= 8192;

			/// <summary>リンク参加タイムアウト時間 [0ms]</summary>
			public const uint LinkInTimeout	= 0;
			/// <summary>メッセージ送信タイムアウト時間 [0ms]</summary>
			public const uint SendTimeout	= 0;
			/// <summary>メッセージ応答受信タイムアウト時間 [0ms]</summary>
			public const uint RecvTimeout	= 0;
			/// <summary>ロックブロック状態 [False:ロック解除]</summary>
			public const bool LockBlock		= false;

			/// <summary>変化検出タグ使用有無 [True:使用する]</summary>
			public const bool TagEnabled					= true;
			/// <summary>変化検出タグ名称 [空文字]</summary>
			public const string TagName						= "";
			/// <summary>変化検出タグ設定条件（入力） [OFF->ON]</summary>
			public const Tag1TriggerEnum Tag1Trigger		= Tag1TriggerEnum.BitOnOff;
			/// <summary>変化検出タグ設定条件（データ） [変化]</summary>
			public const Tag2TriggerEnum Tag2Trigger		= Tag2TriggerEnum.WordChange;
			/// <summary>変化検出タグ変更アドレス [0]</summary>
			public const ushort TagAddress					= 0;
			/// <summary>変化検出タグしきい値 [0]</summary>
			public const ushort TagThreshold				= 0;
			/// <summary>変化検出タグ遅延時間 [0ms]</summary>
			public const ushort TagDelayTime				= 0;
			/// <summary>変化検出タグ変更ビット [0]</summary>
			public const byte TagBit						= 0;

			/// <summary>トークン保持時間測定状態 [False:測定しない]</summary>
			public const bool MeasureTokenTime		= false;
			/// <summary>汎用通信データ送信元ログ測定状態 [False:測定しない]</summary>
			public const bool MeasureDataLog		= false;

			/// <summary>コマンドサーバ(UDP)用IPアドレス [空文字]</summary>
			public const string CommandServerUdpIP	= "";
			/// <summary>コマンドサーバ(TCP)用IPアドレス [空文字]</summary>
			public const string CommandServerTcpIP	= "";
			/// <summary>コマンドサーバ(UDP)起動状態 [False:起動しない]</summary>
			public const bool CommandServerUdp		= false;
			/// <summary>コマンドサーバ(TCP)起動状態 [False:起動しない]</summary>
			public const bool CommandServerTcp		= false;
		}

		/// <summary>
		/// イベント/プロパティの説明文章定数
		/// </summary>
		public struct Description
		{
			/// <summary>
			/// イベントの説明文章
			/// </summary>
			public struct Event
			{
				/// <summary>リンク参加イベント</summary>
				public const string LinkIn								= "ノードがリンクに参加した場合に発生します。";
				/// <summary>リンク離脱イベント</summary>
				public const string LinkOut								= "ノードがリンクから離脱した場合に発生します。";
				/// <summary>リンクエラーイベント</summary>
				public const string LinkError							= "リンクエラーを検知した場合に発生します。";
				/// <summary>コモンメモリ変化検出イベント</summary>
				public const string CommonChanged						= "コモンメモリ領域の値が変化した場合に発生します。";
				/// <summary>領域1変化検出タグ検出イベント</summary>
				public const string Common1Tag							= "コモンメモリ領域1変化検出タグの条件を満たした場合に発生します。";
				/// <summary>領域2変化検出タグ検出イベント</summary>
				public const string Common2Tag							= "コモンメモリ領域2変化検出タグの条件を満たした場合に発生します。";
				/// <summary>ブロック変化検出イベント</summary>
				public const string BlockChanged						= "自ノードのブロックデータの値が変化した場合に発生します。";
				/// <summary>ログクリアイベント</summary>
				public const string LogCleared							= "自ノードのログデータがクリアされた場合に発生します。";
				/// <summary>メッセージ送信完了イベント</summary>
				public const string SendCompleted						= "メッセージ送信が完了した場合に発生します。";
				/// <summary>メッセージエラーイベント</summary>
				public const string MessageError						= "メッセージ関連のエラーを検知した場合に発生します。";
				/// <summary>ブロックリード応答イベント</summary>
				public const string BlockReadReplied					= "ブロックリード応答を受けた場合に発生します。";
				/// <summary>ブロックライト応答イベント</summary>
				public const string BlockWriteReplied					= "ブロックライト応答を受けた場合に発生します。";
				/// <summary>ネットワークパラメータリード応答イベント</summary>
				public const string NetParamReadReplied					= "ネットワークパラメータリード応答を受けた場合に発生します。";
				/// <summary>ネットワークパラメータライト応答イベント</summary>
				public const string NetParamWriteReplied				= "ネットワークパラメータライト応答を受けた場合に発生します。";
				/// <summary>運転/停止指令応答イベント</summary>
				public const string RunStopReplied						= "運転/停止指令応答を受けた場合に発生します。";
				/// <summary>プロファイルリード応答イベント</summary>
				public const string ProfileReadReplied					= "プロファイルリード応答を受けた場合に発生します。";
				/// <summary>ログデータリード応答イベント</summary>
				public const string LogReadReplied						= "ログデータリード応答を受けた場合に発生します。";
				/// <summary>ログデータクリア応答イベント</summary>
				public const string LogClearReplied						= "ログデータクリア応答を受けた場合に発生します。";
				/// <summary>メッセージ折返し応答イベント</summary>
				public const string MessageEchoReplied					= "メッセージ折返し応答を受けた場合に発生します。";
				/// <summary>ユーザメッセージ受信イベント</summary>
				public const string UserMessageReceived					= "透過形メッセージを受けた場合に発生します。";
				/// <summary>ベンダ固有メッセージ要求イベント</summary>
				public const string VendorMessageRequested				= "ベンダ固有メッセージ要求を受けた場合に発生します。";
				/// <summary>ベンダ固有メッセージ応答イベント</summary>
				public const string VendorMessageReplied				= "ベンダ固有メッセージ応答を受けた場合に発生します。";
				/// <summary>スレーブノードリンク参加イベント</summary>
				public const string LinkInSlave							= "スレーブノードがリンクに参加した場合に発生します。";
				/// <summary>スレーブノードリンク離脱イベント</summary>
				public const string LinkOutSlave						= "スレーブノードがリンクから離脱した場合に発生します。";
				/// <summary>スレーブノード入力データ変化検出イベント</summary>
				public const string InputDataChanged					= "入力データ領域の値が変化した場合に発生します。";
				/// <summary>スレーブノード入力ステータス変化検出イベント</summary>
				public const string InputStatusChanged					= "入力ステータス領域の値が変化した場合に発生します。";

				/// <summary>ネットワークパラメータライト要求受信イベント</summary>
				public const string NetParamWriteRequested				= "ネットワークパラメータライト要求を受けた場合に発生します。";
				/// <summary>運転/停止指令要求受信イベント</summary>
				public const string RunStopRequested					= "運転/停止指令要求を受けた場合に発生します。";

				/// <summary>トークン保持時間測定状態変化検出イベント</summary>
				public const string MeasureTokenTimeChanged				= "トークン保持時間測定状態の値が変化した場合に発生します。";
				/// <summary>汎用通信データ送信元ログ測定状態変化検出イベント</summary>
				public const string MeasureDataLogChanged				= "汎用通信データ送信元ログ測定状態の値が変化した場合に発生します。";

				/// <summary>設定ツール:ネットワークパラメータライト要求受信イベント</summary>
				public const string NetParamWriteRequestedFromSettingTool	= "設定ツールからのネットワークパラメータライト要求を受けた場合に発生します。";
				/// <summary>設定ツール:運転/停止指令要求受信イベント</summary>
				public const string RunStopRequestedFromSettingTool			= "設定ツールからの運転/停止指令要求を受けた場合に発生します。";
				/// <summary>設定ツール:IO割付設定要求受信イベント</summary>
				public const string SetIORequestedFromSettingTool			= "設定ツールからのIO割付設定要求を受けた場合に発生します。";
				/// <summary>設定ツール:コンフィギュレーション用パラメータ設定要求受信イベント</summary>
				public const string SetConfigParamRequestedFromSettingTool	= "設定ツールからのコンフィギュレーション用パラメータ設定要求を受けた場合に発生します。";
				/// <summary>設定ツール:ノードリセット要求受信イベント</summary>
				public const string ResetNodeRequestedFromSettingTool		= "設定ツールからのノードリセット要求を受けた場合に発生します。";
			}

			/// <summary>
			/// プロパティの説明文章
			/// </summary>
			public struct Property
			{
				/// <summary>自ノードリンク参加状態プロパティ</summary>
				public const string LinkState				= "自ノードリンク参加状態です。デザインモードでは設定できません。";
				/// <summary>自ノード番号プロパティ</summary>
				public const string NodeNo					= "自ノード番号です[1～254, 0=モニタモード]。";
				/// <summary>トークン監視時間状態プロパティ</summary>
				public const string TokenTime				= "トークン監視時間です[ms単位, 1～255]。";
				/// <summary>最小許容フレーム間隔プロパティ</summary>
				public const string MinFrameInterval		= "最小許容フレーム間隔です[100us単位, 0～50]。";
				/// <summary>自ノードIPアドレスプロパティ</summary>
				public const string LocalIP					= "自ノードIPアドレスです。";
				/// <summary>コモンメモリ送信領域プロパティ</summary>
				public const string CommonSend				= "コモンメモリ送信領域です。";
				/// <summary>コモンメモリ変化検出領域プロパティ</summary>
				public const string CommonChange			= "コモンメモリ変化検出領域です。";
				/// <summary>ノード名プロパティ</summary>
				public const string NodeName				= "自ノード名(設備名)です[MAX10byte]。";
				/// <summary>運転/停止状態プロパティ</summary>
				public const string RunMode					= "自ノードの運転/停止状態です[True=運転(RUN), False=停止(STOP)]。";
				/// <summary>自動リンク再参加モードプロパティ</summary>
				public const string AlwaysLink				= "自動リンク再参加モードです[True=自動再参加します, False=自動再参加しません]。";
				/// <summary>ベンダ固有メッセージサーバ機能実装モードプロパティ</summary>
				public const string VendorMsgSupport		= "ベンダ固有メッセージサーバ機能実装モードです[True=実装, False=非実装]。";
				/// <summary>領域1変化検出タグプロパティ</summary>
				public const string Common1Tags				= "コモンメモリ領域1の変化検出タグです。";
				/// <summary>領域2変化検出タグプロパティ</summary>
				public const string Common2Tags				= "コモンメモリ領域2の変化検出タグです。";
				/// <summary>タイムアウト時間プロパティ</summary>
				public const string Timeout					= "タイムアウト時間です[ms単位, 0～600,000(0=無限)]。";
				/// <summary>ロックモードプロパティ</summary>
				public const string LockBlock				= "ブロックライト要求のロックモードです[True=ロック, False=ロック解除]。";

				/// <summary>領域1先頭アドレスプロパティ</summary>
				public const string Com1Address			= "コモンメモリ領域1の先頭アドレスです[word単位, 0～511]。";
				/// <summary>領域1用データサイズプロパティ</summary>
				public const string Com1Size				= "コモンメモリ領域1のデータサイズです[word単位, 0～512]。";
				/// <summary>領域2先頭アドレスプロパティ</summary>
				public const string Com2Address				= "コモンメモリ領域2の先頭アドレスです[word単位, 0～8191]。";
				/// <summary>領域2用データサイズプロパティ</summary>
				public const string Com2Size				= "コモンメモリ領域2のデータサイズです[word単位, 0～8192]。";

				/// <summary>リンク参加タイムアウト時間プロパティ</summary>
				public const string LinkInTimeout			= "リンク参加タイムアウト時間です[ms単位, 0～600,000(0=無限)]。";
				/// <summary>メッセージ送信タイムアウト時間プロパティ</summary>
				public const string SendTimeout				= "メッセージ送信完了タイムアウト時間です[ms単位, 0～600,000(0=無限)]。";
				/// <summary>メッセージ応答受信タイムアウト時間プロパティ</summary>
				public const string RecvTimeout				= "メッセージ応答受信タイムアウト時間です[ms単位, 0～600,000(0=無限)]。";

				/// <summary>バイトブロック状態プロパティ</summary>
				public const string LockByteBlock			= "バイトブロックライト要求のロックモードです[True=ロック, False=ロック解除]。";
				/// <summary>ワードブロック状態プロパティ</summary>
				public const string LockWordBlock			= "ワードブロックライト要求のロックモードです[True=ロック, False=ロック解除]。";

				/// <summary>変化検出タグ使用有無プロパティ</summary>
				public const string TagEnabled				= "変化検出イベントの発生有無です[True=有効, False=無効]。";
				/// <summary>変化検出タグ名称プロパティ</summary>
				public const string TagName					= "変化検出タグの名称です。";
				/// <summary>変化検出タグ設定条件プロパティ</summary>
				public const string TagTrigger				= "変化検出タグのトリガ条件です。";
				/// <summary>変化検出タグ変更アドレスプロパティ</summary>
				public const string TagAddress				= "変化検出を行うアドレスです。";
				/// <summary>変化検出タグ変更ビットプロパティ</summary>
				public const string TagBit					= "変化検出を行うビットです[0～15]。";
				/// <summary>変化検出タグしきい値プロパティ</summary>
				public const string TagThreshold			= "変化検出を判定するしきい値です。";
				/// <summary>変化検出タグ遅延時間プロパティ</summary>
				public const string TagDelayTime			= "変化検出を行う遅延時間です[100ms単位, 0～1,000]。";

				/// <summary>コマンドサーバ(UDP)用IPアドレスプロパティ</summary>
				public const string CommandServerUdpIP		= "コマンドサーバ(UDP)用のIPアドレスです。";
				/// <summary>コマンドサーバ(TCP)用IPアドレスプロパティ</summary>
				public const string CommandServerTcpIP		= "コマンドサーバ(TCP)用のIPアドレスです。";

				/// <summary>トークン保持時間測定状態プロパティ</summary>
				public const string MeasureTokenTime		= "トークン保持時間の測定開始・停止をします。デザインモードでは設定できません。";
				/// <summary>汎用通信データ送信元ログ測定状態プロパティ</summary>
				public const string MeasureDataLog			= "汎用通信データ送信元ログの測定開始・停止をします。デザインモードでは設定できません。";

				/// <summary>コマンドサーバ(UDP)起動状態プロパティ</summary>
				public const string CommandServerUdp		= "コマンドサーバ(UDP)の起動・停止をします。デザインモードでは設定できません。";
				/// <summary>コマンドサーバ(TCP)起動状態プロパティ</summary>
				public const string CommandServerTcp		= "コマンドサーバ(TCP)の起動・停止をします。デザインモードでは設定できません。";
			}
		}

		/// <summary>
		/// DLL定数
		/// </summary>
		public struct Dll
		{
			/// <summary>
			/// Name of the native library file; Exception.Message.InnerException names the same
			/// file as the likely cause when an internal exception occurs.
			/// </summary>
			public const string FileName		= "FL_KE.dll";

			/// <summary>
			/// Two-valued reason for a common memory refresh; a handler can branch on 0 versus 1 to
			/// tell a change that came with the network from the application's own write.
			/// </summary>
			public struct CommonRefreshReason
			{
				public const int ReceiveToken	= 0;	// ①：トークン受信時コモンメモリ内容変更
				public const int AppWrite		= 1;	// ②：アプリケーションプログラムによるコモンメモリ内容変更
			}

			/// <summary>
			/// Library error categories 1 to 5. Adding 10 gives the LinkErrorNumberEnum value of
			/// the same number: System 1 to SystemError 11, Network 2 to NetworkError 12, Fatal 3
			/// to FatalError 13, Protocol 4 to ProtocolError 14, Security 5 to DllSecurityError 15.
			/// </summary>
			public struct ErrorCode
			{
				public const int System			= 1;	// システムエラー
				public const int Network		= 2;	// 通信路異常
				public const int Fatal			= 3;	// 致命的エラー
				public const int Protocol		= 4;	// プロトコルエラー
				public const int Security		= 5;	// セキュリティエラー
			}

			/// <summary>
			/// Result codes for joining the link; 0 means the join succeeded. Node number overlap 1
			/// and common area overlap 2 have the same values in LinkErrorNumberEnum; token mode
			/// unmatch 3 does not.
			/// </summary>
			public struct LinkInReason
			{
				public const int Normal			= 0;
				public const int NodeNoOverlap	= 1;	// ノード番号重複
				public const int CommonOverlap	= 2;	// コモンメモリ領域重複
				public const int TokenModeUnmatch	= 3;	// トークンモード不一致
			}

			/// <summary>
			/// Reasons the library gives for leaving the link. Numbering starts at 1 and, unlike
			/// ErrorCode, has no fixed offset to LinkErrorNumberEnum: TokenSkip 2 against LinkOut
			/// 4, TrialTimeout 3 against 7, SecurityError 4 against 8.
			/// </summary>
			public struct LinkOutReason
			{
				public const int AppCall		= 1;	// アプリケーションプログラムの呼びだしによる離脱
				/// <summary>
				/// TokenSkip is the kind of leave after which the AlwaysLink property (default
				/// true) is described as joining again.
				/// </summary>
				public const int TokenSkip		= 2;	// トークンにより、スキップ設定された場合の離脱
				public const int TrialTimeout	= 3;	// 試用版でのタイムアウトによる離脱
				public const int SecurityError	= 4;	// LinkSaveによる通常時正常待機からの離脱
			}

			/// <summary>
			/// Same two values as the public LogClearReason enum (ReceiveRequest 0, AppClear 1), so
			/// a raw library value cast to that enum lands on the member of the same name.
			/// </summary>
			public struct LogClearReason
			{
				public const int ReceiveRequest = 0;// ログデータクリア受信時のコール
				public const int AppClear		= 1;	// アプリケーションプログラムによるコール
			}

			/// <summary>
			/// Own-node state values as the library reports them. All four equal LinkStateEnum
			/// members: LinkOut 0, LinkIn 1, Monitor 2 to LinkMonitor, and LinkInWait 3.
			/// </summary>
			public struct MyNodeState
			{
				public const int LinkOut		= 0;	// SW_STATUS
				public const int LinkIn			= 1;	// SW_STATUS
				public const int Monitor		= 2;	// SW_STATUS
				/// <summary>
				/// LinkInWait is the value that the LinkState error text says cannot be set,
				/// although it can be reported as a state.
				/// </summary>
				public const int LinkInWait	= 3;	// 共有メモリステータス
			}

			/// <summary>
			/// Result codes carried with a replied message. Only 0 is a success, and 2 is kept
			/// apart from 1 so that a not-implemented reply can be told from a general error reply.
			/// </summary>
			public struct ReplyMessageResult
			{
				public const int Normal			= 0;	// なし
				public const int Error			= 1;	// 応答エラー
				public const int NotSupport		= 2;	// 当該手順＆処理未実装応答
			}

			/// <summary>
			/// Return values of library calls. 0 is success. Negative values (-1, -2, -10, -100,
			/// -200) cover parameter, capacity, security, system and internal-exception failures,
			/// and positive values 2 to 11 are state failures, with 1 unused. These differ from the
			/// public MethodReturnEnum, where for example InvalidParameter is 1, not -1.
			/// CheckCommandServer treats -1 as a bad address and any other non-zero value as a
			/// start failure.
			/// </summary>
			public struct Return
			{
				public const int Normal					= 0;		// 正常

				/// <summary>失敗:アプリケーションが不適切</summary>
				public const int InvalidParameter		= -1;
				/// <summary>失敗:アプリケーションが実装できる数を越えている</summary>
				public const int AppSupportOver			= -2;
				/// <summary>失敗:DLLのセキュリティ機能による</summary>
				public const int Security				= -10;

				/// <summary>失敗:自ノードリンク離脱中</summary>
				public const int NotLinkIn				= 2;
				/// <summary>失敗:応答先ノードはリンク離脱中</summary>
				public const int DestNodeLinkOut		= 3;
				/// <summary>失敗:自ノードリンク参加済み</summary>
				public const int AlreadyLinkIn			= 4;
				/// <summary>失敗:要求対象ノードリンク離脱中</summary>
				public const int SubjectNodeLinkOut		= 5;
				/// <summary>失敗:メッセージ送信バッファ送信待ち</summary>
				public const int SendBusy				= 6;
				/// <summary>失敗:自ノードが既にリンク参加動作中</summary>
				public const int AlreadyLinkWait		= 7;
				/// <summary>失敗:コモンメモリ変更禁止状態</summary>
				public const int CommonDisable			= 8;
				/// <summary>失敗:最大アプリケーション数分のリンク参加</summary>
				public const int OtherAppLinkIn			= 9;
				/// <summary>失敗:設定ツールによる制限</summary>
				public const int SettingTool			= 10;
				/// <summary>失敗:IO割付エラー</summary>
				public const int InvalidIoSetting		= 11;

				/// <summary>失敗:内部で呼び出す各クラスの例外</summary>
				public const int InnerException			= -200;
				/// <summary>失敗:システムエラー</summary>
				public const int System					= -100;
			}

			/// <summary>
			/// Send-complete results from the library. None equals the similarly named
			/// MessageErrorNumberEnum member: BufferFull 2 against AckBufferFull 11, NotInitial 3
			/// against 12, AckNone 4 against 10, VseqError 5 against 13, FormatError 6 against 14.
			/// There is no single offset between the two sets, and value 1 is unused here.
			/// </summary>
			public struct SendCompleteResult
			{
				public const int Normal			= 0;	// 正常
				public const int BufferFull		= 2;	// 当該ソケットの送信ﾊﾞｯﾌｧ空き無し
				public const int NotInitial		= 3;	// FL_KE 初期化なし
				public const int AckNone		= 4;	// 応答フレーム未受信
				public const int VseqError		= 5;	// VseqNo 不一致
				public const int FormatError	= 6;	// 應答ﾒｯｾｰｼﾞﾌｫｰﾏｯﾄ異常（サブコードエラー等）
			}
		}

		/// <summary>
		/// 例外定数
		/// </summary>
		public struct Exception
		{
			/// <summary>
			/// Help file name kept beside the exception constants; it is only a file name, without
			/// a path.
			/// </summary>
			public const string HelpLink			= "DALMEZA.FLnetCtrl.chm";

			/// <summary>
			/// MethodExceptionメッセージ
			/// </summary>
			public struct Message
			{
				/// <summary>[MethodException]不明なエラー</summary>
				public const string Unknown			= "不明なエラーが発生しました。";
				/// <summary>[MethodException]正常</summary>
				public const string Normal			= "正常です。";
				/// <summary>[MethodException]処理可能な状態(リンク参加時)</summary>
				public const string LinkIn			= "リンク参加中に設定できません。リンク離脱中に設定してください。";
				/// <summary>[MethodException]処理可能な状態(リンク離脱時)</summary>
				public const string LinkOut			= "リンク離脱中に設定できません。リンク参加中に設定してください。";
				/// <summary>[MethodException]処理可能な状態(プロダクトキー)</summary>
				public const string Security		= "セキュリティエラーが発生しました。プロテクトキーの接続状態を確認してください。";
				/// <summary>[MethodException]試用版制限</summary>
				public const string Trial			= "試用版の制限を超えています。";
				/// <summary>[MethodException]デザインモード制限</summary>
				public const string DesignMode		= "デザインモードでは設定できません。";
				/// <summary>[MethodException]LocalIP値</summary>
				public const string LocalIP			= "LocalIPプロパティの値が正しくありません。LocalIPプロパティの値を見直してください。";
				/// <summary>[MethodException]システムエラー</summary>
				public const string System			= "システムエラーが発生しました。";

				/// <summary>[InvalidCastException]型変換エラー</summary>
				public const string Cast			= "型変換に失敗しました。変換元のオブジェクトが、Nullまたは変換に必要なサイズを満たしません。";
				/// <summary>[ArgumentNullException]null値エラー</summary>
				public const string Null			= "null(Nothing)値を設定できません。";

				/// <summary>[ErrorNumberEnum.InnerException]Control内部例外エラー</summary>
				public const string InnerException		= "Control内部で例外が発生しました。FL-net通信ライブラリ(FL_KE.dll)が存在しない可能性があります。";

				/// <summary>
				/// 各プロパティのエラーメッセージ
				/// </summary>
				public struct Value
				{
					/// <summary>
					/// The text names LinkInWait as the value that cannot be set, although it is a
					/// member of LinkStateEnum and of Dll.MyNodeState.
					/// </summary>
					public const string LinkState			= "設定許容範囲外です。LinkInWaitの設定はできません。";
					/// <summary>
					/// The stated range 0 to 254 includes 0, which is Val.MonitorNodeNo, while
					/// MinV.NodeNo is 1. The top end stops at 254 because Val.MultiNodeNo is 255.
					/// </summary>
					public const string NodeNo				= "設定許容範囲は、0～254です。";
					/// <summary>
					/// Matches MinV.TokenTime 1 and MaxV.TokenTime 255; the default DefV.TokenTime
					/// 255 is the top of this range.
					/// </summary>
					public const string TokenTime			= "設定許容範囲は、1～255です。";
					/// <summary>
					/// Matches MinV 0 and MaxV 50 for MinFrameInterval. In 100 microsecond units,
					/// 50 means 5 ms.
					/// </summary>
					public const string MinFrameInterval	= "設定許容範囲は、0～50です。";
					public const string LocalIP				= "";
					public const string NodeName			= "";
					/// <summary>
					/// Gives only the start-address limits for both areas; the size limits and the
					/// address-plus-size rule are spelled out in CommonArea below.
					/// </summary>
					public const string CommonSend			= "領域1の設定許容範囲は、0～511です。領域2の設定許容範囲は、0～8191です。";
					public const string CommonChange		= "領域1の設定許容範囲は、0～511です。領域2の設定許容範囲は、0～8191です。";
					public const string Common1Tags			= "";
					public const string Common2Tags			= "";
					/// <summary>
					/// The 600,000 ms upper bound is MaxV.Timeout, which is 10 minutes; 0 is in
					/// range and means no limit, per the property description.
					/// </summary>
					public const string Timeout				= "設定許容範囲は、0～600,000です。";
					public const string AlwaysLink			= "";
					public const string LockByteBlock		= "";
					public const string LockWordBlock		= "";
					public const string RunMode				= "";
					public const string VendorMessageSupport	= "";

					/// <summary>
					/// 各サブクラスプロパティのエラーメッセージ
					/// </summary>
					public struct CommonArea
					{
						/// <summary>
						/// Address1 plus Size1 must stay within 512 words. Address1 500 with Size1
						/// 12 ends at 512 and is allowed; Size1 13 would reach 513 and is not.
						/// </summary>
						public const string Address1	= "設定許容範囲は、0～511です。Size1との合計が0～512の範囲を超えてはいけません。";
						public const string Size1		= "設定許容範囲は、0～512です。Address1との合計が0～512の範囲を超えてはいけません。";
						/// <summary>
						/// The same rule applies to area 2 with 8192 words: Address2 8000 allows
						/// Size2 up to 192.
						/// </summary>
						public const string Address2	= "設定許容範囲は、0～8191です。Size2との合計が0～8192の範囲を超えてはいけません。";
						public const string Size2		= "設定許容範囲は、0～8192です。Address2との合計が0～8192の範囲を超えてはいけません。";
					}
					public struct CommonTag
					{
						public const string Enabled		= "";
						public const string TagName		= "";
						/// <summary>
						/// Used when a tag trigger value is outside the defined members of its
						/// trigger enum.
						/// </summary>
						public const string Trigger		= "設定許容範囲外です。TagTriggerEnum列挙型の値を設定してください。";
						/// <summary>
						/// Tag address limits equal the common area start-address limits: 511 for
						/// area 1 and 8191 for area 2.
						/// </summary>
						public const string Address1	= "設定許容範囲は、0～511です。";
						public const string Address2	= "設定許容範囲は、0～8191です。";
						/// <summary>
						/// Bit numbers 0 to 15 cover the 16 bits of one word (MinV.Bit 0, MaxV.Bit
						/// 15).
						/// </summary>
						public const string Bit			= "設定許容範囲は、0～15です。";
						public const string Threshold	= "";
						/// <summary>
						/// The delay is in 100 ms units per the description, so the maximum of
						/// 1,000 is 100 seconds.
						/// </summary>
						public const string DelayTime	= "設定許容範囲は、0～1,000です。";
					}
					public struct FLnetObject
					{
						/// <summary>
						/// Used when a byte count given to the object is negative.
						/// </summary>
						public const string Bytes		= "指定したバイト数が負の値です。";
						public const string Encoding	= "";
					}
					public struct LockBlock
					{
						public const string ByteBlock	= "";
						public const string WordBlock	= "";
					}
					public struct TimeoutClass
					{
						/// <summary>
						/// All three timeout limits share the single pair MinV.Timeout 0 and
						/// MaxV.Timeout 600,000.
						/// </summary>
						public const string LinkIn			= "設定許容範囲は、0～600,000です。";
						public const string MessageSend		= "設定許容範囲は、0～600,000です。";
						public const string MessageReply	= "設定許容範囲は、0～600,000です。";
					}
				}
			}

			/// <summary>
			/// Display names for the failing parameter, paired by member name with ParamNo. For
			/// example, Property.NodeNo here and ParamNo.Property.NodeNo 1 refer to the same
			/// setting.
			/// </summary>
			public struct ParamName
			{
				/// <summary>
				/// Pairs with ParamNo.FLnetObject 100; FLObject.Bytes and Encoding below pair with
				/// ParamNo.FLObject 101 and 102.
				/// </summary>
				public const string FLnetObject			= "FLnetObjectクラス";

				/// <summary>
				/// Pairs with ParamNo.CommonArea 30 to 33, in the same member order.
				/// </summary>
				public struct CommonArea
				{
					public const string Address1		= "Common.Address1プロパティ";
					public const string Size1			= "Common.Size1プロパティ";
					public const string Address2		= "Common.Address2プロパティ";
					public const string Size2			= "Common.Size2プロパティ";
				}
				/// <summary>
				/// Has one Address name, while ParamNo.CommonTag has separate Address1 63 and
				/// Address2 64; every other member pairs one to one within 60 to 67.
				/// </summary>
				public struct CommonTag
				{
					public const string Enabled			= "CommonTag.Enabledプロパティ";
					public const string TagName			= "CommonTag.TagNameプロパティ";
					public const string Trigger			= "CommonTag.Triggerプロパティ";
					public const string Address			= "CommonTag.Addressプロパティ";
					public const string Bit				= "CommonTag.Bitプロパティ";
					public const string Threshold		= "CommonTag.Thresholdプロパティ";
					public const string DelayTime		= "CommonTag.DelayTimeプロパティ";
				}
				public struct FLObject
				{
					public const string Bytes			= "FLnetObject.Bytesプロパティ";
					public const string Encoding		= "FLnetObject.Encodingプロパティ";
				}
				/// <summary>
				/// Pairs with ParamNo.LockBlock 50 and 51.
				/// </summary>
				public struct LockBlock
				{
					public const string ByteBlock		= "LockBlock.ByteBlockプロパティ";
					public const string WordBlock		= "LockBlock.WordBlockプロパティ";
				}
				public struct Property
				{
					/// <summary>
					/// Top-level property names, the same entries as ParamNo.Property 0-14.
					/// </summary>
					public const string LinkState		= "LinkStateプロパティ";
					public const string NodeNo			= "NodeNoプロパティ";
					public const string TokenTime		= "TokenTimeプロパティ";
					public const string MinFrameInterval	= "MinFrameIntervalプロパティ";
					public const string LocalIP			= "LocalIPプロパティ";
					public const string NodeName		= "NodeNameプロパティ";
					public const string CommonSend		= "CommonSendプロパティ";
					public const string CommonChange	= "CommonChangeプロパティ";
					public const string Timeout			= "Timeoutプロパティ";
					public const string Common1Tags		= "Common1Tagsプロパティ";
					public const string Common2Tags		= "Common2Tagsプロパティ";
					public const string AlwaysLink		= "AlwaysLinkプロパティ";
					public const string RunMode			= "RunModeプロパティ";
					/// <summary>
					/// Listed after RunMode here, while in ParamNo.Property LockBlock is 12 and
					/// RunMode is 13; the pairing goes by name, not by position.
					/// </summary>
					public const string LockBlock		= "LockBlockプロパティ";
					public const string VendorMessageSupport	= "VendorMessageSupportプロパティ";
				}
				/// <summary>
				/// Pairs with ParamNo.TimeoutClass 40 to 42.
				/// </summary>
				public struct TimeoutClass
				{
					public const string LinkIn			= "Timeout.LinkInプロパティ";
					public const string MessageSend		= "Timeout.MessageSendプロパティ";
					public const string MessageReply	= "Timeout.MessageReplyプロパティ";
				}
			}

			/// <summary>
			/// Parameter numbers used to identify the parameter that caused an error. The groups
			/// use separate ranges: properties 0 to 20, common area 30 to 33, timeouts 40 to 42,
			/// lock block 50 to 51, tags 60 to 67, and the object 100 to 102. Because the ranges do
			/// not overlap, each number identifies exactly one parameter. A new entry must stay
			/// inside a free range.
			/// </summary>
			public struct ParamNo
			{
				/// <summary>
				/// Base of the object range; FLObject.Bytes and Encoding follow as 101 and 102.
				/// </summary>
				public const short FLnetObject			= 100;

				/// <summary>
				/// The four common area parameters take 30 to 33 in the order Address1, Size1,
				/// Address2, Size2.
				/// </summary>
				public struct CommonArea
				{
					public const short Address1			= 30;
					public const short Size1			= 31;
					public const short Address2			= 32;
					public const short Size2			= 33;
				}
				/// <summary>
				/// Tag parameters take 60 to 67. Address1 and Address2 are separate numbers, so an
				/// error tells which area's address range (511 or 8191) was broken.
				/// </summary>
				public struct CommonTag
				{
					public const short Enabled			= 60;
					public const short TagName			= 61;
					public const short Trigger			= 62;
					public const short Address1			= 63;
					public const short Address2			= 64;
					public const short Bit				= 65;
					public const short Threshold		= 66;
					public const short DelayTime		= 67;
				}
				public struct FLObject
				{
					public const short Bytes			= 101;
					public const short Encoding			= 102;
				}
				public struct LockBlock
				{
					/// <summary>
					/// ByteBlock 50 and WordBlock 51 match the byte and word lock modes described
					/// as LockByteBlock and LockWordBlock.
					/// </summary>
					public const short ByteBlock		= 50;
					public const short WordBlock		= 51;
				}
				public struct Property
				{
					/// <summary>
					/// Entries 15 to 20 are the command server and measurement settings. They have no matching name
					/// in ParamName.Property.
					/// </summary>
					public const short LinkState		= 0;
					public const short NodeNo			= 1;
					public const short TokenTime		= 2;
					public const short MinFrameInterval	= 3;
					public const short LocalIP			= 4;
					public const short NodeName			= 5;
					public const short CommonSend		= 6;
					public const short CommonChange		= 7;
					public const short Timeout			= 8;
					public const short Common1Tags		= 9;
					public const short Common2Tags		= 10;
					public const short AlwaysLink		= 11;
					public const short LockBlock		= 12;
					public const short RunMode			= 13;
					public const short VendorMessageSupport	= 14;
					/// <summary>
					/// 15 and 16 are what CheckCommandServer passes as the IP parameter when the
					/// library rejects a command server address with Return.InvalidParameter.
					/// </summary>
					public const short CommandServerUdpIP	= 15;
					public const short CommandServerTcpIP	= 16;
					/// <summary>
					/// 17 and 18 identify design-mode errors and start failures from the command
					/// server switch setters.
					/// </summary>
					public const short CommandServerUdp	= 17;
					public const short CommandServerTcp	= 18;
					/// <summary>
					/// 19 and 20 identify design-mode errors and library failures from the
					/// measurement setters.
					/// </summary>
					public const short MeasureTokenTime	= 19;
					public const short MeasureDataLog	= 20;
				}
				/// <summary>
				/// Timeout members 40 to 42 mirror ParamName.TimeoutClass.
				/// </summary>
				public struct TimeoutClass
				{
					public const short LinkIn			= 40;
					public const short MessageSend		= 41;
					public const short MessageReply		= 42;
				}
			}
		}

		/// <summary>
		/// 上限値定数
		/// </summary>
		public struct MaxV
		{
			/// <summary>ノード番号</summary>
			public const byte			NodeNo				= 254;
			/// <summary>トークン監視時間</summary>
			public const byte			TokenTime			= 255;
			/// <summary>最小許容フレーム間隔</summary>
			public const byte			MinFrameInterval	= 50;

			/// <summary>コモンメモリ領域1先頭アドレス</summary>
			public const ushort Com1Address		= 511;
			/// <summary>コモンメモリ領域1データサイズ</summary>
			public const ushort Com1Size		= 512;
			/// <summary>コモンメモリ領域2先頭アドレス</summary>
			public const ushort Com2Address		= 8191;
			/// <summary>コモンメモリ領域2データサイズ</summary>
			public const ushort Com2Size		= 8192;

			/// <summary>リンク参加タイムアウト時間</summary>
			public const uint Timeout	= 600000;

			/// <summary>ビット番号</summary>
			public const byte Bit		= 15;

			/// <summary>変化検出タグ遅延時間</summary>
			public const ushort TagDelayTime		= 1000;

			/// <summary>バイトブロック先頭番地</summary>
			public const uint ByteBlockAddress	= 0x1FFFFF;
			/// <summary>バイトブロックサイズ</summary>
			public const uint ByteBlockSize		= 0x200000;
			/// <summary>ワードブロック先頭番地</summary>
			public const uint WordBlockAddress	= 0x1FFFFF;
			/// <summary>ワードブロックサイズ</summary>
			public const uint WordBlockSize		= 0x200000;

			/// <summary>ユーザメッセージ番号</summary>
			public const ushort UserMessageNo	= 59999;
		}

		/// <summary>
		/// メッセージボックス定数
		/// </summary>
		public struct MessageBox
		{
			/// <summary>
			/// Title shared by the message box texts below.
			/// </summary>
			public const string Title		= "FL-net Control for .NET";
			/// <summary>
			/// Header line; Trial2 and Trial3 hold the numbered limits that follow it.
			/// </summary>
			public const string Trial1		= "本製品は試用版です。試用版では、以下の制限事項があります。";
			/// <summary>
			/// Trial limits allow area 1 only 0 to 7 words and area 2 only 0 to 15 words, against
			/// the full MaxV sizes of 512 and 8192.
			/// </summary>
			public const string Trial2		= "(1)コモンメモリ送信領域の設定範囲に制限があります。領域1:0～7[word]、領域2:0～15[word]の範囲内で設定が可能です。";
			/// <summary>
			/// A 60-minute link time; Dll.LinkOutReason.TrialTimeout 3 and
			/// LinkErrorNumberEnum.TrialTimeout 7 are the trial timeout codes.
			/// </summary>
			public const string Trial3		= "(2)リンクへの参加時間に制限があります。60分間参加が可能です。";
			/// <summary>
			/// InitError1 is for a system error reported by library initialisation, and InitError2
			/// is for an exception raised during it.
			/// </summary>
			public const string InitError1	= "FL-net通信ライブラリで初期化エラー(システムエラー)が発生しました。OSまたはFL-net Controlを再起動してください。";
			public const string InitError2	= "FL-net通信ライブラリ初期化時に例外が発生しました。";
		}

		/// <summary>
		/// 下限値定数
		/// </summary>
		public struct MinV
		{
			/// <summary>ノード番号</summary>
			public const byte			NodeNo				= 1;
			/// <summary>トークン監視時間</summary>
			public const byte			TokenTime			= 1;
			/// <summary>最小許容フレーム間隔</summary>
			public const byte			MinFrameInterval	= 0;

			/// <summary>コモンメモリ領域1先頭アドレス</summary>
			public const ushort Com1Address		= 0;
			/// <summary>コモンメモリ領域1データサイズ</summary>
			public const ushort Com1Size		= 0;
			/// <summary>コモンメモリ領域2先頭アドレス</summary>
			public const ushort Com2Address		= 0;
			/// <summary>コモンメモリ領域2データサイズ</summary>
			public const ushort Com2Size		= 0;

			/// <summary>リンク参加タイムアウト時間</summary>
			public const uint Timeout		= 0;

			/// <summary>ビット番号</summary>
			public const byte Bit		= 0;

			/// <summary>変化検出タグ遅延時間</summary>
			public const ushort TagDelayTime		= 0;

			/// <summary>バイトブロック先頭番地</summary>
			public const uint ByteBlockAddress	= 0;
			/// <summary>バイトブロックサイズ</summary>
			public const uint ByteBlockSize		= 1;
			/// <summary>ワードブロック先頭番地</summary>
			public const uint WordBlockAddress	= 0;
			/// <summary>ワードブロックサイズ</summary>
			public const uint WordBlockSize		= 1;

			/// <summary>ユーザメッセージ番号</summary>
			public const ushort UserMessageNo	= 0;
		}

		/// <summary>
		/// 画面定数
		/// </summary>
		public struct Screen
		{
			/// <summary>件</summary>
			public const string TagRecord = "件";
			/// <summary>エディタタイトル</summary>
			public const string TagEditorTitle = "エディタ";
		}

		/// <summary>
		/// TCD保存値定数
		/// </summary>
		public struct TCD
		{
			/// <summary>
			/// トークンフレーム
			/// </summary>
			public struct Cyclic
			{
				/// <summary>
				/// TCD values for cyclic frames with and without the token. Every TCD code in this
				/// struct lies between 65000 and 65216, and no two are equal.
				/// </summary>
				public const ushort	Token			= 65000;
				public const ushort	NotToken		= 65001;
			}

			/// <summary>
			/// 参加コマンド
			/// </summary>
			public struct Join
			{
				/// <summary>
				/// Entry 65002 sits just below the first Request code. Trigger 65012 takes the one
				/// number the Request sequence skips, between ProfileRead 65011 and LogRead 65013.
				/// </summary>
				public const ushort	Entry		= 65002;
				public const ushort	Trigger		= 65012;
			}

			/// <summary>
			/// メッセージ
			/// </summary>
			public struct Message
			{
				/// <summary>
				/// Request codes run from 65003 to 65016, without 65012.
				/// </summary>
				public struct Request
				{
					/// <summary>
					/// Block requests come as read/write pairs, byte before word: 65003/65004 for
					/// bytes and 65005/65006 for words.
					/// </summary>
					public const ushort	ByteBlockRead	= 65003;
					public const ushort	ByteBlockWrite	= 65004;
					public const ushort	WordBlockRead	= 65005;
					public const ushort	WordBlockWrite	= 65006;
					/// <summary>
					/// Network parameter read 65007 and write 65008 come next, then Stop 65009
					/// before Run 65010.
					/// </summary>
					public const ushort	NetParamRead	= 65007;
					public const ushort	NetParamWrite	= 65008;
					public const ushort	Stop			= 65009;
					public const ushort	Run				= 65010;
					public const ushort	ProfileRead		= 65011;
					public const ushort	LogRead			= 65013;
					public const ushort	LogClear		= 65014;
					public const ushort	Echo			= 65015;
					public const ushort	Vendor			= 65016;
				}

				/// <summary>
				/// Each Reply code is its Request code plus 200, for all 13 pairs: ByteBlockRead
				/// 65003 replies as 65203, and Vendor 65016 as 65216.
				/// </summary>
				public struct Reply
				{
					public const ushort	ByteBlockRead	= 65203;
					public const ushort	ByteBlockWrite	= 65204;
					public const ushort	WordBlockRead	= 65205;
					public const ushort	WordBlockWrite	= 65206;
					public const ushort	NetParamRead	= 65207;
					public const ushort	NetParamWrite	= 65208;
					public const ushort	Stop			= 65209;
					public const ushort	Run				= 65210;
					public const ushort	ProfileRead		= 65211;
					public const ushort	LogRead			= 65213;
					public const ushort	LogClear		= 65214;
					public const ushort	Echo			= 65215;
					public const ushort	Vendor			= 65216;
				}
			}
		}

		/// <summary>
		/// 文字列定数
		/// </summary>
		public struct Val
		{
			/// <summary>Windowsイベントログ コール元名称</summary>
			public const string EventLogName	= "FLnetControl.NET";

			/// <summary>モニタモード時のノード番号</summary>
			public const byte MonitorNodeNo		= 0;
			/// <summary>マルチキャスト(255)時のノード番号</summary>
			public const byte MultiNodeNo		= 255;

			// Tagに追加時のグルーピングサイズ
			public const byte TagDevide = 5;

			// Tag追加時のスリープ時間
			public const int TagInterval = 20;

			/// <summary>
			/// Fixed field lengths: VendorNameSize, MakerTypeSize and NodeNameSize are 10, and
			/// SubCodeSize is 6. NodeNameSize is both the byte limit IsValidNodeName checks and the
			/// width LinkInNode pads the node name to.
			/// </summary>
			public const int VendorNameSize = 10;
			public const int MakerTypeSize = 10;
			public const int NodeNameSize = 10;
			public const int SubCodeSize = 6;
			/// <summary>ノード名の未使用部分を埋める文字</summary>
			public const char NodeNamePad = '\0';
			/// <summary>IPアドレス文字列のバッファサイズ[byte]</summary>
			public const int IPAddressSize = 32;

			/// <summary>タイマ分解能[ms]</summary>
			public const int TimerResolution = 0;
			/// <summary>タイマ種別[周期]</summary>
			public const int TimerPeriodic = 1;

			/// <summary>ブロック要求のエラーコード[範囲外のアドレス]</summary>
			public const byte BlockAddressError = 1;
			/// <summary>ブロック要求のエラーコード[ライト要求のロック中]</summary>
			public const byte BlockLockError = 2;
		}
	}
}
