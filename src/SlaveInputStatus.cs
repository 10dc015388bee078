using System;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>スレーブノードについて、「局間データリンク機能」を考慮したステータス情報を表します。</summary>
	public struct SlaveInputStatus
	{
		/// <summary>128ポイントステータス情報のブロック番号を表します。</summary>
		public System.UInt16 StatusNo;
		/// <summary>ステータス情報を取得します。</summary>
		public SlaveStatus InputStatus;
	}
}
