namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログデータ構造体
	/// </summary>
	public struct LogData
	{
		/// <summary>汎用通信ログデータ</summary>
		public LogSendRecv	SendRecv;
		/// <summary>フレーム数ログデータ</summary>
		public LogFrame		Frame;
		/// <summary>トークンログデータ</summary>
		public LogCyclic	Cyclic;
		/// <summary>メッセージログデータ</summary>
		public LogMessage	Message;
		/// <summary>ACKログデータ構造体</summary>
		public LogAck		Ack;
		/// <summary>トークン保持時間ログデータ</summary>
		public LogToken		Token;
		/// <summary>リンク状態ログデータ</summary>
		public LogLink		Link;
	}
}
