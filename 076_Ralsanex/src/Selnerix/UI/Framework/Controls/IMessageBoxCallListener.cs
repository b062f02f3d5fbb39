/*
 * Callbacks made before and after a message box is shown. The after call also receives the
 * DialogResult.
 */
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public interface IMessageBoxCallListener
	{
		void OnBeforeMessageBoxShow(string text, string caption, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
		void OnAfterMessageBoxShow(string text, string caption, string title, MessageBoxButtons buttons, MessageBoxIcon icon, DialogResult result);
	}
}
