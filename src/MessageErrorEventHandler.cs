namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メッセージエラーイベントのデリゲート
	/// </summary>
	public delegate void MessageErrorEventHandler(object sender, MessageErrorEventArgs e);
}
