namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログデータクリア要因
	/// </summary>
	public enum LogClearReason
	{
		/// <summary>要求受信によりクリアされた</summary>
		ReceiveRequest		= 0,
		/// <summary>アプリケーションプログラムによりクリアされた</summary>
		AppClear			= 1,
	}
}
