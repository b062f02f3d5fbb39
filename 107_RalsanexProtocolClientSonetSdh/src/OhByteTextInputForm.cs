#region Using Directives
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Form hosting OhByteEditionControl
    /// </summary>
    internal partial class OhByteTextInputForm : TextInputForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OhByteTextInputForm"/> class.
        /// </summary>
        public OhByteTextInputForm()
        {
            InitializeComponent();
            SetStrings();
            // The designer creates m_ohByteEditionControl inside InitializeComponent. The base
            // form's m_editionControl can only point at it after that call.
            m_editionControl = m_ohByteEditionControl;
        }

        /// <summary>
        /// Sets the strings.
        /// </summary>
        private void SetStrings()
        {
			// The designer's literal "OK" and "Cancel" are replaced with the shared TextInput
			// resources.
			m_btnOK.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.OK;
			m_btnCancel.Text = Ralsanex.Kernos.UI.Framework.TextInput.Properties.Resources.Cancel;
		}

        /// <summary>
        /// Gets the range input information control.
        /// </summary>
        /// <value>The range input information control.</value>
        public RangeInputInformationControl RangeInputInformationControl
        {
            get
            {
                // Exposed so the owner can fill in the range hint shown above the keypad.
                return m_rangeInputInformationControl;
            }
        }

        /// <summary>
        /// Gets the OhByte edition control.
        /// </summary>
        /// <value>The OH byte edition control.</value>
        public OhByteEditionControl OhByteEditionControl
        {
            get
            {
                return m_ohByteEditionControl;
            }
        }
    }
}
