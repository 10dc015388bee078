namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メッセージ折返し応答イベントのデリゲート
	/// </summary>
	public delegate void MessageEchoRepliedEventHandler(object sender, MessageEchoRepliedEventArgs e);
}
