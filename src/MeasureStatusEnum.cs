namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// 計測状態の定義
	/// </summary>
	public enum MeasureStatusEnum
	{
		/// <summary>停:計測中→停止中</summary>
		StartStop = 0,
		/// <summary>開:計測中⇔停止中</summary>
		StopStart = 1,
		/// <summary>続:計測中→計測中</summary>
		StartStart = 2,
	}
}
