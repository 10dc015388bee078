namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// リンク状態ログデータ構造体
	/// </summary>
	public struct LogLink
	{
		/// <summary>リンク参加後経過時間(初期化後Ver.3.0-Ver.4の場合は[ms]、Ver.5以上の場合は[s])</summary>
		public uint ElapseTime;
		/// <summary>参加決定待ちフレーム数</sumamry>
		public uint WaitFrame;
		/// <summary>IO参加回数</sumamry>
		public uint LinkIn;
		/// <summary>IO離脱(他ノード)回数</sumamry>
		public uint LinkOut;
		/// <summary>トークンによるリンク離脱回数</sumamry>
		public uint LinkOutBySkip;
		/// <summary>自ノードのリンク参加時に、他ノードが自動参加した回数</sumamry>
		public uint AnotherLinkOut;
	}
}
