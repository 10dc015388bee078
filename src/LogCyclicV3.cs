namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// トークンログデータ構造体(FL-net Ver.3.0対応)
	/// </summary>
	public struct LogCyclicV3
	{
		/// <summary>受信トークン異常フレーム数</summary>
		public uint RecvErr;
		/// <summary>受信トークンのアドレス異常フレーム数</summary>
		public uint AddrErr;
		/// <summary>共有メモリの容量オーバを検知した回数</summary>
		public uint CbnErr;
		/// <summary>転送ボリューム値が0xFFFF000B以上となった回数</summary>
		public uint TbnErr;
		/// <summary>受信トークンの「受信バッファーサイズ」と「共有メモリ容量」とが不一致となった回数</summary>
		public uint BsizeErr;
		/// <summary>トークン受信エラー発生時間[ms]</summary>
		public uint RecvCyclicErrTime;
	}
}
