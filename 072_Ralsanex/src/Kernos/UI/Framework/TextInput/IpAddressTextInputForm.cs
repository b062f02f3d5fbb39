/*
 * Dialog for entering an IP address. The constructor builds the designer controls, swaps the
 * button captions for resource strings, hands the IP edition control to m_editionControl and
 * disables the plus/minus key. Two getters expose the edition and range-information controls to
 * callers.
 */
using System;

using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    internal partial class IpAddressTextInputForm : TextInputForm
    {
        public IpAddressTextInputForm()
        {
            this.InitializeComponent();

            // Must run after InitializeComponent, which sets the captions to literal "OK" and
            // "Cancel" that this replaces.
            this.SetStrings();

            m_editionControl = m_ipAddressEditionControl;

            // The designer sets this to true, so it only takes effect after InitializeComponent.
            m_ipAddressKeypadControl.PlusMinusButtonEnabled = false;
        }

        private void SetStrings()
        {
            m_btnOK.Text = Resources.OK;
            m_btnCancel.Text = Resources.Cancel;
        }

        public RangeInputInformationControl RangeInputInformationControl
        {
            get { return m_rangeInputInformationControl; }
        }

        public IpAddressEditionControl IpAddressEditionControl
        {
            get { return m_ipAddressEditionControl; }
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            this.OnHelpButtonPressed();
        }
    }
}
