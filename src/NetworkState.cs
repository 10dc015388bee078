namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ネットワークのステータス用構造体
	/// </summary>
	public struct NetworkState
	{
		/// <summary>自ノードがトークンを保持しているときは、この領域にノード番号</summary>
		public byte			TokenOwner;
		/// <summary>最小許容フレーム間隔(100us)</summary>
		public byte			MinFrameInterval;
		/// <summary>参加ノード間最大トークン保持時間(ms) 当該ノードは、トークンを受信してから、このノードリストのノード数分以上、トークンを次ノード所送することはない</summary>
		public ushort		MaxRefreshCycle;
		/// <summary>実ノード間トークン保持時間(ms) 当該ノードが直近にトークンを受信してから、直後に送信するまでの実トークン保持時間を示す</summary>
		public ushort		RefreshCycle;
		/// <summary>実ノード間トークン保持時間(us)[高位側値]</summary>
		public ushort		RefreshCycleHigh;
		/// <summary>実ノード間トークン保持時間(us)[低位側値]</summary>
		public ushort		RefreshCycleLow;
	}
}
