namespace DALMEZA.FLnetCtrl
{
	// FLnetネットワークを介しての送信が完了した時に発生するイベントのハンドラです。
	public delegate void SendCompletedEventHandler(object sender, SendCompletedEventArgs e);
}
