namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ノードのリンク状態を示す定数
	/// </summary>
	public enum NodeLinkStateEnum
	{
		/// <summary>リンク離脱中</summary>
		LinkOut					= 0,
		/// <summary>リンク参加中</summary>
		LinkIn					= 1,
		/// <summary>異常状態</summary>
		InvalidTM				= 2,
	}
}
