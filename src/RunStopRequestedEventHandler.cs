/*
 * Declares the handler signature that takes a sender and a RunStopRequestedEventArgs.
 */
namespace DALMEZA.FLnetCtrl
{
    public delegate void RunStopRequestedEventHandler(object sender, RunStopRequestedEventArgs e);
}
