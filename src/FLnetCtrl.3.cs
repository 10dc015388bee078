using System.Windows.Forms;

namespace DALMEZA.FLnetCtrl
{
}
