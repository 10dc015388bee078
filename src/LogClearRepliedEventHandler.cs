namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログデータクリア応答イベントのデリゲート
	/// </summary>
	public delegate void LogClearRepliedEventHandler(object sender, LogClearRepliedEventArgs e);
}
