using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.CableTest
{
    partial class CableTestConfigurationPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        A200CompUILabel m_lblWiringStandards;
        A200CompUIButton m_btnRestoreThresholdDefaults;
        A200CompUIComboBox m_cbWiringStandard;
        A200CompUITextBox m_editLengthFeet;
        A200CompUILabel m_lblLength;
        A200CompUILabel m_lblLengthunit;
        A200CompUITextBox m_editDelaySkew;
        A200CompUILabel m_lblDelaySkewThreshold;
        A200CompUIComboBox m_cbLengthUnit;
        A200CompUITextBox m_editPropDelay;
        A200CompUILabel m_lblPropDelayThreshold;
        A200CompUILabel m_lblPassFailVerdict;
        A200CompUIComboBox m_cbPassFailVerdict;
        A200CompUITextBox m_editLengthMeter;
        A200CompUIGroupBox m_gbGlobal;
        A200CompUIGroupBox m_gbPassFailVerdict;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_cableTestPageModel != null)
            {
                m_cableTestPageModel.Release();
                m_expertModePageModel.Release();
                m_cableTestPageModel = null;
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
            this.m_lblWiringStandards = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_btnRestoreThresholdDefaults = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_cbWiringStandard = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_editLengthFeet = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblLength = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblLengthunit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editDelaySkew = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblDelaySkewThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbLengthUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_editPropDelay = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblPropDelayThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_editLengthMeter = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbGlobal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gbPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gbGlobal.SuspendLayout();
            this.m_gbPassFailVerdict.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblWiringStandards
            // 
            this.m_lblWiringStandards.AvsRegistrationName = null;
            this.m_lblWiringStandards.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblWiringStandards.ControlIDString = "lblWiringStandards";
            this.m_lblWiringStandards.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblWiringStandards.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblWiringStandards.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblWiringStandards.Location = new System.Drawing.Point(8, 21);
            this.m_lblWiringStandards.Name = "m_lblWiringStandards";
            this.m_lblWiringStandards.Size = new System.Drawing.Size(117, 21);
            this.m_lblWiringStandards.TabIndex = 15;
            this.m_lblWiringStandards.Text = "Wiring Standard";
            // 
            // m_btnRestoreThresholdDefaults
            // 
            this.m_btnRestoreThresholdDefaults.AvsRegistrationName = null;
            this.m_btnRestoreThresholdDefaults.ControlIDString = "RestoreDefaults";
            this.m_btnRestoreThresholdDefaults.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnRestoreThresholdDefaults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRestoreThresholdDefaults.Label = null;
            this.m_btnRestoreThresholdDefaults.Location = new System.Drawing.Point(238, 137);
            this.m_btnRestoreThresholdDefaults.Name = "m_btnRestoreThresholdDefaults";
            this.m_btnRestoreThresholdDefaults.Size = new System.Drawing.Size(226, 32);
            this.m_btnRestoreThresholdDefaults.TabIndex = 27;
            this.m_btnRestoreThresholdDefaults.Text = "Restore Threshold Default";
            this.m_btnRestoreThresholdDefaults.UseVisualStyleBackColor = true;
            this.m_btnRestoreThresholdDefaults.Click += new System.EventHandler(this.m_btnRestoreThresholdDefaults_Click);
            // 
            // m_cbWiringStandard
            // 
            this.m_cbWiringStandard.AvsRegistrationName = null;
            this.m_cbWiringStandard.BackColor = System.Drawing.Color.White;
            this.m_cbWiringStandard.ControlIDString = "WiringStandard";
            this.m_cbWiringStandard.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbWiringStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbWiringStandard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbWiringStandard.FormattingEnabled = true;
            this.m_cbWiringStandard.Label = this.m_lblWiringStandards;
            this.m_cbWiringStandard.Location = new System.Drawing.Point(238, 20);
            this.m_cbWiringStandard.Name = "m_cbWiringStandard";
            this.m_cbWiringStandard.Size = new System.Drawing.Size(226, 23);
            this.m_cbWiringStandard.TabIndex = 21;
            this.m_cbWiringStandard.SelectionChangeCommitted += new System.EventHandler(this.m_cbWiringStandard_SelectionChangeCommitted);
            // 
            // m_editLengthFeet
            // 
            this.m_editLengthFeet.AvsRegistrationName = null;
            this.m_editLengthFeet.ControlIDString = "LengthText";
            this.m_editLengthFeet.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editLengthFeet.Label = this.m_lblLength;
            this.m_editLengthFeet.Location = new System.Drawing.Point(238, 108);
            this.m_editLengthFeet.Name = "m_editLengthFeet";
            this.m_editLengthFeet.Size = new System.Drawing.Size(226, 22);
            this.m_editLengthFeet.TabIndex = 26;
            this.m_editLengthFeet.TextInputManager = null;
            // 
            // m_lblLength
            // 
            this.m_lblLength.AvsRegistrationName = null;
            this.m_lblLength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLength.ControlIDString = "lblLength";
            this.m_lblLength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLength.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLength.Location = new System.Drawing.Point(21, 109);
            this.m_lblLength.Name = "m_lblLength";
            this.m_lblLength.Size = new System.Drawing.Size(160, 21);
            this.m_lblLength.TabIndex = 20;
            this.m_lblLength.Text = "Length Threshold (ft)";
            // 
            // m_lblLengthunit
            // 
            this.m_lblLengthunit.AvsRegistrationName = null;
            this.m_lblLengthunit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLengthunit.ControlIDString = "lblLengthunit";
            this.m_lblLengthunit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblLengthunit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLengthunit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLengthunit.Location = new System.Drawing.Point(8, 51);
            this.m_lblLengthunit.Name = "m_lblLengthunit";
            this.m_lblLengthunit.Size = new System.Drawing.Size(160, 21);
            this.m_lblLengthunit.TabIndex = 16;
            this.m_lblLengthunit.Text = "Length Unit";
            // 
            // m_editDelaySkew
            // 
            this.m_editDelaySkew.AvsRegistrationName = null;
            this.m_editDelaySkew.ControlIDString = "DelaySkew";
            this.m_editDelaySkew.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editDelaySkew.Label = this.m_lblDelaySkewThreshold;
            this.m_editDelaySkew.Location = new System.Drawing.Point(238, 79);
            this.m_editDelaySkew.Name = "m_editDelaySkew";
            this.m_editDelaySkew.Size = new System.Drawing.Size(226, 22);
            this.m_editDelaySkew.TabIndex = 25;
            this.m_editDelaySkew.TextInputManager = null;
            // 
            // m_lblDelaySkewThreshold
            // 
            this.m_lblDelaySkewThreshold.AvsRegistrationName = null;
            this.m_lblDelaySkewThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDelaySkewThreshold.ControlIDString = "lblDelaySkewThreshold";
            this.m_lblDelaySkewThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDelaySkewThreshold.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDelaySkewThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDelaySkewThreshold.Location = new System.Drawing.Point(21, 80);
            this.m_lblDelaySkewThreshold.Name = "m_lblDelaySkewThreshold";
            this.m_lblDelaySkewThreshold.Size = new System.Drawing.Size(183, 21);
            this.m_lblDelaySkewThreshold.TabIndex = 19;
            this.m_lblDelaySkewThreshold.Text = "Delay Skew Threshold (ns)";
            // 
            // m_cbLengthUnit
            // 
            this.m_cbLengthUnit.AvsRegistrationName = null;
            this.m_cbLengthUnit.BackColor = System.Drawing.Color.White;
            this.m_cbLengthUnit.ControlIDString = "LengthUnit";
            this.m_cbLengthUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLengthUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbLengthUnit.FormattingEnabled = true;
            this.m_cbLengthUnit.Label = this.m_lblLengthunit;
            this.m_cbLengthUnit.Location = new System.Drawing.Point(238, 50);
            this.m_cbLengthUnit.Name = "m_cbLengthUnit";
            this.m_cbLengthUnit.Size = new System.Drawing.Size(226, 23);
            this.m_cbLengthUnit.TabIndex = 22;
            this.m_cbLengthUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbLengthUnit_SelectionChangeCommitted);
            // 
            // m_editPropDelay
            // 
            this.m_editPropDelay.AvsRegistrationName = null;
            this.m_editPropDelay.ControlIDString = "PropDelay";
            this.m_editPropDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editPropDelay.Label = this.m_lblPropDelayThreshold;
            this.m_editPropDelay.Location = new System.Drawing.Point(238, 50);
            this.m_editPropDelay.Name = "m_editPropDelay";
            this.m_editPropDelay.Size = new System.Drawing.Size(226, 22);
            this.m_editPropDelay.TabIndex = 24;
            this.m_editPropDelay.TextInputManager = null;
            // 
            // m_lblPropDelayThreshold
            // 
            this.m_lblPropDelayThreshold.AvsRegistrationName = null;
            this.m_lblPropDelayThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPropDelayThreshold.ControlIDString = "lblPropDelayThreshold";
            this.m_lblPropDelayThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPropDelayThreshold.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPropDelayThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPropDelayThreshold.Location = new System.Drawing.Point(21, 51);
            this.m_lblPropDelayThreshold.Name = "m_lblPropDelayThreshold";
            this.m_lblPropDelayThreshold.Size = new System.Drawing.Size(168, 21);
            this.m_lblPropDelayThreshold.TabIndex = 18;
            this.m_lblPropDelayThreshold.Text = "Prop Delay Threshold (ns)";
            // 
            // m_lblPassFailVerdict
            // 
            this.m_lblPassFailVerdict.AvsRegistrationName = null;
            this.m_lblPassFailVerdict.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPassFailVerdict.ControlIDString = "lblPassFailVerdict";
            this.m_lblPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPassFailVerdict.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPassFailVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPassFailVerdict.Location = new System.Drawing.Point(8, 21);
            this.m_lblPassFailVerdict.Name = "m_lblPassFailVerdict";
            this.m_lblPassFailVerdict.Size = new System.Drawing.Size(160, 21);
            this.m_lblPassFailVerdict.TabIndex = 17;
            this.m_lblPassFailVerdict.Text = "Pass/Fail Verdict";
            // 
            // m_cbPassFailVerdict
            // 
            this.m_cbPassFailVerdict.AvsRegistrationName = null;
            this.m_cbPassFailVerdict.BackColor = System.Drawing.Color.White;
            this.m_cbPassFailVerdict.ControlIDString = "PassFailVerdict";
            this.m_cbPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPassFailVerdict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPassFailVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPassFailVerdict.FormattingEnabled = true;
            this.m_cbPassFailVerdict.Label = this.m_lblPassFailVerdict;
            this.m_cbPassFailVerdict.Location = new System.Drawing.Point(238, 20);
            this.m_cbPassFailVerdict.Name = "m_cbPassFailVerdict";
            this.m_cbPassFailVerdict.Size = new System.Drawing.Size(226, 23);
            this.m_cbPassFailVerdict.TabIndex = 23;
            this.m_cbPassFailVerdict.SelectionChangeCommitted += new System.EventHandler(this.m_cbPassFailVerdict_SelectionChangeCommitted);
            // 
            // m_editLengthMeter
            // 
            this.m_editLengthMeter.AvsRegistrationName = null;
            this.m_editLengthMeter.ControlIDString = "LengthMeterText";
            this.m_editLengthMeter.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editLengthMeter.Label = this.m_lblLength;
            this.m_editLengthMeter.Location = new System.Drawing.Point(238, 108);
            this.m_editLengthMeter.Name = "m_editLengthMeter";
            this.m_editLengthMeter.Size = new System.Drawing.Size(226, 22);
            this.m_editLengthMeter.TabIndex = 28;
            this.m_editLengthMeter.TextInputManager = null;
            // 
            // m_gbGlobal
            // 
            this.m_gbGlobal.AvsRegistrationName = null;
            this.m_gbGlobal.ControlIDString = "GlobalOptionsGroup";
            this.m_gbGlobal.Controls.Add(this.m_lblWiringStandards);
            this.m_gbGlobal.Controls.Add(this.m_cbLengthUnit);
            this.m_gbGlobal.Controls.Add(this.m_lblLengthunit);
            this.m_gbGlobal.Controls.Add(this.m_cbWiringStandard);
            this.m_gbGlobal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbGlobal.Location = new System.Drawing.Point(5, 5);
            this.m_gbGlobal.Name = "m_gbGlobal";
            this.m_gbGlobal.Size = new System.Drawing.Size(472, 81);
            this.m_gbGlobal.TabIndex = 30;
            this.m_gbGlobal.TabStop = false;
            this.m_gbGlobal.Text = "Global Options";
            // 
            // m_gbPassFailVerdict
            // 
            this.m_gbPassFailVerdict.AvsRegistrationName = null;
            this.m_gbPassFailVerdict.ControlIDString = "PassFailVerdictGroup";
            this.m_gbPassFailVerdict.Controls.Add(this.m_lblPassFailVerdict);
            this.m_gbPassFailVerdict.Controls.Add(this.m_lblPropDelayThreshold);
            this.m_gbPassFailVerdict.Controls.Add(this.m_btnRestoreThresholdDefaults);
            this.m_gbPassFailVerdict.Controls.Add(this.m_editLengthMeter);
            this.m_gbPassFailVerdict.Controls.Add(this.m_cbPassFailVerdict);
            this.m_gbPassFailVerdict.Controls.Add(this.m_lblDelaySkewThreshold);
            this.m_gbPassFailVerdict.Controls.Add(this.m_editLengthFeet);
            this.m_gbPassFailVerdict.Controls.Add(this.m_editPropDelay);
            this.m_gbPassFailVerdict.Controls.Add(this.m_lblLength);
            this.m_gbPassFailVerdict.Controls.Add(this.m_editDelaySkew);
            this.m_gbPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbPassFailVerdict.Location = new System.Drawing.Point(5, 90);
            this.m_gbPassFailVerdict.Name = "m_gbPassFailVerdict";
            this.m_gbPassFailVerdict.Size = new System.Drawing.Size(472, 177);
            this.m_gbPassFailVerdict.TabIndex = 31;
            this.m_gbPassFailVerdict.TabStop = false;
            this.m_gbPassFailVerdict.Text = "Pass/Fail Verdict";
            // 
            // CableTestConfigurationPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbPassFailVerdict);
            this.Controls.Add(this.m_gbGlobal);
            this.Name = "CableTestConfigurationPage";
            this.Size = new System.Drawing.Size(624, 414);
            this.m_gbGlobal.ResumeLayout(false);
            this.m_gbPassFailVerdict.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
