namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// スレーブノード入力データ変化検出イベントのデリゲート
	/// </summary>
	public delegate void InputDataChangedEventHandler(object sender, SlaveEventArgs e);
}
