/*
 * Finishes the plain text dialog: after the designer builds the controls, OK and Cancel captions
 * come from localized resources and the standard value control is handed to the base form as its
 * edition control.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Drawing;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	partial class StringTextInputForm : TextInputForm
	{
		public StringTextInputForm()
		{
			InitializeComponent();

			SetStrings();

			m_editionControl = m_standardValueEditionControl;
		}

		private void SetStrings()
		{
			m_btnOK.Text = Resources.OK;
			m_btnCancel.Text = Resources.Cancel;
		}

		public MaxCharInputInformationControl MaxCharInputInformationControl
		{
			get { return m_maxCharInputInformationControl; }
		}

		private void m_btnHelp_Click(object sender, EventArgs e)
		{
			this.OnHelpButtonPressed();
		}
	}
}
