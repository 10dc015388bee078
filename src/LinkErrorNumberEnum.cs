namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンクエラー番号の定義
	/// </summary>
	public enum LinkErrorNumberEnum
	{
		/// <summary>ノード番号重複受信(211)</summary>
		NodeNoOverlap			= 1,
		/// <summary>コモンメモリ領域番号重複受信(212)</summary>
		CommonAreaOverlap		= 2,
		/// <summary>リンクデータ返送受信失敗(リンク参加受付中)[参加トライアルタイムアウト]</summary>
		LinkInTimeout			= 3,
		/// <summary>トークンによりスキップされ、リンク離脱した(リンク参加中)</summary>
		LinkOut					= 4,
		/// <summary>トークンによりスキップされ、リンク再参加</summary>
		LinkOutAndRetryLinkIn	= 5,
		/// <summary>リンク再参加を検出しましたが、リンク復帰に失敗した</summary>
		RetryLinkInFailed		= 6,
		/// <summary>試用版でのリンク参加後の制限時間を越えた(試用版のみ発生)</summary>
		TrialTimeout			= 7,
		/// <summary>プロダクトキーの接続をチェックしたところ、リンク参加中のプロダクトキーの接続がなくなった</summary>
		SecurityError			= 8,
		/// <summary>参加応答受信時にノードからの「トークンモード」値が「Node1～Node8」でない(TCD:71,673)</summary>
		TokenModeUnmatch		= 9,
		/// <summary>システムエラー</summary>
		SystemError				= 11,
		/// <summary>通信路異常</summary>
		NetworkError			= 12,
		/// <summary>致命的エラー</summary>
		FatalError				= 13,
		/// <summary>プロトコルエラー</summary>
		ProtocolError			= 14,
		/// <summary>DLL機能によるリンク離脱</summary>
		DllSecurityError	= 15,
	}
}
