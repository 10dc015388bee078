namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ログデータリード応答イベントのデリゲート
	/// </summary>
	public delegate void LogReadRepliedEventHandler(object sender, LogReadRepliedEventArgs e);
}
