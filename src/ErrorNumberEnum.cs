namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// エラー番号の指定
	/// </summary>
	public enum ErrorNumberEnum
	{
		/// <summary>
		/// The negative values and 0 match MethodReturnEnum (Unknown -1, InnerException -2, Normal
		/// 0), so these three mean the same thing in both enums.
		/// </summary>
		Unknown			= -1,	/// <summary>不明なエラー</summary>
		InnerException	= -2,	/// <summary>内部で呼び出す各クラスの例外</summary>
		Normal			= 0,	/// <summary>正常</summary>
		/// <summary>
		/// Range errors for a value. The offending parameter is identified by the ParamNo and
		/// ParamName constants.
		/// </summary>
		Value			= 1,	/// <summary>値に関するエラー</summary>
		LinkIn			= 2,	/// <summary>リンク参加中に設定しようとした場合のエラー</summary>
		LinkOut			= 3,	/// <summary>リンク離脱中に設定しようとした場合のエラー</summary>
		Security		= 4,	/// <summary>セキュリティに関するエラー</summary>
		DesignMode		= 5,	/// <summary>デザインモードで設定した場合のエラー</summary>
		LocalIP			= 6,	/// <summary>自ノードIPプロパティの値として正しくない場合のエラー</summary>
		System			= 7,	/// <summary>システムエラー</summary>
		Cast			= 8,	/// <summary>型変換エラー</summary>
		Null			= 9,	/// <summary>null(Nothing)値エラー</summary>
		/// <summary>
		/// Values 10 to 12 concern command server start-up and its UDP and TCP addresses.
		/// </summary>
		CommandServerStart	= 10,	/// <summary>コマンドサーバ起動エラー</summary>
		CommandServerUdpIP	= 11,	/// <summary>コマンドサーバ(UDP)IPアドレスエラー</summary>
		CommandServerTcpIP	= 12,	/// <summary>コマンドサーバ(TCP)IPアドレスエラー</summary>

		/// <summary>
		/// IO assignment failure. It corresponds to Return.InvalidIoSetting (11) from the library.
		/// </summary>
		IoSetting		= 13,	/// <summary>IO割付エラー</summary>
	}
}
