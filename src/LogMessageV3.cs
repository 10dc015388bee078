namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メッセージログデータ構造体
	/// </summary>
	public struct LogMessageV3
	{
		/// <summary>メッセージ再送回数</sumamry>
		public uint Resend;
		/// <summary>メッセージ再送上限回数</sumamry>
		public uint RetryOut;
		/// <summary>リフレッシュサイクルタイム</summary>
		public uint RefreshCycleTime;
		/// <summary>送信メッセージエラー数</sumamry>
		public uint RecvErr;
		/// <summary>VSEQバージョンエラー数</sumamry>
		public uint SeqVerErr;
		/// <summary>VSEQ番号エラー数</sumamry>
		public uint SeqVerify;
		/// <summary>メッセージ受信エラー発生時間[ms]</summary>
		public uint RecvMessageErrTime;
	}
}
