namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ネットワークパラメータライト応答イベントのデリゲート
	/// </summary>
	public delegate void NetParamWriteRepliedEventHandler(object sender, NetParamWriteRepliedEventArgs e);
}
