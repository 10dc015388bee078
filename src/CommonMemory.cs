namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// コモンメモリの写像情報を表す構造体。
	/// </summary>
	public struct CommonMemory
	{
		/// <summary>
		/// エリアの開始アドレスです。
		/// </summary>
		public int	Addr1;
		/// <summary>
		/// エリアのサイズです。
		/// </summary>
		public int	Size1;

		/// <summary>
		/// リングバッファの終端と開始のエリアの開始アドレスです。
		/// </summary>
		public int	Addr2;
		/// <summary>
		/// リングバッファの終端のサイズです。
		/// </summary>
		public int	Size2;
	}

	/// <summary>
	/// The values work as flags: AreaBoth (3) equals Area1 | Area2.
	/// </summary>
	public enum CommonTypeEnum
	{
		Area1 = 1,
		Area2 = 2,
		AreaBoth = 3
	}
}
