using System;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
	/// <summary>
	/// Image cell exposed to automation as IAvsDataGridViewCell.
	/// </summary>
	class DataGridViewImageCellEx : DataGridViewImageCell, IAvsDataGridViewCell
	{
		/// <summary>
		/// Defaults to treating the value as an Image, not an Icon.
		/// </summary>
		public DataGridViewImageCellEx()
			: this(false)
		{
		}

		public DataGridViewImageCellEx(bool valueIsIcon)
			: base(valueIsIcon)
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
