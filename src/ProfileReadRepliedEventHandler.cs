/*
 * Declares the handler signature that takes a sender and a ProfileReadRepliedEventArgs.
 */
namespace DALMEZA.FLnetCtrl
{
    public delegate void ProfileReadRepliedEventHandler(object sender, ProfileReadRepliedEventArgs e);
}
