/*
 * Dialog for entering a numeric value, built from a value edition control, a keypad, a range
 * information panel and OK/Cancel buttons; the buttons' DialogResult values plus the
 * AcceptButton/CancelButton settings close the form. The constructor first builds the controls,
 * then replaces the designer captions with localized resources. It then assigns the edition
 * control to the inherited m_editionControl and finally applies the keypad options, which override
 * the designer's true defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
  /// <summary>
  /// Text input form for integers.
  /// </summary>
  class DecimalTextInputForm : TextInputForm
  {
    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;
    private StandardValueEditionControl m_standardValueEditionControl;
    private DecimalKeypadControl m_decimalKeypadControl;
    private RangeInputInformationControl m_rangeInputInformationControl;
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
      this.m_decimalKeypadControl = new DecimalKeypadControl();
      this.m_rangeInputInformationControl = new RangeInputInformationControl();
      this.m_btnCancel = new XButton();
      this.m_btnOK = new XButton();
      this.SuspendLayout();
      // 
      // m_standardValueEditionControl
      // 
      this.m_standardValueEditionControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.m_standardValueEditionControl.BackColor = Color.Transparent;
      this.m_standardValueEditionControl.Location = new Point(12, 12);
      this.m_standardValueEditionControl.Name = "m_standardValueEditionControl";
      this.m_standardValueEditionControl.Size = new Size(301, 56);
      this.m_standardValueEditionControl.TabIndex = 2;
      this.m_standardValueEditionControl.TitleLabelText = "Value";
      // 
      // m_decimalKeypadControl
      // 
      this.m_decimalKeypadControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.m_decimalKeypadControl.BackColor = Color.Transparent;
      this.m_decimalKeypadControl.DotButtonEnabled = true;
      this.m_decimalKeypadControl.Location = new Point(42, 118);
      this.m_decimalKeypadControl.Name = "m_decimalKeypadControl";
      this.m_decimalKeypadControl.PlusMinusButtonEnabled = true;
      this.m_decimalKeypadControl.Size = new Size(236, 189);
      this.m_decimalKeypadControl.TabIndex = 3;
      // 
      // m_rangeInputInformationControl
      // 
      this.m_rangeInputInformationControl.BackColor = Color.Transparent;
      this.m_rangeInputInformationControl.Location = new Point(12, 63);
      this.m_rangeInputInformationControl.Name = "m_rangeInputInformationControl";
      this.m_rangeInputInformationControl.Size = new Size(232, 49);
      this.m_rangeInputInformationControl.TabIndex = 6;
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.m_btnCancel.AvsRegistrationName = null;
      this.m_btnCancel.DialogResult = DialogResult.Cancel;
      this.m_btnCancel.Font = new Font("Tahoma", 9F);
      this.m_btnCancel.ForeColor = Color.FromArgb(0, 0, 0);
      this.m_btnCancel.Location = new Point(215, 330);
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
      this.m_btnOK.Location = new Point(114, 330);
      this.m_btnOK.Name = "m_btnOK";
      this.m_btnOK.Size = new Size(95, 32);
      this.m_btnOK.TabIndex = 4;
      this.m_btnOK.Text = "OK";
      this.m_btnOK.UseVisualStyleBackColor = true;
      // 
      // DecimalTextInputForm
      // 
      this.AcceptButton = this.m_btnOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.Transparent;
      this.CancelButton = this.m_btnCancel;
      this.ClientSize = new Size(321, 374);
      this.Controls.Add(this.m_btnCancel);
      this.Controls.Add(this.m_btnOK);
      this.Controls.Add(this.m_standardValueEditionControl);
      this.Controls.Add(this.m_decimalKeypadControl);
      this.Controls.Add(this.m_rangeInputInformationControl);
      this.Name = "DecimalTextInputForm";
      this.Text = "Integer Text Input Form";
      this.ResumeLayout(false);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The parameterless form turns off both the plus/minus and dot keys.
    /// </summary>
    public DecimalTextInputForm()
      : this(false, false)
    {
    }

    public DecimalTextInputForm(bool plusMinusButtonEnabled, bool dotButtonEnabled)
    {
      InitializeComponent();

      // Set strings
      SetStrings();




      // Get values to display
      m_editionControl = m_standardValueEditionControl;

      // Set keypad customization
      m_decimalKeypadControl.PlusMinusButtonEnabled = plusMinusButtonEnabled;
      m_decimalKeypadControl.DotButtonEnabled = dotButtonEnabled;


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
    /// Exposes the range panel so callers can set it up; nothing in this form writes to it after
    /// the designer.
    /// </summary>
    public RangeInputInformationControl RangeInputInformationControl
    {
      get { return m_rangeInputInformationControl; }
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
