namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// ネットワークパラメータリード応答イベントのデリゲート
	/// </summary>
	public delegate void NetParamReadRepliedEventHandler(object sender, NetParamReadRepliedEventArgs e);
}
