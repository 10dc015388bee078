namespace DALMEZA.FLnetCtrl
{
	// 標準支援ツールからI/O情報設定要求電文が送信されてきた時に発生するイベントのハンドラです。
	public delegate void SetIORequestedFromSettingToolEventHandler(object sender, SetIORequestedFromSettingToolEventArgs e);
}
