namespace DALMEZA.FLnetCtrl
{
}
