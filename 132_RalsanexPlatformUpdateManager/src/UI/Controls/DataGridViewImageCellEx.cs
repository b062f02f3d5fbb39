/*
 * Image cell that automation code reads and writes as an IAvsDataGridViewCell; when the cell is
 * not set to hold icons, an Icon value is turned into a bitmap before the base cell formats it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
	class DataGridViewImageCellEx : DataGridViewImageCell, IAvsDataGridViewCell
	{
		public DataGridViewImageCellEx()
			: this(false)
		{
		}

		/// <summary>
		/// valueIsIcon goes to the base cell; the parameterless constructor passes false, so icon
		/// values get converted in GetFormattedValue.
		/// </summary>
		public DataGridViewImageCellEx(bool valueIsIcon)
			: base(valueIsIcon)
		{
		}

		/// <summary>
		/// An icon value (the Pass and Failed images) is shown as its bitmap, as the icon's type converter gives it.
		/// </summary>
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			return base.GetFormattedValue(value is Icon && !ValueIsIcon ? ((Icon)value).ToBitmap() : value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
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
