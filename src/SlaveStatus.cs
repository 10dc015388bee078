using System;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>スレーブノードのステータス情報を表します。</summary>
	public struct SlaveStatus
	{
		/// <summary>入力128ポイントのステータス情報を表します。</summary>
		public uint InputPoint;
		/// <summary>出力128ポイントのステータス情報を表します。</summary>
		public uint OutputPoint;
		/// <summary>応答遅延値が最大のマスターのノード番号を表します。</summary>
		public System.UInt16 MasterNodeNo;
		/// <summary>マスター停止要求によってスレーブノードが出力OFFになった状態であるかどうかを表します。</summary>
		public System.Boolean MasterOffOutput;
		/// <summary>リモートノードのリセット時等に出力OFFになった状態であるかどうかを表します。</summary>
		public System.Boolean RemoteOffOutput;
		/// <summary>リモートノードのリセット実行の通知を受信した状態であるかどうかを表します。</summary>
		public System.Boolean RemoteOffInput;
		/// <summary>64ワード分の拡張用ステータスエリアの、空き領域を指し示す配列を表します。</summary>
		public System.UInt16[] FreeData;
		/// <summary>64ワード分の拡張用ステータスエリアの、汎用データ用領域を指し示す配列を表します。</summary>
		public System.UInt16[] GeneralPurpose;
	}
}
