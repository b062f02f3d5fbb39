using System.Windows.Forms;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Group box of the SUI pages and dialogs.
	/// </summary>
	public class SuiGroupBox : GroupBox
	{
	}
}
