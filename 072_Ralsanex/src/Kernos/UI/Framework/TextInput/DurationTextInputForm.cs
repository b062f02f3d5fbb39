/*
 * Finishes the duration dialog: after the designer builds the controls, button captions come from
 * localized resources, the duration control becomes the base form's edition control with the
 * requested format, and the keypad's sign and decimal point buttons are turned off even though the
 * designer enables them.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	partial class DurationTextInputForm : TextInputForm
	{
		public DurationTextInputForm(DurationFormatType durationFormatType)
		{
			InitializeComponent();

			SetStrings();

			m_editionControl = m_durationEditionControl;
			m_durationEditionControl.DurationFormatType = durationFormatType;
			m_durationKeypadControl.PlusMinusButtonEnabled = false;
			m_durationKeypadControl.DotButtonEnabled = false;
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

		public DurationEditionControl DurationEditionControl
		{
			get { return m_durationEditionControl; }
		}

		private void m_btnHelp_Click(object sender, EventArgs e)
		{
			this.OnHelpButtonPressed();
		}
	}
}
