/*
 * Hosts the VT number dialog: the VT edition control, a decimal keypad, a range and step
 * information panel, and OK and Cancel buttons. The constructor builds the layout, localizes the
 * buttons and points the inherited m_editionControl field at the VT control. Two properties expose
 * the range panel and the VT control to the code that builds presenters.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Events;
using Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Managers;
using Ralsanex.Kernos.UI.Framework.HotkeyRegisteringClasses.Constants;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    internal partial class VtNumberTextInputForm : TextInputForm
    {
        public VtNumberTextInputForm()
        {

            InitializeComponent();
            // Runs after InitializeComponent so that the localized OK and Cancel texts replace the
            // designer's.
            SetStrings();

            // Inherited TextInputForm members that use m_editionControl then act on the VT
            // control.
            m_editionControl = m_vtEditionControl;
        }

        private void SetStrings()
        {
            m_btnOK.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.OK;
            m_btnCancel.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.Cancel;
        }

        public RangeAndStepInputInformationControl RangeInputInformationControl
        {
            get
            {
                return m_rangeInputInformationControl;
            }
        }

        public VtNumberEditionControl VtNumberEditionControl
        {
            get
            {
                return m_vtEditionControl;
            }
        }
    }
}
