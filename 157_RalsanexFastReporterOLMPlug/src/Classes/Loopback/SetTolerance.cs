using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes.Loopback;
using Ralsanex.FastReporter.Otdr.Loopback;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
  /// <summary>
  /// ToleranceForm
  /// </summary>
  public class SetTolerance : Form
  {
    #region Variables Declarations

    private double defaultValue;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnEventMatchingDefault;
    private System.Windows.Forms.Label lbltoleranceUnit;
    private System.Windows.Forms.TextBox txtTolerance;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btncancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnApply;

    /// Holds the maximumTolerance.
    private double maximumTolerance = Double.NaN;

    /// To read and write data from project properties file
    private readonly OlmProperties iOlmProperties = OlmProperties.CreateInstance();

    #endregion

    #region Public Constructors

    /// <summary>
    /// ToleranceForm Constructor.
    /// </summary>
    public SetTolerance()
    {
      InitializeComponent();
      this.defaultValue = this.iOlmProperties.ElementTolerance;
      this.txtTolerance.SelectAll();
      InitTolerance();
      // Subscribed only after the initial value is written, so loading the dialog does not enable
      // Apply.
      txtTolerance.TextChanged += new EventHandler(txtTolerance_TextChanged);
    }

    #endregion

    #region Events

    /// <summary>
    /// To track if any change occurs to tolerance value.
    /// </summary>
    public event EventHandler ToleranceModified;

    #endregion

    #region Private Methods

    /// <summary>
    /// To initialize Tolerance value and Unit.
    /// </summary>
    private void InitTolerance()
    {
      string toleranceUnit = ServiceRepository.ApplicationSetting.DistanceUnit.ToString();
      double toleranceValue = this.iOlmProperties.ElementTolerance;
      GetToleranceValue(toleranceValue);
      this.lbltoleranceUnit.Text = toleranceUnit;
    }

    /// <summary>
    /// To reset tolerance value to Default 5 mts.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void btnEventMatchingDefault_Click(object sender, EventArgs e)
    {
      // The default is 5 metres and is converted to the display unit below. Apply is enabled
      // because the text changed but nothing has been saved yet.
      double defaultValue = 5;
      object previousTag = this.txtTolerance.Tag;
      GetToleranceValue(defaultValue);
      this.txtTolerance.Tag = previousTag;
      btnApply.Enabled = true;
    }

    /// <summary>
    /// To transform tolerance value to based on user selected unit and set it to the distance field.
    /// </summary>
    /// <param name="defaultValue">converts to current unit from meter</param>
    private void GetToleranceValue(double defaultValue)
    {
      // The shared formatter is aligned with the current unit so that FormatDistance in the range
      // message shows the limits in that unit.
      Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
      double transformedValue = double.NaN;
      // get ToleranceValue in meters and convert to current unit
      Unit userSelectedUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
      // The input is always in metres. With metres selected, the value passes through unchanged.
      transformedValue = Ralsanex.Kernos.Convert.ToUnit(defaultValue, Unit.m, userSelectedUnit);
      int sigdigit = OlmFileProcessing.GetSigificantDigitForLinkLength(transformedValue);
      // The Tag holds the last accepted text in the user's unit. A failed validation restores the
      // box from it, Leave compares against it, and SaveTolerance compares the new value against
      // it numerically.
      this.txtTolerance.Tag = this.txtTolerance.Text = transformedValue.ToString("F" + sigdigit.ToString());
    }

    /// <summary>
    /// Validates the Tolerance Value on keypress of left control event.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">KeyPressEventArgs</param>
    private void txtTolerance_KeyPress(object sender, KeyPressEventArgs e)
    {
      GetvalidationforTextBox(sender, e);
    }

    /// <summary>
    /// Validates event tolerance value on leave.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void txtTolerance_Leave(object sender, EventArgs e)
    {
      // Leaving toward Cancel skips validation, so the user can abandon an invalid entry without a
      // message box. Unchanged text, which equals the Tag, is not revalidated.
      if ((this.ActiveControl != btncancel) && (sender == txtTolerance) && (txtTolerance.Text != txtTolerance.Tag.ToString()))
      {
        ValidateToleranceValue();
      }
    }

    /// <summary>
    /// Validation for textbox based on current cultureinfo.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">KeyPressEventArgs</param>
    private void GetvalidationforTextBox(object sender, KeyPressEventArgs e)
    {
      char NewDPt = System.Convert.ToChar(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator);
      // Control keys such as backspace still pass. Only digits and the current culture's decimal
      // separator are accepted, matching the culture used by Double.TryParse.
      if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != NewDPt))
      {
        e.Handled = true;
      }
      // A second decimal separator is rejected when the text already contains one.
      if (e.KeyChar == NewDPt && (sender as System.Windows.Forms.TextBox).Text.IndexOf(NewDPt) > -1)
      {
        e.Handled = true;
      }

    }

    /// <summary>
    /// To validate the Tolerance value. Checks for empty and Invalid range and Invalid Value.
    /// </summary>
    /// <returns>Validity of the values</returns>
    private bool ValidateToleranceValue()
    {
      bool validationStatus = false;
      // The upper bound is 2000 metres expressed in the current distance unit. With metres
      // selected, the limit is 2000.
      maximumTolerance = Math.Abs(OlmFileProcessing.TransformValueByMeters(System.Convert.ToDouble(2000), ServiceRepository.ApplicationSetting.DistanceUnit));

      double Tolerance = double.NaN;
      if (!string.IsNullOrEmpty(txtTolerance.Text))
      {
        //Validates for a valid number
        if (Double.TryParse(txtTolerance.Text, out Tolerance))
        {
          //Validates for Invalid Range
          if ((Tolerance <= maximumTolerance) && (Tolerance >= 0))
          {
            OlmFileProcessing.GetSigificantDigitForLinkLength(Tolerance);
            btnApply.Enabled = true;
            //This validation is must be checked whether the user selects OK or CANCEL
            validationStatus = true;
          }
          else
          {
            MessageBox.Show(string.Format(Resources.InvalidRange_Message, Resources.Tolerance, OtdrFormatter.CurrentFormatter.FormatDistance(0), OtdrFormatter.CurrentFormatter.FormatDistance(2000)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // An out-of-range value reverts to the last accepted text and the method returns
            // false.
            this.txtTolerance.Text = this.txtTolerance.Tag.ToString();
          }
        }
        else 
        {

          MessageBox.Show(Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          this.txtTolerance.Text = this.txtTolerance.Tag.ToString();
        }
      }
      else
      {

        MessageBox.Show(Resources.ToleranceEmpty_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        this.txtTolerance.Text = this.txtTolerance.Tag.ToString();
      }
      return validationStatus;
    }

    /// <summary>
    /// To close the form when user clicks cancel button.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void btncancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// TO Save Tolerance Value if user clicks OK button
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void btnOK_Click(object sender, EventArgs e)
    {
      // OK has DialogResult.OK, so the form closes after this handler runs, even when the value
      // was rejected.
      SaveTolerance();
    }

    /// <summary>
    /// To validate the Tolerence Value and Saves to Project Property.
    /// </summary>
    private void SaveTolerance()
    {
      double transformedValue = double.NaN;
      double newtolerance;
      if (!double.TryParse(txtTolerance.Text, out newtolerance))
      {
        // Text that does not parse is routed through validation only to show the message and
        // restore the previous value.
        ValidateToleranceValue();
        return;
      }
      double prevtolerance = System.Convert.ToDouble(txtTolerance.Tag);
      Unit userSelectedUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
      // The typed value is in the user's unit, but the project property is stored in metres, so it
      // is converted back before comparing or saving.
      transformedValue = Ralsanex.Kernos.Convert.ToUnit(newtolerance, userSelectedUnit, Unit.m);
      int sigdigit = OlmFileProcessing.GetSigificantDigitForLinkLength(newtolerance);
      // An unchanged number is only reformatted. Nothing is saved and no listener is notified.
      if (newtolerance != prevtolerance)
      {
        if (ValidateToleranceValue())
        {
          this.txtTolerance.Tag = this.txtTolerance.Text = newtolerance.ToString("F" + sigdigit.ToString());
          this.txtTolerance.SelectAll();
          
          // Listeners are notified only when the stored metre value actually changes.
          if (transformedValue != this.iOlmProperties.ElementTolerance)
          {
            this.iOlmProperties.ElementTolerance = transformedValue;
            if (this.ToleranceModified != null)
            {
              // Listeners receive a null sender and null event arguments.
              this.ToleranceModified(null, null);
            }
          }
        }
      }
      else
      {
        this.txtTolerance.Text = newtolerance.ToString("F" + sigdigit.ToString());
      }
    }

    /// <summary>
    /// To select textbox content on entering control.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void txtTolerance_Click(object sender, EventArgs e)
    {
      ((System.Windows.Forms.TextBox)sender).SelectAll();
    }

    /// <summary>
    /// To save Tolerance value when user clicks on Apply button.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void btnApply_Click(object sender, EventArgs e)
    {
      SaveTolerance();
      // This must come after SaveTolerance, because writing the text there raises TextChanged,
      // which re-enables Apply.
      btnApply.Enabled = false;
    }

    /// <summary>
    /// To enable Apply button if any change in tolerance value
    /// </summary>
    /// <param name="sender"> Sender object</param>
    /// <param name="e">EventArgs object</param>
    private void txtTolerance_TextChanged(object sender, EventArgs e)
    {
      btnApply.Enabled = true;
    }

    #endregion

    #region Windows Form Designer generated code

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTolerance));
      this.btnEventMatchingDefault = new System.Windows.Forms.Button();
      this.lbltoleranceUnit = new System.Windows.Forms.Label();
      this.txtTolerance = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btncancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnApply = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnEventMatchingDefault
      // 
      resources.ApplyResources(this.btnEventMatchingDefault, "btnEventMatchingDefault");
      this.btnEventMatchingDefault.Name = "btnEventMatchingDefault";
      this.btnEventMatchingDefault.UseVisualStyleBackColor = true;
      this.btnEventMatchingDefault.Click += new System.EventHandler(this.btnEventMatchingDefault_Click);
      // 
      // lbltoleranceUnit
      // 
      resources.ApplyResources(this.lbltoleranceUnit, "lbltoleranceUnit");
      this.lbltoleranceUnit.Name = "lbltoleranceUnit";
      // 
      // txtTolerance
      // 
      resources.ApplyResources(this.txtTolerance, "txtTolerance");
      this.txtTolerance.Name = "txtTolerance";
      this.txtTolerance.Click += new System.EventHandler(this.txtTolerance_Click);
      this.txtTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTolerance_KeyPress);
      this.txtTolerance.Leave += new System.EventHandler(this.txtTolerance_Leave);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.btnEventMatchingDefault);
      this.groupBox1.Controls.Add(this.lbltoleranceUnit);
      this.groupBox1.Controls.Add(this.txtTolerance);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // btncancel
      // 
      resources.ApplyResources(this.btncancel, "btncancel");
      this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btncancel.Name = "btncancel";
      this.btncancel.UseVisualStyleBackColor = true;
      this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnApply
      // 
      resources.ApplyResources(this.btnApply, "btnApply");
      this.btnApply.Name = "btnApply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // SetTolerance
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btncancel;
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.btncancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetTolerance";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
