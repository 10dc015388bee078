namespace DALMEZA.FLnetCtrl
{
	// ユーザーが定義した受信電文が受信された時に発生するイベントのハンドラです。
	public delegate void UserMessageReceivedEventHandler(object sender, UserMessageReceivedEventArgs e);
}
