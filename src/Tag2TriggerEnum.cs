namespace DALMEZA.FLnetCtrl
{
	/// <summary>Tag2イベントがどんな状態の時にイベントを発生させるかを表します</summary>
	public enum Tag2TriggerEnum
	{
		/// <summary>指定値によるWORD値下限感知</summary>
		WordLower = 0,
		/// <summary>指定値によるWORD値上限感知</summary>
		WordOver = 1,
		/// <summary>WORD値変化感知</summary>
		WordChange = 2
	}
}
