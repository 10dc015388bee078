namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メッセージエラー番号の定義
	/// </summary>
	public enum MessageErrorNumberEnum
	{
		/// <summary>メッセージ送信タイムアウト</summary>
		SendTimeout = 1,
		/// <summary>メッセージ応答受信タイムアウト</summary>
		ReplyTimeout = 2,
		/// <summary>ACKなし</summary>
		AckNone = 10,
		/// <summary>送信バッファフル</summary>
		AckBufferFull = 11,
		/// <summary>FL-net未初期化</summary>
		AckNotInitial = 12,
		/// <summary>VseqNo不一致</summary>
		AckVseqError = 13,
		/// <summary>応答メッセージフォーマット異常</summary>
		AckFormatError = 14,
	}
}
