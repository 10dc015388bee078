namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログデータ構造体(FL-net Ver.3.0対応)
	/// </summary>
	public struct LogDataV3
	{
		/// <summary>汎用通信ログデータ</summary>
		public LogSendRecv	SendRecv;
		/// <summary>フレーム数ログデータ</summary>
		public LogFrame		Frame;
		/// <summary>トークンログデータ</summary>
		public LogCyclicV3	Cyclic;
		/// <summary>メッセージログデータ</summary>
		public LogMessageV3	Message;
		/// <summary>ACKログデータ構造体</summary>
		public LogAck		Ack;
		/// <summary>トークン保持時間ログデータ</summary>
		public LogTokenV3	Token;
		/// <summary>リンク状態ログデータ</summary>
		public LogLink		Link;
		/// <summary>IPアドレス情報</summary>
		public LogIPV3		IP;
	}
}
