namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンク離脱イベントのデリゲート
	/// </summary>
	public delegate void LinkOutEventHandler(object sender, LinkOutEventArgs e);
}
