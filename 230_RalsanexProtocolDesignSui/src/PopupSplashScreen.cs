using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Splash screen that a SUI application shows while it starts.
	/// </summary>
	public class PopupSplashScreen : Form
	{
	}
}
