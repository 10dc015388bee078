namespace DALMEZA.FLnetCtrl
{
	// 標準支援ツールからリセットノード要求電文が送信されてきた時に発生するイベントのハンドラです。
	public delegate void ResetNodeRequestedFromSettingToolEventHandler(object sender, ResetNodeRequestedFromSettingToolEventArgs e);
}
