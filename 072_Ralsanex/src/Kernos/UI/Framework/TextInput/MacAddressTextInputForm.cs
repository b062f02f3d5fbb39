/*
 * Builds the MAC address entry dialog: an edition control at the top, a range information strip, a
 * hexadecimal keypad with its colon key enabled, and OK and Cancel buttons set as the form's
 * accept and cancel buttons. Properties expose the edition and range controls so presenters can
 * attach to them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	internal class MacAddressTextInputForm : TextInputForm
	{
		private System.ComponentModel.IContainer components;

		private HexadecimalKeypadControl      m_hexadecimalKeypadControl;
		private RangeInputInformationControl  m_rangeInputInformationControl;
		private XButton                       m_btnCancel;
		private XButton                       m_btnOK;
		private MacAddressEditionControl      m_macAddressEditionControl;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code should not be considered when evaluating coupling between classes.")]
		private void InitializeComponent()
		{
			m_hexadecimalKeypadControl = new HexadecimalKeypadControl();
			m_rangeInputInformationControl = new RangeInputInformationControl();
			m_btnCancel = new XButton();
			m_btnOK = new XButton();
			m_macAddressEditionControl = new MacAddressEditionControl();
			SuspendLayout();
			// 
			// m_hexadecimalKeypadControl
			// 
			m_hexadecimalKeypadControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_hexadecimalKeypadControl.BackColor = Color.Transparent;
			m_hexadecimalKeypadControl.ColonButtonEnabled = true;
			m_hexadecimalKeypadControl.Location = new Point(85, 154);
			m_hexadecimalKeypadControl.Name = "m_hexadecimalKeypadControl";
			m_hexadecimalKeypadControl.Size = new Size(279, 235);
			m_hexadecimalKeypadControl.TabIndex = 3;
			// 
			// m_rangeInputInformationControl
			// 
			m_rangeInputInformationControl.BackColor = Color.Transparent;
			m_rangeInputInformationControl.Location = new Point(12, 104);
			m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
			m_rangeInputInformationControl.Size = new Size(398, 44);
			m_rangeInputInformationControl.TabIndex = 6;
			// 
			// m_btnCancel
			// 
			m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_btnCancel.AvsRegistrationName = null;
			m_btnCancel.DialogResult = DialogResult.Cancel;
			m_btnCancel.Font = new Font("Tahoma", 9F);
			m_btnCancel.ForeColor = Color.FromArgb(0, 0, 0);
			m_btnCancel.Location = new Point(351, 413);
			m_btnCancel.Name = "m_btnCancel";
			m_btnCancel.Size = new Size(95, 32);
			m_btnCancel.TabIndex = 5;
			m_btnCancel.Text = "Cancel";
			m_btnCancel.UseVisualStyleBackColor = true;
			// 
			// m_btnOK
			// 
			m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_btnOK.AvsRegistrationName = null;
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnOK.Font = new Font("Tahoma", 9F);
			m_btnOK.ForeColor = Color.FromArgb(0, 0, 0);
			m_btnOK.Location = new Point(250, 413);
			m_btnOK.Name = "m_btnOK";
			m_btnOK.Size = new Size(95, 32);
			m_btnOK.TabIndex = 4;
			m_btnOK.Text = "OK";
			m_btnOK.UseVisualStyleBackColor = true;
			// 
			// m_macAddressEditionControl
			// 
			m_macAddressEditionControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_macAddressEditionControl.BackColor = Color.Transparent;
			m_macAddressEditionControl.Location = new Point(12, 12);
			m_macAddressEditionControl.Name = "m_macAddressEditionControl";
			m_macAddressEditionControl.Size = new Size(434, 86);
			m_macAddressEditionControl.TabIndex = 2;
			m_macAddressEditionControl.TitleLabelText = "MAC Address";
			// 
			// MacAddressTextInputForm
			// 
			AcceptButton = m_btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			CancelButton = m_btnCancel;
			ClientSize = new Size(457, 457);
			Controls.Add(m_btnCancel);
			Controls.Add(m_btnOK);
			Controls.Add(m_hexadecimalKeypadControl);
			Controls.Add(m_macAddressEditionControl);
			Controls.Add(m_rangeInputInformationControl);
			Name = "MacAddressTextInputForm";
			Text = "IP Address Text Input Form";
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// SetStrings runs after InitializeComponent, so the resource texts replace the designer's
		/// fixed OK and Cancel captions. The edition control is then handed to the base class
		/// through m_editionControl.
		/// </summary>
		public MacAddressTextInputForm()
		{
			InitializeComponent();
			SetStrings();

			m_editionControl = m_macAddressEditionControl;
		}

		private void SetStrings()
		{
			m_btnOK.Text = Properties.Resources.OK;
			m_btnCancel.Text = Properties.Resources.Cancel;
		}

		public RangeInputInformationControl RangeInputInformationControl
		{
			get { return m_rangeInputInformationControl; }
		}

		public MacAddressEditionControl MacAddressEditionControl
		{
			get { return m_macAddressEditionControl; }
		}

		private void m_btnHelp_Click(object sender, EventArgs e)
		{
			OnHelpButtonPressed();
		}
	}
}
