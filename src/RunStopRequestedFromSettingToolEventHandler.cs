namespace DALMEZA.FLnetCtrl
{
	// 標準支援ツールから運転停止要求電文が送信されてきた時に発生するイベントのハンドラです。
	public delegate void RunStopRequestedFromSettingToolEventHandler(object sender, RunStopRequestedFromSettingToolEventArgs e);
}
