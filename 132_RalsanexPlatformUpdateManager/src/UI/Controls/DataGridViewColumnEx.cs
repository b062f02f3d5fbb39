using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
    /// <summary>
    /// Represents a DataGridView column that holds DataGridViewColumnEx.
    /// Contains the extended properties to support Automation from VCTestStudio.</summary>
    /// <remarks>A DataGridViewColumnEx is created either by setting the property to an object of a DataGridViewColumnEx or by setting the CellTemplate property to an object of a type that inherits from DataGridViewColumnEx.
    /// </remarks>
    internal class DataGridViewColumnEx : DataGridViewColumn, IAvsDataGridViewColumn
    {
        #region [ Class Constructor ]

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DataGridViewColumnEx()
            : base(new DataGridViewCellEx())
        {
            
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="dataGridViewCell">The cells associated with the custom column. </param>
        public DataGridViewColumnEx(DataGridViewCell dataGridViewCell)
            : base(dataGridViewCell)
        {
            
        }

        #endregion
        /// <summary>
        /// Gets or sets the cell template for this column.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public override DataGridViewCell CellTemplate
        {
            // The attributes keep the template out of designer serialization and the property
            // grid. Get and set pass straight to the base column.
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

        #region IAvsDataGridViewColumn Members

        /// <summary>
        /// Name and HeaderText can only be read through the interface, so automation cannot rename
        /// a column or change its header. SortMode can be read and set.
        /// </summary>
        string IAvsDataGridViewColumn.Name
        {
            get
            {
                return base.Name;
            }
        }

        string IAvsDataGridViewColumn.HeaderText
        {
            get
            {
                return base.HeaderText;
            }
        }

        /// <summary>
        /// The base setter may throw if the owning grid's selection mode does not allow sorting on
        /// this column.
        /// </summary>
        DataGridViewColumnSortMode IAvsDataGridViewColumn.SortMode
        {
            get
            {
                return base.SortMode;
            }
            set
            {
                base.SortMode = value;
            }
        }


        #endregion
    }
}
