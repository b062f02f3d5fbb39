/*
 * Password entry dialog made of a masked value edition control (IsPassword set), a min/max
 * character information panel, and OK/Cancel buttons wired as the accept and cancel buttons. The
 * constructor builds the controls, localizes the button captions, and hands the edition control to
 * the inherited m_editionControl. Unlike the decimal form it has no keypad.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
  /// <summary>
  /// Text input form for strings. Used for passwords. No presets
  /// </summary>
  class PasswordStringTextInputForm : TextInputForm
  {
    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;
    private StandardValueEditionControl m_standardValueEditionControl;
    private MinMaxCharInputInformationControl m_minMaxCharInputInformationControl;
    private XButton m_btnCancel;
    private XButton m_btnOK;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.m_standardValueEditionControl = new StandardValueEditionControl();
      this.m_minMaxCharInputInformationControl = new MinMaxCharInputInformationControl();
      this.m_btnCancel = new XButton();
      this.m_btnOK = new XButton();
      this.SuspendLayout();
      // 
      // m_standardValueEditionControl
      // 
      this.m_standardValueEditionControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.m_standardValueEditionControl.BackColor = Color.Transparent;
      this.m_standardValueEditionControl.IsPassword = true;
      this.m_standardValueEditionControl.Location = new Point(12, 12);
      this.m_standardValueEditionControl.Name = "m_standardValueEditionControl";
      this.m_standardValueEditionControl.Size = new Size(370, 54);
      this.m_standardValueEditionControl.TabIndex = 2;
      this.m_standardValueEditionControl.TitleLabelText = "Value";
      // 
      // m_minMaxCharInputInformationControl
      // 
      this.m_minMaxCharInputInformationControl.BackColor = Color.Transparent;
      this.m_minMaxCharInputInformationControl.Location = new Point(12, 63);
      this.m_minMaxCharInputInformationControl.MaxChar = 0;
      this.m_minMaxCharInputInformationControl.MinChar = 0;
      this.m_minMaxCharInputInformationControl.Name = "m_minMaxCharInputInformationControl";
      this.m_minMaxCharInputInformationControl.Size = new Size(232, 50);
      this.m_minMaxCharInputInformationControl.TabIndex = 6;
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.m_btnCancel.AvsRegistrationName = null;
      this.m_btnCancel.DialogResult = DialogResult.Cancel;
      this.m_btnCancel.Font = new Font("Tahoma", 9F);
      this.m_btnCancel.ForeColor = Color.FromArgb(0, 0, 0);
      this.m_btnCancel.Location = new Point(285, 101);
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.Size = new Size(95, 32);
      this.m_btnCancel.TabIndex = 5;
      this.m_btnCancel.Text = "Cancel";
      this.m_btnCancel.UseVisualStyleBackColor = true;
      // 
      // m_btnOK
      // 
      this.m_btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.m_btnOK.AvsRegistrationName = null;
      this.m_btnOK.DialogResult = DialogResult.OK;
      this.m_btnOK.Font = new Font("Tahoma", 9F);
      this.m_btnOK.ForeColor = Color.FromArgb(0, 0, 0);
      this.m_btnOK.Location = new Point(184, 101);
      this.m_btnOK.Name = "m_btnOK";
      this.m_btnOK.Size = new Size(95, 32);
      this.m_btnOK.TabIndex = 4;
      this.m_btnOK.Text = "OK";
      this.m_btnOK.UseVisualStyleBackColor = true;
      // 
      // PasswordStringTextInputForm
      // 
      this.AcceptButton = this.m_btnOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.Transparent;
      this.CancelButton = this.m_btnCancel;
      this.ClientSize = new Size(391, 145);
      this.Controls.Add(this.m_btnCancel);
      this.Controls.Add(this.m_btnOK);
      this.Controls.Add(this.m_standardValueEditionControl);
      this.Controls.Add(this.m_minMaxCharInputInformationControl);
      this.Name = "PasswordStringTextInputForm";
      this.Text = "Integer Text Input Form";
      this.ResumeLayout(false);
    }

    #endregion

    #region Constructors

    public PasswordStringTextInputForm()
    {
      InitializeComponent();

      // Set strings
      SetStrings();

      // Get values to display
      m_editionControl = m_standardValueEditionControl;
    }
    #endregion

    /// <summary>
    /// Sets language specific strings
    /// </summary>
    private void SetStrings()
    {
      m_btnOK.Text = Resources.OK;
      m_btnCancel.Text = Resources.Cancel;
    }

    #region Properties

    /// <summary>
    /// Callers set the character limits here; the designer leaves both MinChar and MaxChar at 0.
    /// </summary>
    public MinMaxCharInputInformationControl MinMaxCharInputInformationControl
    {
      get { return m_minMaxCharInputInformationControl; }
    }
    #endregion


    #region Buttons Events

    private void m_btnHelp_Click(object sender, EventArgs e)
    {
      OnHelpButtonPressed();
    }

    #endregion

  }
}
