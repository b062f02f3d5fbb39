using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.Automation;

namespace Ralsanex.Platform.UpdateManager.UI.Controls
{
    /// <summary>
    /// Represents a System.Windows.Forms.CheckBox cell in a DataGridViewCellEx.
    /// Contains the extended properties to support Automation from VCTestStudio.</summary>
    /// <remarks>
    /// This class inherits from the System.Windows.Forms.DataGridViewCheckBoxCell class.
    /// The class also re-exposes partially hidden properties to implement the proper IAvsDataGridViewCell 
    /// interface and allow automation usage through VCTestStudio.
    /// </remarks>
    internal class DataGridViewCheckBoxCellEx : DataGridViewCheckBoxCell, IAvsDataGridViewCell
	{
        #region Constructors(2)

		/// <summary>
		/// With no argument the cell is a two-state check box, the same as passing false.
		/// </summary>
		public DataGridViewCheckBoxCellEx()
            : base(false)
        {
        }

        public DataGridViewCheckBoxCellEx(bool threeState)
            : base(threeState)
        {
        }

        #endregion Constructors

        #region Methods(4)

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

        /// <summary>
        /// The base value type depends on the three-state choice made in the constructor.
        /// Automation must set values of that type, or setting Value may fail.
        /// </summary>
        Type IAvsDataGridViewCell.ValueType
        {
            get
            {
                return base.ValueType;
            }
        }

        #endregion

        #endregion Methods
	}
}
