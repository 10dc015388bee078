/*
 * Holds one pending echo-back request: SetRequest records the node number and data and then raises
 * Request, while ClearRequest lowers it and drops both, as the constructor does.
 */
namespace DALMEZA.FLnetCtrl
{
    /// <summary>
    /// エコーバック要求導通を表す構造体[PC側内部でのみ使用]
    /// </summary>
    internal class ReqEchoMessage
    {
        public bool			Request;
        public byte			NodeNo;
        public FLnetObject	Data;

        public ReqEchoMessage()
        {
            ClearRequest();
        }
        public void SetRequest(byte nNodeNo, FLnetObject oData)
        {
            NodeNo = nNodeNo;
            Data = oData;
            Request = true;
        }
        public void ClearRequest()
        {
            Request = false;
            NodeNo = 0;
            Data = null;
        }
    }
}
