namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// メソッドの戻り値を示す定数
	/// </summary>
	public enum MethodReturnEnum
	{
		/// <summary>失敗:不明なエラー</summary>
		Unknown					= -1,
		/// <summary>失敗:メソッドの内部で呼び出す各クラスで例外が発生した</summary>
		InnerException			= -2,
		/// <summary>正常</summary>
		Normal					= 0,
		/// <summary>失敗:無効な引数では実行できない</summary>
		InvalidParameter		= 1,
		/// <summary>失敗:自ノードリンク離脱中</summary>
		MyNodeLinkOut			= 2,
		/// <summary>失敗:自ノードリンク参加済み</summary>
		MyNodeLinkIn			= 3,
		/// <summary>失敗:応答先ノードはリンク離脱中</summary>
		TargetNodeLinkOut		= 4,
		/// <summary>失敗:送信バッファにデータがのこっている</summary>
		SendBusy				= 5,
		/// <summary>失敗:ベンダ固有メッセージのサポートの実装をしていない</summary>
		VendorMessageNotSupport	= 6,
		/// <summary>失敗:設定ツールによる制限で実行できない</summary>
		SettingTool				= 7,
	}
}
