using System;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>スレーブノードについて、「局間データリンク機能」を考慮した設定情報を表します。</summary>
	public struct SlaveOutputStatus
	{
		/// <summary>遠隔操作を行うかどうかを表します。</summary>
		public System.Boolean RemoteControl;
		/// <summary>ステータス情報を設定します。</summary>
		public SlaveStatus OutputStatus;
	}
}
