/*
 * Text box cell whose value and value type automation code reads and writes through
 * IAvsDataGridViewCell, passing straight to the base cell.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
	class DataGridViewTextBoxCellEx : DataGridViewTextBoxCell, IAvsDataGridViewCell
	{
		public DataGridViewTextBoxCellEx()
			: base()
		{
		}

		#region IAvsDataGridViewCell Members

		object IAvsDataGridViewCell.Value
		{
			get
			{
				return this.Value;
			}

			set
			{
				this.Value = value;
			}
		}

		Type IAvsDataGridViewCell.ValueType
		{
			get
			{
				return base.ValueType;
			}
		}

		#endregion
	}
}
