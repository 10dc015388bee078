namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ネットワークパラメータライト要求受信イベントのデリゲート
	/// </summary>
	public delegate void NetParamWriteRequestedEventHandler(object sender, NetParamWriteRequestedEventArgs e);
}
