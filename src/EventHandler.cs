namespace DALMEZA.FLnetCtrl
{
    /// <summary>
    /// Common1Tags[Tagデータ取得成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void Common1TagEventHandler(object sender, Common1TagEventArgs e);
    /// <summary>
    /// Common2Tags[Tagデータ取得成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void Common2TagEventHandler(object sender, Common2TagEventArgs e);
    /// <summary>
    /// Common[新規情報取得成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void CommonChangedEventHandler(object sender, CommonChangedEventArgs e);
    /// <summary>
    /// BlockRead[応答受信成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void BlockReadRepliedEventHandler(object sender, BlockReadRepliedEventArgs e);
    /// <summary>
    /// BlockWrite[応答受信成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void BlockWriteRepliedEventHandler(object sender, BlockWriteRepliedEventArgs e);
    /// <summary>
    /// Block[新規情報取得成功]イベントの引数となるデリゲートメソッド
    /// </summary>
    public delegate void BlockChangedEventHandler(object sender, BlockChangedEventArgs e);
}
