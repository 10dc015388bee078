namespace DALMEZA.FLnetCtrl
{
	// ベンダー固有データ応答/再送要求電文を受信した時に発生するイベントのハンドラです。
	public delegate void VendorMessageRepliedEventHandler(object sender, VendorMessageRepliedEventArgs e);
}
