namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// フレーム数ログデータ構造体
	/// </summary>
	public struct LogFrame
	{
		/// <summary>送信トークンフレーム数</summary>
		public uint SendToken;
		/// <summary>送信サイクリックフレーム数</summary>
		public uint SendCyclic;
		/// <summary>送信ユニキャストフレーム数</summary>
		public uint SendUnicast;
		/// <summary>送信マルチキャストフレーム数</summary>
		public uint SendMulticast;
		/// <summary>受信トークンフレーム数</summary>
		public uint RecvToken;
		/// <summary>受信サイクリックフレーム数</summary>
		public uint RecvCyclic;
		/// <summary>受信ユニキャストフレーム数</summary>
		public uint RecvUnicast;
		/// <summary>受信マルチキャストフレーム数</summary>
		public uint RecvMulticast;
	}
}
