namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンクエラーイベントのデリゲート
	/// </summary>
	public delegate void LinkErrorEventHandler(object sender, LinkErrorEventArgs e);
}
