namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// トークン保持時間ログデータ構造体
	/// </summary>
	public struct LogToken
	{
		/// <summary>転送信設定值の白ノード間トークン保持時間を越えたことを検出した</summary>
		public uint Conflict;
		/// <summary>トークンを回収した</summary>
		public uint Destroy;
		/// <summary>トークンの再送信を検出した回数</summary>
		public uint Retry;
		/// <summary>自ノードが「トークンなし」を受信後10us以内にトークンをキープできなかった回数</summary>
		public uint KeepTimeout;
		/// <summary>自ノードが「トークンあり」を受信後、ネットワーク内の総ノード数*白ノード間トークン保持時間以上経過も、次のノードにペアクサイクリックが送信されなかった回数</sumamry>
		public uint WatchTimeout;
	}
}
