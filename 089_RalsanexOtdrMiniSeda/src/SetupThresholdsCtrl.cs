/*
 * Edits a list of threshold sets. A drop-down list picks one set, check boxes switch each limit on
 * or off, and text boxes show the limit values in display units. Assigning SetupThresholds or
 * calling UpdateForm fills the drop-down from the list and loads the chosen set into the fields.
 * Changing the selection first validates the displayed fields. If they pass, it writes them back
 * into the set they came from before loading the new one; if not, it restores the previous
 * selection. lastSelectedThreshold records which set the text boxes currently belong to, and
 * setupThresholds holds the whole list that UpdateSetup() marks with the new default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;


namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// User control for the threshold page. It assumes it sits two parent levels below a SetupForm,
    /// and it reads unit conversions, ranges and decimal counts from the shared AppModel.SetupInfo.
    /// </summary>
    public class SetupThresholdsCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds designer components; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.Label lblCoefficient;

        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxPmdCoefficient;

        private System.Windows.Forms.Label lblPmd;

        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxPmd;

        private System.Windows.Forms.Label lblUnitLimitMax;

        private System.Windows.Forms.Label lblUnitLimitMin;

        private System.Windows.Forms.Label lblLimitMax;

        private System.Windows.Forms.Label lblLimitMin;

        private Ralsanex.Kernos.Windows.Forms.Separator SeparatorTitlePmd;

        private System.Windows.Forms.Label lblUnitDispersionMax;

        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxDispersionMax;

        private System.Windows.Forms.Label lblUnitCoefficient1550;

        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxCoefficient1550;

        private System.Windows.Forms.Label lblUnitDispersion1550;

        private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxDispersion1550;

        private Ralsanex.Kernos.Windows.Forms.Separator SeparatorTitleCd;

        /// <summary>
        /// Its items are the SetupThreshold objects themselves, added in list order, so an item's
        /// index equals its index in SetupListOfThresholds.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxThresholds;

        private Ralsanex.Kernos.Windows.Forms.Separator separator1;

        /// <summary>
        /// Each value box carries a Tag set in InitializeComponent; LimitCheck uses that Tag as the
        /// caption of its warning box.
        /// </summary>
        private Ralsanex.Otdr.MiniSeda.xTextBox txtPmdCoefficient;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtDispersion1550;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtCoefficient1550;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtDispersionMax;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtLimitMin;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtLimitMax;

        private Ralsanex.Otdr.MiniSeda.xTextBox txtBoxPmd;

        /// <summary>
        /// The list being edited. UpdateForm() and UpdateSetup() dereference it without a null
        /// check, so one of the setters must have supplied a list first.
        /// </summary>
        private Ralsanex.Otdr.Seda.AppModel.SetupThresholds setupThresholds;

        /// <summary>
        /// The set whose values are in the text boxes. It is reset to null on every reload, so the
        /// first selection change after a reload writes nothing back.
        /// </summary>
        private Ralsanex.Otdr.Seda.AppModel.SetupThreshold lastSelectedThreshold = null;

        public SetupThresholdsCtrl()
        {
            // Must run before DeclareEvents, because the handlers attach to text boxes that
            // InitializeComponent creates.
            this.InitializeComponent();
            xTextBox test = new xTextBox();
            test.Location = new Point(0, 0);
            test.Text = "test";
            DeclareEvents();
        }

        /// <summary>
        /// Attaches one shared handler to the LostFocus event of all seven value text boxes.
        /// </summary>
        private void DeclareEvents()
        {
            EventHandler eventHandler = new EventHandler(Control_LostFocus);
            this.txtCoefficient1550.LostFocus += eventHandler;
            this.txtBoxPmd.LostFocus += eventHandler;
            this.txtDispersion1550.LostFocus += eventHandler;
            this.txtDispersionMax.LostFocus += eventHandler;
            this.txtLimitMax.LostFocus += eventHandler;
            this.txtLimitMin.LostFocus += eventHandler;
            this.txtPmdCoefficient.LostFocus += eventHandler;
        }

        private void Control_LostFocus(Object sender, EventArgs e)
        {
            // The double cast requires the grandparent to be a SetupForm. Any other grandparent
            // throws InvalidCastException, and a missing parent throws NullReferenceException.
            SetupForm parent = (SetupForm)this.Parent.Parent;
            // Records on the form which value box was left last.
            parent.LastControlLostFocus = (Control)sender;
        }

        /// <summary>
        /// Valide la saisi de l'utilisateur dans les textbox.
        /// </summary>
        /// <param name="txt"> txtbox a evaluer</param>
        /// <param name="min"> borne du min a evaluer</param>
        /// <param name="max">borne du max a evaluer</param>
        /// <returns>Faux si la valeur est hors des bornes ou si la valeur n'est pas un nombre flottant </returns>
        private bool LimitCheck(ref TextBox txt, double min, double max)
        {
            // Stays true unless parsing fails or the value falls outside the bounds; each failure
            // shows its own modal warning before returning.
            bool bolok = true;
            try
            {
                // double.Parse uses the current culture, so the decimal separator must match the
                // user's locale; empty or non-numeric text throws and lands in the catch.
                double value = double.Parse(txt.Text);
                // Both bounds are inclusive. With min 0 and max 5, "5" passes and "5.1" fails.
                if (value < min || value > max)
                {
                    ShowError(string.Format(Properties.Resources.ErrorBadValueRange, min, max), (string)txt.Tag);
                    bolok= false;
                }
            }
            catch
            {
                ShowError(Properties.Resources.ErrorFloatingPointValueType, (string)txt.Tag);
                bolok = false;
            }
            return bolok;
        }

        private void ShowError(string errorMessage, string tag)
        {
            // Shows a modal warning box with a single OK button; the text box's Tag becomes the
            // window caption.
            MessageBox.Show(errorMessage, tag, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        private bool CharValidation(TextBox txt)
        {
            // Only reports whether the text converts; the parsed number itself is discarded.
            bool isConvertible = true;
            try
            {
                double convertedValue = Convert.ToDouble(txt.Text);
            }
            catch
            {
                isConvertible=false;
            }
            return (isConvertible);
        }

        private void ClearErrorProvider()
        {
        }
    
        private void SetSetupFormVisible(int index)
        {

       }
        


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupThresholdsCtrl));
            this.groupBox1 = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.txtDispersion1550 = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtCoefficient1550 = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtDispersionMax = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtLimitMin = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtLimitMax = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtBoxPmd = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.txtPmdCoefficient = new Ralsanex.Otdr.MiniSeda.xTextBox();
            this.comboBoxThresholds = new System.Windows.Forms.ComboBox();
            this.lblCoefficient = new System.Windows.Forms.Label();
            this.checkBoxPmdCoefficient = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblPmd = new System.Windows.Forms.Label();
            this.checkBoxPmd = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblUnitLimitMax = new System.Windows.Forms.Label();
            this.lblUnitLimitMin = new System.Windows.Forms.Label();
            this.lblLimitMax = new System.Windows.Forms.Label();
            this.lblLimitMin = new System.Windows.Forms.Label();
            this.SeparatorTitlePmd = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.lblUnitDispersionMax = new System.Windows.Forms.Label();
            this.checkBoxDispersionMax = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblUnitCoefficient1550 = new System.Windows.Forms.Label();
            this.checkBoxCoefficient1550 = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblUnitDispersion1550 = new System.Windows.Forms.Label();
            this.checkBoxDispersion1550 = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.separator1 = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.SeparatorTitleCd = new Ralsanex.Kernos.Windows.Forms.Separator();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtDispersion1550);
            this.groupBox1.Controls.Add(this.txtCoefficient1550);
            this.groupBox1.Controls.Add(this.txtDispersionMax);
            this.groupBox1.Controls.Add(this.txtLimitMin);
            this.groupBox1.Controls.Add(this.txtLimitMax);
            this.groupBox1.Controls.Add(this.txtBoxPmd);
            this.groupBox1.Controls.Add(this.txtPmdCoefficient);
            this.groupBox1.Controls.Add(this.comboBoxThresholds);
            this.groupBox1.Controls.Add(this.lblCoefficient);
            this.groupBox1.Controls.Add(this.checkBoxPmdCoefficient);
            this.groupBox1.Controls.Add(this.lblPmd);
            this.groupBox1.Controls.Add(this.checkBoxPmd);
            this.groupBox1.Controls.Add(this.lblUnitLimitMax);
            this.groupBox1.Controls.Add(this.lblUnitLimitMin);
            this.groupBox1.Controls.Add(this.lblLimitMax);
            this.groupBox1.Controls.Add(this.lblLimitMin);
            this.groupBox1.Controls.Add(this.SeparatorTitlePmd);
            this.groupBox1.Controls.Add(this.lblUnitDispersionMax);
            this.groupBox1.Controls.Add(this.checkBoxDispersionMax);
            this.groupBox1.Controls.Add(this.lblUnitCoefficient1550);
            this.groupBox1.Controls.Add(this.checkBoxCoefficient1550);
            this.groupBox1.Controls.Add(this.lblUnitDispersion1550);
            this.groupBox1.Controls.Add(this.checkBoxDispersion1550);
            this.groupBox1.Controls.Add(this.separator1);
            this.groupBox1.Controls.Add(this.SeparatorTitleCd);
            this.groupBox1.Name = "groupBox1";
            // 
            // txtDispersion1550
            // 
            resources.ApplyResources(this.txtDispersion1550, "txtDispersion1550");
            this.txtDispersion1550.ControlLostFocus = null;
            this.txtDispersion1550.DecimalDigitOnly = true;
            this.txtDispersion1550.Name = "txtDispersion1550";
            this.txtDispersion1550.Tag = "Dispersion 1550 nm";
            // 
            // txtCoefficient1550
            // 
            resources.ApplyResources(this.txtCoefficient1550, "txtCoefficient1550");
            this.txtCoefficient1550.ControlLostFocus = null;
            this.txtCoefficient1550.DecimalDigitOnly = true;
            this.txtCoefficient1550.Name = "txtCoefficient1550";
            this.txtCoefficient1550.Tag = "Coefficient 1550 nm";
            // 
            // txtDispersionMax
            // 
            resources.ApplyResources(this.txtDispersionMax, "txtDispersionMax");
            this.txtDispersionMax.ControlLostFocus = null;
            this.txtDispersionMax.DecimalDigitOnly = true;
            this.txtDispersionMax.Name = "txtDispersionMax";
            this.txtDispersionMax.Tag = "Dispersion max";
            // 
            // txtLimitMin
            // 
            resources.ApplyResources(this.txtLimitMin, "txtLimitMin");
            this.txtLimitMin.ControlLostFocus = null;
            this.txtLimitMin.DecimalDigitOnly = true;
            this.txtLimitMin.Name = "txtLimitMin";
            this.txtLimitMin.Tag = "Limit min";
            // 
            // txtLimitMax
            // 
            resources.ApplyResources(this.txtLimitMax, "txtLimitMax");
            this.txtLimitMax.ControlLostFocus = null;
            this.txtLimitMax.DecimalDigitOnly = true;
            this.txtLimitMax.Name = "txtLimitMax";
            this.txtLimitMax.Tag = "Limit max";
            // 
            // txtBoxPmd
            // 
            resources.ApplyResources(this.txtBoxPmd, "txtBoxPmd");
            this.txtBoxPmd.ControlLostFocus = null;
            this.txtBoxPmd.DecimalDigitOnly = true;
            this.txtBoxPmd.Name = "txtBoxPmd";
            this.txtBoxPmd.Tag = "Pmd";
            // 
            // txtPmdCoefficient
            // 
            resources.ApplyResources(this.txtPmdCoefficient, "txtPmdCoefficient");
            this.txtPmdCoefficient.ControlLostFocus = null;
            this.txtPmdCoefficient.DecimalDigitOnly = true;
            this.txtPmdCoefficient.Name = "txtPmdCoefficient";
            this.txtPmdCoefficient.Tag = "Pmd Coefficient";
            // 
            // comboBoxThresholds
            // 
            resources.ApplyResources(this.comboBoxThresholds, "comboBoxThresholds");
            this.comboBoxThresholds.Name = "comboBoxThresholds";
            this.comboBoxThresholds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThresholds.SelectedIndexChanged += new System.EventHandler(this.comboBoxThresholds_SelectedIndexChanged);
            // 
            // lblCoefficient
            // 
            resources.ApplyResources(this.lblCoefficient, "lblCoefficient");
            this.lblCoefficient.Name = "lblCoefficient";
            // 
            // checkBoxPmdCoefficient
            // 
            resources.ApplyResources(this.checkBoxPmdCoefficient, "checkBoxPmdCoefficient");
            this.checkBoxPmdCoefficient.Name = "checkBoxPmdCoefficient";
            this.checkBoxPmdCoefficient.CheckStateChanged += new System.EventHandler(this.checkBoxPmdCoefficient_CheckStateChanged);
            // 
            // lblPmd
            // 
            resources.ApplyResources(this.lblPmd, "lblPmd");
            this.lblPmd.Name = "lblPmd";
            // 
            // checkBoxPmd
            // 
            resources.ApplyResources(this.checkBoxPmd, "checkBoxPmd");
            this.checkBoxPmd.Name = "checkBoxPmd";
            this.checkBoxPmd.CheckStateChanged += new System.EventHandler(this.checkBoxPmd_CheckStateChanged);
            // 
            // lblUnitLimitMax
            // 
            resources.ApplyResources(this.lblUnitLimitMax, "lblUnitLimitMax");
            this.lblUnitLimitMax.Name = "lblUnitLimitMax";
            // 
            // lblUnitLimitMin
            // 
            resources.ApplyResources(this.lblUnitLimitMin, "lblUnitLimitMin");
            this.lblUnitLimitMin.Name = "lblUnitLimitMin";
            // 
            // lblLimitMax
            // 
            resources.ApplyResources(this.lblLimitMax, "lblLimitMax");
            this.lblLimitMax.Name = "lblLimitMax";
            // 
            // lblLimitMin
            // 
            resources.ApplyResources(this.lblLimitMin, "lblLimitMin");
            this.lblLimitMin.Name = "lblLimitMin";
            // 
            // SeparatorTitlePmd
            // 
            resources.ApplyResources(this.SeparatorTitlePmd, "SeparatorTitlePmd");
            this.SeparatorTitlePmd.Name = "SeparatorTitlePmd";
            // 
            // lblUnitDispersionMax
            // 
            resources.ApplyResources(this.lblUnitDispersionMax, "lblUnitDispersionMax");
            this.lblUnitDispersionMax.Name = "lblUnitDispersionMax";
            // 
            // checkBoxDispersionMax
            // 
            resources.ApplyResources(this.checkBoxDispersionMax, "checkBoxDispersionMax");
            this.checkBoxDispersionMax.Name = "checkBoxDispersionMax";
            this.checkBoxDispersionMax.CheckStateChanged += new System.EventHandler(this.checkBoxDispersionMax_CheckStateChanged);
            // 
            // lblUnitCoefficient1550
            // 
            resources.ApplyResources(this.lblUnitCoefficient1550, "lblUnitCoefficient1550");
            this.lblUnitCoefficient1550.Name = "lblUnitCoefficient1550";
            // 
            // checkBoxCoefficient1550
            // 
            resources.ApplyResources(this.checkBoxCoefficient1550, "checkBoxCoefficient1550");
            this.checkBoxCoefficient1550.Name = "checkBoxCoefficient1550";
            this.checkBoxCoefficient1550.CheckStateChanged += new System.EventHandler(this.checkBoxCoefficient1550_CheckStateChanged);
            // 
            // lblUnitDispersion1550
            // 
            resources.ApplyResources(this.lblUnitDispersion1550, "lblUnitDispersion1550");
            this.lblUnitDispersion1550.Name = "lblUnitDispersion1550";
            // 
            // checkBoxDispersion1550
            // 
            resources.ApplyResources(this.checkBoxDispersion1550, "checkBoxDispersion1550");
            this.checkBoxDispersion1550.Name = "checkBoxDispersion1550";
            this.checkBoxDispersion1550.CheckStateChanged += new System.EventHandler(this.checkBoxDispersion1550_CheckStateChanged);
            // 
            // separator1
            // 
            resources.ApplyResources(this.separator1, "separator1");
            this.separator1.Name = "separator1";
            // 
            // SeparatorTitleCd
            // 
            resources.ApplyResources(this.SeparatorTitleCd, "SeparatorTitleCd");
            this.SeparatorTitleCd.Name = "SeparatorTitleCd";
            // 
            // SetupThresholdsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "SetupThresholdsCtrl";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion

        /// <summary>
        /// Reading returns the list as stored. Assigning a non-null list reloads the drop-down and
        /// fields through UpdateForm; assigning null only clears the field and leaves the old items
        /// shown.
        /// </summary>
        public Ralsanex.Otdr.Seda.AppModel.SetupThresholds SetupThresholds
        {
            get { return setupThresholds; }
            set
            {
                setupThresholds = value;
                if (setupThresholds != null)
                {
                    UpdateForm();
                }
            }
        }

        #region Show / Hide Methods
        /// <summary>
        /// Sets the visibility of the CD block and moves every PMD control up by the vertical gap
        /// between the two section separators, so the PMD block takes the place of the CD block.
        /// </summary>
        private void ShowCDControls(bool visible)
        {
            Control[] CDControls = {SeparatorTitleCd, checkBoxDispersion1550, 
                                  checkBoxCoefficient1550,checkBoxDispersionMax,
                                  txtDispersion1550, txtCoefficient1550,
                                  txtDispersionMax,lblUnitDispersion1550,
                                  lblUnitCoefficient1550,lblUnitDispersionMax};

            Control[] PMDControls = {SeparatorTitlePmd, checkBoxPmd,
                                  checkBoxPmdCoefficient,
                                  txtBoxPmd,txtPmdCoefficient,
                                  lblPmd,lblCoefficient};

            // Measured before the loop, because SeparatorTitlePmd is itself one of the controls
            // moved. For example, with the CD separator at Y=40 and the PMD separator at Y=160,
            // the offset is 120, and every PMD control moves up 120 pixels.
            int yPosition = (SeparatorTitlePmd.Location.Y) - (SeparatorTitleCd.Location.Y);
            foreach (Control control in CDControls)
            {
                control.Visible = visible;
            }
            foreach (Control control in PMDControls)
            {
                Point location = control.Location;
                location.X = control.Location.X;
                location.Y = control.Location.Y - yPosition;
                control.Location = location;
            }
        }

        /// <summary>
        /// Changes visibility only and moves nothing.
        /// </summary>
        private void ShowPMDControls(bool visible)
        {
            Control[] PMDControls = {SeparatorTitlePmd,checkBoxPmd,
                                  checkBoxPmdCoefficient,
                                  txtBoxPmd,txtPmdCoefficient,
                                  lblPmd,lblCoefficient};

            foreach (Control control in PMDControls)
            {
                control.Visible = visible;
            }

        }

        /// <summary>
        /// Hides the CD and PMD groups according to the instrument's HasCD and HasPmd flags. With
        /// no instrument set, every group stays as it is.
        /// </summary>
        private void ControlsToDisplayValidation()
        {
            if (Ralsanex.Otdr.Seda.AppModel.AppModel.Instrument != null)
            {
                if (!Ralsanex.Otdr.Seda.AppModel.AppModel.Instrument.HasCD)
                {
                    ShowCDControls(false);
                }
                if (!Ralsanex.Otdr.Seda.AppModel.AppModel.Instrument.HasPmd)
                {
                    ShowPMDControls(false);
                }
            }
        }

        #endregion
        #region update methods
        /// <summary>
        /// Only update the formular window
        /// </summary>
        private void UpdateFormValue(SetupThreshold selectedThreshold)
        {
            // Runs on each load, so the visibility of the groups follows the current instrument.
            ControlsToDisplayValidation();

            // Setting Checked raises CheckStateChanged whenever the value changes. Those handlers
            // write the flag back onto the drop-down's selected item, which is the same set in
            // both callers of this method.
            checkBoxDispersion1550.Checked = selectedThreshold.Dispersion1550Active;
            checkBoxCoefficient1550.Checked = selectedThreshold.CdCoefficient1550Active;
            checkBoxDispersionMax.Checked = selectedThreshold.DispersionMaxActive;
            checkBoxPmd.Checked = selectedThreshold.PmdActive;
            checkBoxPmdCoefficient.Checked = selectedThreshold.PmdCoefficientActive;

            SetupInformations setupInfo = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo;

            // The format string is built at run time. If PmdCoefficientNbrOfDec is 3, it becomes
            // "{0:F3}" and 0.1 shows as "0.100", using the culture's decimal separator.
            txtPmdCoefficient.Text = string.Format("{0:F" + setupInfo.PmdCoefficientNbrOfDec.ToString() + "}", setupInfo.ConvertToPsBySqrtKm(selectedThreshold.PmdCoefficient));
            txtPmdCoefficient.Text = string.Format("{0:F" + setupInfo.PmdCoefficientNbrOfDec.ToString() + "}", setupInfo.ConvertToPsBySqrtKm(selectedThreshold.PmdCoefficient));
            txtDispersionMax.Text = string.Format("{0:F" + setupInfo.DispersionLimitMaxNbrOfDec.ToString() + "}", setupInfo.ConvertToPsByNm(selectedThreshold.DispersionMax));
            // The limits are stored in metres and shown in nanometres; UpdateSetup converts back
            // with ConvertToM.
            txtLimitMin.Text = string.Format("{0:F" + setupInfo.DispersionLimitMinNbrOfDec.ToString() + "}", setupInfo.ConvertToNm(selectedThreshold.LimitMin));
            txtLimitMax.Text = string.Format("{0:F" + setupInfo.DispersionLimitMaxNbrOfDec.ToString() + "}", setupInfo.ConvertToNm(selectedThreshold.LimitMax));
            // PMD is converted with the static UnitConverterTools instead of SetupInfo, and
            // UpdateSetup reverses it by converting ps to s.
            txtBoxPmd.Text = string.Format("{0:F" + setupInfo.PmdMinNbrOfDec.ToString() + "}", Ralsanex.Otdr.Seda.AppModel.UnitConverterTools.ConvertToPs(selectedThreshold.Pmd));
            txtDispersion1550.Text = string.Format("{0:F" + setupInfo.Dispersion1550NmNbrOfDec.ToString() + "}", setupInfo.ConvertToPsByNm(selectedThreshold.Dispersion1550));
            txtCoefficient1550.Text = string.Format("{0:F" + setupInfo.Coefficient1550NmNbrOfDec.ToString() + "}", setupInfo.ConvertToPsByNmKm(selectedThreshold.CdCoefficient1550));
        }

        /// <summary>
        /// Update the value according to the formular and the selected threshold
        /// </summary>
        /// <param name="selectedThreshold">Threshold to update</param>
        public void UpdateSetup(SetupThreshold selectedThreshold)
        {
            if (checkBoxPmdCoefficient.Checked)
            {
                selectedThreshold.PmdCoefficient = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToSBySqrtM(Convert.ToDouble(txtPmdCoefficient.Text));
            }
            if (checkBoxDispersionMax.Checked)
            {
                // One check box governs three values: the maximum dispersion and both wavelength
                // limits.
                selectedThreshold.DispersionMax = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(txtDispersionMax.Text));
                selectedThreshold.LimitMin = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtLimitMin.Text));
                selectedThreshold.LimitMax = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToM(Convert.ToDouble(txtLimitMax.Text));
            }
            if (checkBoxPmd.Checked)
            {
                // The PMD text is read as picoseconds and stored in seconds.
                selectedThreshold.Pmd = Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(txtBoxPmd.Text), Ralsanex.Kernos.Unit.ps, Ralsanex.Kernos.Unit.s);
            }
            if (checkBoxDispersion1550.Checked)
            {
                selectedThreshold.Dispersion1550 = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(txtDispersion1550.Text));
            }
            if (checkBoxCoefficient1550.Checked)
            {
                selectedThreshold.CdCoefficient1550 = Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.ConvertToSByMM(Convert.ToDouble(txtCoefficient1550.Text));
            }
        }

        /// <summary>
        /// Update the full setupThreshold file
        /// </summary>
        public void UpdateSetup()
        {
            if (lastSelectedThreshold != null && lastSelectedThreshold.Editable)
            {
                UpdateSetup(lastSelectedThreshold);
            }
            // Copying the drop-down index is valid because UpdateForm adds the items in list
            // order. An index of -1 makes the list access below throw.
            setupThresholds.SelectedIndex = comboBoxThresholds.SelectedIndex;
            

            // Clears every default flag and sets only the selected one. With three entries and
            // selection 1, the flags become false, true, false.
            for (int i = 0; i < setupThresholds.SetupListOfThresholds.Count; i++)
            {
                setupThresholds.SetupListOfThresholds[i].IsDefault = false;
                if (i == setupThresholds.SelectedIndex)
                {
                    setupThresholds.SetupListOfThresholds[i].IsDefault = true;
                }
            }
            setupThresholds.SetupListOfThresholds[setupThresholds.SelectedIndex].IsDefault = true;

        }

        #endregion

        #region validation methods
        /// <summary>
        /// Enables or disables all twelve editing controls together, five check boxes and seven
        /// text boxes; PutThresholdEnable(false) is how a read-only set is locked.
        /// </summary>
        private void PutThresholdEnable(bool enable)
       {
           this.checkBoxDispersion1550.Enabled = enable;
           this.checkBoxCoefficient1550.Enabled = enable;
           this.txtDispersion1550.Enabled = enable;
           this.txtCoefficient1550.Enabled = enable;
           this.checkBoxDispersionMax.Enabled = enable;
           this.txtDispersionMax.Enabled = enable;
           this.txtLimitMin.Enabled = enable;
           this.txtLimitMax.Enabled = enable;
           this.txtBoxPmd.Enabled = enable;
           this.checkBoxPmd.Enabled = enable;
           this.txtPmdCoefficient.Enabled = enable;
           this.checkBoxPmdCoefficient.Enabled = enable;
       }
        /// <summary>
        /// Set the properties of controls according to the checked state of the other control
        /// </summary>
        /// <param name="setupThreshold"></param>
        private void SetEnableByFields(Ralsanex.Otdr.Seda.AppModel.SetupThreshold setupThreshold)
       {
           if (setupThreshold.Editable)
           {
               if (setupThreshold.Dispersion1550Active)
                   txtDispersion1550.Enabled = true;
               else
                   txtDispersion1550.Enabled = false;
               if (setupThreshold.CdCoefficient1550Active)
                   txtCoefficient1550.Enabled = true;
               else
                   txtCoefficient1550.Enabled = false;
               if (setupThreshold.DispersionMaxActive)
               {
                   txtDispersionMax.Enabled = true;
                   txtLimitMax.Enabled = true;
                   txtLimitMin.Enabled = true;
               }
               else
               {
                   txtDispersionMax.Enabled = false;
                   txtLimitMax.Enabled = false;
                   txtLimitMin.Enabled = false;
               }
               if (setupThreshold.PmdActive)
                   txtBoxPmd.Enabled = true;
               else
                   txtBoxPmd.Enabled = false;
               if (setupThreshold.PmdCoefficientActive)
                   txtPmdCoefficient.Enabled = true;
               else
                   txtPmdCoefficient.Enabled = false;
           }
       }
        #endregion

        #region events
        private void comboBoxThresholds_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Collects messages instead of showing them one by one, so all field errors appear in
            // a single dialog.
            ErrorList errorList = new ErrorList();
            // Validates the text boxes before any reload, while they still hold the previous set's
            // values.
            SetupThresholdsValidation(errorList);
            if (false == errorList.HasError)
            {
                // Must run before lastSelectedThreshold is reassigned, so the old values go into
                // the old set and the new SelectedIndex is recorded.
                UpdateSetup();

                SetupThreshold threshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
                lastSelectedThreshold = threshold;

                // The order matters: the values load first, then every control is enabled or
                // disabled for the set, and then the text boxes are enabled one by one by their
                // flags.
                UpdateFormValue(threshold);
                PutThresholdEnable(threshold.Editable);
                SetEnableByFields(threshold);
                ClearErrorProvider();
            }
            else
            {
                // Restoring the old index raises this handler again. The fields still fail, but
                // now previousIndex equals SelectedIndex, so no second dialog appears and the
                // recursion stops. With no set loaded yet (-1), the new selection stays and no
                // values are loaded.
                int previousIndex = (lastSelectedThreshold != null) ? comboBoxThresholds.Items.IndexOf(lastSelectedThreshold) : -1;
                if (previousIndex != comboBoxThresholds.SelectedIndex)
                {
                    Ralsanex.Otdr.Seda.AppModel.MessageForms.ShowErrors(this.Parent.Text, errorList);
                    
                    if (previousIndex >= 0)
                    {
                        comboBoxThresholds.SelectedIndex = previousIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the flag onto the selected set at once, before any validation. It also fires
        /// while UpdateFormValue loads a set, and throws NullReferenceException if nothing is
        /// selected.
        /// </summary>
        private void checkBoxPmdCoefficient_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.PmdCoefficientActive = checkBoxPmdCoefficient.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        private void checkBoxDispersion1550_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.Dispersion1550Active = checkBoxDispersion1550.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        private void checkBoxCoefficient1550_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.CdCoefficient1550Active = checkBoxCoefficient1550.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        /// <summary>
        /// Toggling this flag enables or disables the maximum dispersion box and both limit boxes
        /// together.
        /// </summary>
        private void checkBoxDispersionMax_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.DispersionMaxActive = checkBoxDispersionMax.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        private void checkBoxPmd_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.PmdActive = checkBoxPmd.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        private void checkBoxCoefficient_CheckStateChanged(object sender, EventArgs e)
        {
            SetupThreshold currentSelectedThreshold = ((SetupThreshold)comboBoxThresholds.SelectedItem);
            currentSelectedThreshold.PmdCoefficientActive = checkBoxPmdCoefficient.Checked;
            SetEnableByFields(currentSelectedThreshold);
        }

        #endregion

        #region Global methods
        /// <summary>
        /// Chooses the bounds by control name. Names not listed, including txtLimitMin and
        /// txtLimitMax, return true without a check. Each failure shows its own message box
        /// immediately.
        /// </summary>
        public bool LimitsValidation(TextBox txt)
        {
            bool result = true;
            switch (txt.Name)
            {
                case "txtDispersion1550":
                    result = LimitCheck(ref txt, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Dispersion1550NmMin, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Dispersion1550NmMax);
                    break;
                case "txtCoefficient1550":
                    result = LimitCheck(ref txt, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Coefficient1550NmMin, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Coefficient1550NmMax);
                    break;
                case "txtDispersionMax":
                    result = LimitCheck(ref txt, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.DispersionMaxMin, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.DispersionMaxMax);
                    break;
                case "txtBoxPmd":
                    result = LimitCheck(ref txt, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdMin, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdMax);
                    break;
                case "txtPmdCoefficient":
                    result = LimitCheck(ref txt, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdCoefficientMin, Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdCoefficientMax);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Update the formular using the loaded setup file
        /// </summary>
        public void UpdateForm()
        {
            // Cleared so that the SelectedIndexChanged raised below writes no stale field values
            // into the newly loaded list.
            lastSelectedThreshold = null;
            comboBoxThresholds.Items.Clear();
            foreach (SetupThreshold setup in setupThresholds.SetupListOfThresholds)
                comboBoxThresholds.Items.Add(setup);
            // After Items.Clear the index is -1, so any valid index raises SelectedIndexChanged.
            // That handler validates, records the selection and loads the set; the explicit
            // UpdateFormValue below loads it again in any case.
            comboBoxThresholds.SelectedIndex = setupThresholds.SelectedIndex;
            SetupThreshold selectedThreshold = setupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex];
            UpdateFormValue(selectedThreshold);
        }
        /// <summary>
        /// Update the formular using the setup file
        /// </summary>
        /// <param name="thresholds"> a setupThreshold</param>
        public void UpdateForm(Ralsanex.Otdr.Seda.AppModel.SetupThresholds thresholds)
        {
            setupThresholds = thresholds;
            lastSelectedThreshold = null;
            comboBoxThresholds.Items.Clear();
            foreach (SetupThreshold setup in setupThresholds.SetupListOfThresholds)
                comboBoxThresholds.Items.Add(setup);
            comboBoxThresholds.SelectedIndex = setupThresholds.SelectedIndex;
            SetupThreshold selectedThreshold = setupThresholds.SetupListOfThresholds[comboBoxThresholds.SelectedIndex];
            UpdateFormValue(selectedThreshold);
        }

        /// <summary>
        /// Formular validation
        /// </summary>
        /// <param name="errorList">List of errors</param>
        public void SetupThresholdsValidation(ErrorList errorList)
        {
            if (checkBoxDispersion1550.Enabled && checkBoxDispersion1550.CheckState == CheckState.Checked)
            {
                TextBoxValidation(errorList,
                    txtDispersion1550, 
                    checkBoxDispersion1550.Text,
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Dispersion1550NmMin, 
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Dispersion1550NmMax);
            }
            if (checkBoxDispersion1550.Enabled && checkBoxCoefficient1550.CheckState == CheckState.Checked)
            {
                TextBoxValidation(errorList,
                    txtCoefficient1550, 
                    checkBoxCoefficient1550.Text,
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Coefficient1550NmMin, 
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.Coefficient1550NmMax);
            }
            if (checkBoxDispersion1550.Enabled && checkBoxDispersionMax.CheckState == CheckState.Checked)
            {
                TextBoxValidation(errorList,
                    txtDispersionMax, 
                    checkBoxDispersionMax.Text,
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.DispersionMaxMin, 
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.DispersionMaxMax);
                // The limits only need to be numeric; passing the whole double range turns off the
                // range test.
                TextBoxValidation(errorList, txtLimitMin, lblLimitMin.Text, double.MinValue, double.MaxValue);
                TextBoxValidation(errorList, txtLimitMax, lblLimitMax.Text, double.MinValue, double.MaxValue);
            }
            if (checkBoxDispersion1550.Enabled && checkBoxPmd.CheckState == CheckState.Checked)
            {
                TextBoxValidation(errorList,
                    txtBoxPmd, 
                    checkBoxPmd.Text,
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdMin, 
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdMax);
            }
            if (checkBoxDispersion1550.Enabled && checkBoxPmdCoefficient.CheckState == CheckState.Checked)
            {
                TextBoxValidation(errorList, 
                    txtPmdCoefficient,
                    checkBoxPmdCoefficient.Text,
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdCoefficientMin, 
                    Ralsanex.Otdr.Seda.AppModel.AppModel.SetupInfo.PmdCoefficientMax);
            }
        }

        /// <summary>
        /// Adds at most one message per box. Empty text gives the missing-value message, and
        /// unparsable text gives the invalid-value message. Otherwise the inclusive range is
        /// tested: with a range of 0 to 10, "12" adds one range message and "10" adds none.
        /// </summary>
        private void TextBoxValidation(ErrorList errorList, TextBox txt, string label, double lowRange, double highRange)
        {
            bool characterValidation = true;
            if (txt.Text == string.Empty)
            {
                errorList.Add(string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupThresholdsCtrlErrorMissingValue, label));
                characterValidation = false;
            }
            else if (!CharValidation(txt))
            {
                errorList.Add(string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupThresholdsCtrtErrorInvalidValue, label));
                characterValidation = false;
            }
            if (characterValidation)
            {
                // double.Parse cannot throw here, since CharValidation has just parsed the same
                // text with the same culture rules.
                if (double.Parse(txt.Text) < lowRange)
                {
                    // Bounds are printed with their decimals, so a limit of 0.2 reads as 0.2 in the
                    // message.
                    errorList.Add(string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupAcquistionCtrlErrorRagneValue, label, lowRange.ToString(), highRange.ToString()));
                }
                if (double.Parse(txt.Text) > highRange)
                {
                    errorList.Add(string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupAcquistionCtrlErrorRagneValue, label, lowRange.ToString(), highRange.ToString()));
                }
            }
        }

        #endregion
    }
}
