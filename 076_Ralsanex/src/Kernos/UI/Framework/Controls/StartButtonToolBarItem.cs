/*
 * Paints a toolbar item by drawing mode: Control mode uses the base painting, and any other mode
 * draws start-button styling through ControlPainter from the item's state, focus and selection
 * flag.
 */
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core.Collections;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
	public class StartButtonToolBarItem : ToolBarItem
	{
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			ISelectionPainter sp = this;
			// The focus cue is suppressed while the selection painter is drawing a selection.
			bool bFocus = !sp.PaintSelection && this.Focused;

			switch (this.DrawingMode)
			{
				case ToolBarItemDrawingModes.Control:
					base.OnPaint (e);
					break;

				default:
					ToolBarItemState m_State = this.State;
					ControlPainter.InternalDrawStartButtonToolBarItem (e.Graphics, this, m_State, bFocus, sp.PaintSelection);
					break;
			}
		}
	}
}
