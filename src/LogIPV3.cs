namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// 汎用通信データ送信元IPアドレスログ構造体(FL-net Ver.3.0対応)
	/// </summary>
	public struct LogIPV3
	{
		/// <summary>計測時間</summary>
		public uint Time;
		/// <summary>送信元1 IPアドレス</summary>
		public uint Ip1Address;
		/// <summary>送信元1 受信回数</summary>
		public uint Ip1Count;
		/// <summary>送信元2 IPアドレス</summary>
		public uint Ip2Address;
		/// <summary>送信元2 受信回数</summary>
		public uint Ip2Count;
		/// <summary>送信元3 IPアドレス</summary>
		public uint Ip3Address;
		/// <summary>送信元3 受信回数</summary>
		public uint Ip3Count;
		/// <summary>送信元4 IPアドレス</summary>
		public uint Ip4Address;
		/// <summary>送信元4 受信回数</summary>
		public uint Ip4Count;
		/// <summary>送信元5 IPアドレス</summary>
		public uint Ip5Address;
		/// <summary>送信元5 受信回数</summary>
		public uint Ip5Count;
		/// <summary>送信元6 IPアドレス</summary>
		public uint Ip6Address;
		/// <summary>送信元6 受信回数</summary>
		public uint Ip6Count;
		/// <summary>送信元7 IPアドレス</summary>
		public uint Ip7Address;
		/// <summary>送信元7 受信回数</summary>
		public uint Ip7Count;
		/// <summary>送信元8 IPアドレス</summary>
		public uint Ip8Address;
		/// <summary>送信元8 受信回数</summary>
		public uint Ip8Count;
		/// <summary>送信元9 IPアドレス</summary>
		public uint Ip9Address;
		/// <summary>送信元9 受信回数</summary>
		public uint Ip9Count;
		/// <summary>送信元10 IPアドレス</summary>
		public uint Ip10Address;
		/// <summary>送信元10 受信回数</summary>
		public uint Ip10Count;
	}
}
