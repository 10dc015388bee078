namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// スレーブノードリンク参加イベントのデリゲート
	/// </summary>
	public delegate void LinkInSlaveEventHandler(object sender, SlaveEventArgs e);
}
