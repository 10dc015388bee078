namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// スレーブノードリンク離脱イベントのデリゲート
	/// </summary>
	public delegate void LinkOutSlaveEventHandler(object sender, SlaveEventArgs e);
}
