/*
 * Carries one focus move: the control that has focus, the control that will receive it, and the
 * direction. Only NextFocusedControl can be changed after construction.
 */
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
	public class NavigationOperation
	{
		public NavigationOperation(Control currentFocusedControl, Control nextFocusedControl, NavigationDirection navigationDirection)
		{
			this.CurrentFocusedControl = currentFocusedControl;
			this.NextFocusedControl = nextFocusedControl;
			this.NavigationDirection = navigationDirection;
		}

		public Control CurrentFocusedControl { get; private set; }

		public Control NextFocusedControl { get; set; }
		
		public NavigationDirection NavigationDirection { get; private set; }
	}
}
