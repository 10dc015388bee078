namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// 汎用通信ログデータ構造体
	/// </summary>
	public struct LogSendRecv
	{
		/// <summary>送信正常フレーム数</sumamry>
		public uint SendData;
		/// <summary>ソケットエラー等により送信できないフレーム数</sumamry>
		public uint SendSockErr;
		/// <summary>受信正常フレーム数</sumamry>
		public uint RecvData;
		/// <summary>ソケットエラー等により受信できなかったフレーム数</sumamry>
		public uint RecvSockErr;
	}
}
