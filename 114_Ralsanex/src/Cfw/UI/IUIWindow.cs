using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Cfw.UI
{
	/// <summary>
	/// The window a UI view shows in; calls into it are marshalled to its thread.
	/// </summary>
	public interface IUIWindow : ISynchronizeInvoke
	{
		/// <summary>The control of the window.</summary>
		Control GetControl();

		/// <summary>Runs a delegate that takes no argument on the window's thread.</summary>
		object Invoke(System.Delegate method);
	}
}
