namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// トークン保持時間ログデータ構造体(FL-net Ver.4対応)
	/// </summary>
	public struct LogTokenTime
	{
		/// <summary>トークンを回収した回数</sumamry>
		public uint Destroy;
		/// <summary>トークンを回収した回時間</summary>
		public uint DestroyTime;
		/// <summary>トークンの再送信を検出した回数</summary>
		public uint Retry;
		/// <summary>トークンの再送信を検出した時間</summary>
		public uint RetryTime;
		/// <summary>自ノードが「トークンなし」を受信後10us以内にトークンをキープできなかった回数</summary>
		public uint KeepTimeout;
		/// <summary>自ノードが「トークンなし」を受信後10us以内にトークンをキープできなかった回時間</sumamry>
		public uint KeepTimeoutTime;
		/// <summary>自ノードが「トークンあり」を受信後、ネットワーク内の総ノード数*白ノード間トークン保持時間以上経過も、次のノードにペアクサイクリックが送信されなかった回数</sumamry>
		public uint WatchTimeout;
		/// <summary>自ノードが「トークンあり」を受信後、ネットワーク内の総ノード数*白ノード間トークン保持時間以上経過も、次のノードにペアクサイクリックが送信されなかった回時間</sumamry>
		public uint WatchTimeoutTime;
		/// <summary>トークン保持時間の最大値[us]</summary>
		public uint MaxHoldTime;
		/// <summary>トークン保持時間の最小値[us]</summary>
		public uint MinHoldTime;
		/// <summary>トークン保持時間の最大値検出回数</summary>
		public uint MaxHoldTimeDetect;
		/// <summary>平均保持時間[us]</summary>
		public uint HoldTimeMeasure;
		/// <summary>平均保持時間計測回数</summary>
		public uint HoldTimeMeasureCount;
		/// <summary>参加ノード間最大トークン保持時間(ms) 当該ノードは、トークンを受信してから、このノードリストのノード数分以上、トークンを次ノード所送することはない</summary>
		public uint RefreshCycleTime;
		/// <summary>トークンの受信回数</summary>
		public uint RecvCyclic;
		/// <summary>トークン受信エラーの回数</summary>
		public uint RecvCyclicErr;
		/// <summary>トークン受信エラー発生時間[ms]</summary>
		public uint RecvCyclicErrTime;
		/// <summary>メッセージ受信エラーの回数</summary>
		public uint RecvMessageErr;
		/// <summary>メッセージ受信エラー発生時間[ms]</summary>
		public uint RecvMessageErrTime;
	}
}
