namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ノードのステータス用構造体
	/// </summary>
	public struct NodeState
	{
		/// <summary>ベンダ名</summary>
		public string	VendorName;
		/// <summary>コード</summary>
		public string	MakerType;
		/// <summary>設備名</summary>
		public string	NodeName;

		/// <summary>コモンメモリ領域</summary>
		public CommonArea	Common;

		/// <summary>トークン監視時間</summary>
		public byte			TokenTime;
		/// <summary>参加ノード間最大トークン保持時間 当該ノードは、トークンを受信してから、このノードリストのノード数分以上、トークンを次ノード所送することはない</summary>
		public ushort		MaxRefreshCycle;
		/// <summary>実ノード間トークン保持時間 当該ノードが直近にトークンを受信してから、直後に送信するまでの実トークン保持時間を示す</summary>
		public ushort		RefreshCycle;
		/// <summary>最小許容フレーム間隔</summary>
		public byte			MinFrameInterval;

		/// <summary>動作状況 - スイッチにより通信強制遮断 [0=通信OK、1=自ノードの送受信禁止、2=自ノードからの送信禁止] ※1.0.1以前は[0=通信OK、1=スイッチにより通信停止]</summary>
		public ushort		UpperState;
		/// <summary>リンクステータス本状態</sumamry>
		public byte			LinkState;
		/// <summary>プロトコルバージョン [01h] ※固定値</summary>
		public byte			ProtocolVersion;

		/// <summary>自ノードのステータス</summary>
		public byte			MyNodeState;
	}
}
