namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// スレーブノード入力ステータス変化検出イベントのデリゲート
	/// </summary>
	public delegate void InputStatusChangedEventHandler(object sender, SlaveEventArgs e);
}
