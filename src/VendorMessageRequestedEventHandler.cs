namespace DALMEZA.FLnetCtrl
{
	// ベンダー固有メール要求電文を受信した時に発生するイベントのハンドラです。
	public delegate void VendorMessageRequestedEventHandler(object sender, VendorMessageRequestedEventArgs e);
}
