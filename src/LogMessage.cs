namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メッセージログデータ構造体
	/// </summary>
	public struct LogMessage
	{
		/// <summary>メッセージ再送回数</sumamry>
		public uint Resend;
		/// <summary>メッセージ再送上限回数</sumamry>
		public uint RetryOut;
		/// <summary>送信メッセージエラー数</sumamry>
		public uint RecvErr;
		/// <summary>VSEQバージョンエラー数</sumamry>
		public uint SeqVerErr;
		/// <summary>VSEQ番号エラー数</sumamry>
		public uint SeqVerify;
	}
}
