using System.Drawing.Design;

namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// プロパティ類
	/// </summary>
	public partial class FLnetCtrl
	{
	}
}
