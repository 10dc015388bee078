namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// 設定ツールからのネットワークパラメータライト要求受信イベントのデリゲート
	/// </summary>
	public delegate void NetParamWriteRequestedFromSettingToolEventHandler(object sender, NetParamWriteRequestedFromSettingToolEventArgs e);
}
