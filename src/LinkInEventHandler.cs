namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンク参加イベントのデリゲート
	/// </summary>
	public delegate void LinkInEventHandler(object sender, LinkInEventArgs e);
}
