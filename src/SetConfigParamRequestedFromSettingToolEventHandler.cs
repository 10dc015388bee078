namespace DALMEZA.FLnetCtrl
{
	// 標準支援ツールから構成パラメータ設定要求電文が送信されてきた時に発生するイベントのハンドラです。
	public delegate void SetConfigParamRequestedFromSettingToolEventHandler(object sender, SetConfigParamRequestedFromSettingToolEventArgs e);
}
