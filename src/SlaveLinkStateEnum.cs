namespace DALMEZA.FLnetCtrl
{
	/// <summary>スレーブノードについて、「局間データリンク機能」を考慮した通信状態を表します。</summary>
	public enum SlaveLinkStateEnum
	{
		/// <summary>受信側が「局間データリンク機能」を考慮した通信状態であることを表します。</summary>
		LinkOut = 0,
		/// <summary>送信側が「局間データリンク機能」を考慮した通信状態であることを表します。</summary>
		LinkIn = 1,
		/// <summary>スレーブノードではない、または「局間データリンク機能」を考慮しない通信状態であることを表します。</summary>
		NotSlave = 2
	}
}
