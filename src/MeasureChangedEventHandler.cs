namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// 計測状態変化検出イベントのデリゲート
	/// </summary>
	public delegate void MeasureChangedEventHandler(object sender, MeasureChangedEventArgs e);
}
