namespace DALMEZA.FLnetCtrl
{
	/// <summary>Tag1イベントがどんな状態の時にイベントを発生させるかを表します</summary>
	public enum Tag1TriggerEnum
	{
		/// <summary>Bit=ONを感知した時</summary>
		BitOn = 0,
		/// <summary>Bit=OFFを感知した時</summary>
		BitOff = 1,
		/// <summary>Bit=ON,OFFのON,OFF時両方</summary>
		BitOnOff = 2
	}
}
