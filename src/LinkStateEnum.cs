namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンク状態遷移定数
	/// </summary>
	public enum LinkStateEnum
	{
		/// <summary>リンク離脱中</summary>
		LinkOut		= 0,
		/// <summary>リンク参加中</summary>
		LinkIn		= 1,
		/// <summary>モニタリンク中</summary>
		LinkMonitor	= 2,
		/// <summary>リンク参加受付中</summary>
		LinkInWait	= 3
	}
}
