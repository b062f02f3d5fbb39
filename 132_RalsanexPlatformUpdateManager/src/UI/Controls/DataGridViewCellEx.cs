using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
    /// <summary>
    /// Represents a DataGridView cell that interacts with the data that is displayed in its control. 
    /// Contains the extended properties to support Automation from VCTestStudio.</summary>
    /// <remarks>
    /// This class also adds properties to access the values of DataGridViewRows.
    /// </remarks>
    internal class DataGridViewCellEx : DataGridViewCell, IAvsDataGridViewCell 
    {
        public DataGridViewCellEx()
            : base()
        {
        }

        #region IAvsDataGridViewCell Members

        /// <summary>
        /// Explicit implementation so automation reaches the cell's Value through the interface
        /// without adding public members. Reads and writes go straight to the base cell.
        /// </summary>
        object IAvsDataGridViewCell.Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Reports the base cell's value type unchanged, so automation sees the same type the grid
        /// uses for formatting and parsing.
        /// </summary>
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
