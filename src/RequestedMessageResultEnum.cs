namespace DALMEZA.FLnetCtrl
{
    /// <summary>主局からの設定要求に対して返信する値を表します。</summary>
    public enum RequestedMessageResultEnum
    {
        /// <summary>実行を許可を返します。</summary>
        Enable = 0,
        /// <summary>実行を禁止を返します。</summary>
        Disable = 1
    }
}
