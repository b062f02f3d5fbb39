/*
 * A dialog for entering a hexadecimal value, built from a value edition control, a hexadecimal
 * keypad, a range information panel and OK/Cancel buttons, with localized button captions.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class HexadecimalTextInputForm : TextInputForm
    {
        #region Constructor

        public HexadecimalTextInputForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets the literal "OK" and "Cancel" captions;
            // run earlier, these resource strings would be overwritten.
            SetStrings();
            m_editionControl = m_standardValueEditionControl;
        }

        #endregion

        #region Strings

        private void SetStrings()
        {
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
        }

        #endregion

        #region Properties

        public RangeInputInformationControl RangeInputInformationControl { get { return m_rangeInputInformationControl; } }

        #endregion

        #region Event Handler Stubs

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            OnHelpButtonPressed();
        }

        #endregion
    }
}
