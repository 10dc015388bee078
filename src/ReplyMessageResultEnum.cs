/*
 * Gives the three reply results the fixed integer codes 0, 1 and 2.
 */
namespace DALMEZA.FLnetCtrl
{
    public enum ReplyMessageResultEnum
    {
        Normal = 0,
        Error = 1,
        NotSupport = 2
    }
}
