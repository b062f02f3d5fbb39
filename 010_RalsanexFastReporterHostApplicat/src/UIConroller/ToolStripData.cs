/*
 * Wraps a ToolStrip together with layout numbers parsed from its Tag and a snapshot of its
 * visibility.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
	internal class ToolStripData
	{
		private int controlSequenceNumber;
		public int ControlSequenceNumber
		{
			get
			{
				return controlSequenceNumber;
			}
			set
			{
				controlSequenceNumber = value;
			}
		}
		private int rowNumber;
		public int RowNumber { get { return rowNumber; } set { rowNumber = value; } }
		private ToolStrip toolStrip;
		public ToolStrip ToolStrip { get { return toolStrip; } set { toolStrip = value; } }
		public ToolStripData(ToolStrip toolStrip)
		{
			string[] toolStripTag = Convert.ToString(toolStrip.Tag).Split(',');
			// For a tag such as "3,1", ControlSequenceNumber becomes 3 and RowNumber 1. With no
			// tag or no comma, both stay 0. A non-numeric part throws a FormatException.
			if (!String.IsNullOrEmpty(Convert.ToString(toolStrip.Tag)) && Convert.ToString(toolStrip.Tag).Contains(","))
			{
				this.controlSequenceNumber = Convert.ToInt16(toolStripTag[0]);
				this.rowNumber = Convert.ToInt16(toolStripTag[1]);
			}
			
			// Visibility is read only once here, and setting Visible later changes only this
			// object.
			visible = toolStrip.Visible;
			this.toolStrip = toolStrip;
		}

		private bool visible;
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}
	}
}
