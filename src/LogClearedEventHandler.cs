namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログクリアイベントのデリゲート
	/// </summary>
	public delegate void LogClearedEventHandler(object sender, LogClearedEventArgs e);
}
