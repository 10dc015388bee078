namespace DALMEZA.FLnetCtrl
{
	/// <summary>データを書き込む領域を表します。</summary>
	public enum WriteNetParamEnum
	{
		/// <summary>ノード名を表します。</summary>
		NodeName = 1,
		/// <summary>ネットパラメータ領域を表します。</summary>
		CommonArea = 2,
		/// <summary>上記（０x０１＋ ０x０２）</summary>
		Both = 3
	}
}
