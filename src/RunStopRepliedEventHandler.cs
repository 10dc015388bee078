/*
 * Declares the handler signature that takes a sender and a RunStopRepliedEventArgs.
 */
namespace DALMEZA.FLnetCtrl
{
    public delegate void RunStopRepliedEventHandler(object sender, RunStopRepliedEventArgs e);
}
