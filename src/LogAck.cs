namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ACKログデータ構造体
	/// </summary>
	public struct LogAck
	{
		/// <summary>フレームACKエラー計数</sumamry>
		public uint AckErr;
		/// <summary>Vsequenceバージョンエラー計数</sumamry>
		public uint VersionErr;
		/// <summary>Vsequence番号エラー計数</sumamry>
		public uint SeqNoErr;
		/// <summary>メッセージ種別エラー計数</sumamry>
		public uint MsgNoErr;
	}
}
