using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Dialog that shows the command-line help of a SUI application.
	/// </summary>
	public class PopupCommandLineHelp : Form
	{
	}
}
