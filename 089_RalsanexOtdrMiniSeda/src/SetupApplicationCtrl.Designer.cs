using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.MiniSeda
{
	partial class SetupApplicationCtrl
	{
        private System.ComponentModel.IContainer components;
        private Kernos.Windows.Forms.GroupBox gbAppGeneral;
        private System.Windows.Forms.Label lblLengthUnits;
        private System.Windows.Forms.ComboBox cmbLengthUnits;
        private Kernos.Windows.Forms.CheckBox checkBoxSound;
        private Kernos.Windows.Forms.CheckBox checkBoxIso17025;
        private Kernos.Windows.Forms.CheckBox checkBoxAutomaticAcquisition;
        private System.Windows.Forms.Button btnSetDataPath;
        private System.Windows.Forms.TextBox txtDataPath;
        private System.Windows.Forms.Button btnBrowseDataPath;
        private Kernos.Windows.Forms.CheckBox checkBoxShow1310nm;
        private Kernos.Windows.Forms.CheckBox checkBoxShowLambda0;
        private System.Windows.Forms.ComboBox comboBoxDisplayCdValues;
        private System.Windows.Forms.Label lblDisplayCdValues;        
        private Kernos.Windows.Forms.GroupBox gbCD;
        private Kernos.Windows.Forms.CheckBox checkBoxKeepIntermediateData;
        private System.Windows.Forms.Label labelKeepIntermediateDataWarning;
        private Kernos.Windows.Forms.GroupBox groupBoxTesting;
        private Kernos.Windows.Forms.CheckBox checkBoxUserAssistedLengthDetection;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupApplicationCtrl));
            this.gbAppGeneral = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.labelKeepIntermediateDataWarning = new System.Windows.Forms.Label();
            this.checkBoxKeepIntermediateData = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxUserAssistedLengthDetection = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxSound = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.lblLengthUnits = new System.Windows.Forms.Label();
            this.cmbLengthUnits = new System.Windows.Forms.ComboBox();
            this.txtDataPath = new System.Windows.Forms.TextBox();
            this.btnBrowseDataPath = new System.Windows.Forms.Button();
            this.btnSetDataPath = new System.Windows.Forms.Button();
            this.checkBoxAutomaticAcquisition = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxIso17025 = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxShow1310nm = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxShowLambda0 = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.comboBoxDisplayCdValues = new System.Windows.Forms.ComboBox();
            this.lblDisplayCdValues = new System.Windows.Forms.Label();
            this.gbCD = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.groupBoxTesting = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.gbAppGeneral.SuspendLayout();
            this.gbCD.SuspendLayout();
            this.groupBoxTesting.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAppGeneral
            // 
            this.gbAppGeneral.AccessibleDescription = null;
            this.gbAppGeneral.AccessibleName = null;
            resources.ApplyResources(this.gbAppGeneral, "gbAppGeneral");
            this.gbAppGeneral.BackgroundImage = null;
            this.gbAppGeneral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbAppGeneral.Controls.Add(this.labelKeepIntermediateDataWarning);
            this.gbAppGeneral.Controls.Add(this.checkBoxKeepIntermediateData);
            this.gbAppGeneral.Controls.Add(this.checkBoxUserAssistedLengthDetection);
            this.gbAppGeneral.Controls.Add(this.checkBoxSound);
            this.gbAppGeneral.Controls.Add(this.lblLengthUnits);
            this.gbAppGeneral.Controls.Add(this.cmbLengthUnits);
            this.gbAppGeneral.Font = null;
            this.gbAppGeneral.Name = "gbAppGeneral";
            this.gbAppGeneral.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // labelKeepIntermediateDataWarning
            // 
            this.labelKeepIntermediateDataWarning.AccessibleDescription = null;
            this.labelKeepIntermediateDataWarning.AccessibleName = null;
            resources.ApplyResources(this.labelKeepIntermediateDataWarning, "labelKeepIntermediateDataWarning");
            this.labelKeepIntermediateDataWarning.Font = null;
            this.labelKeepIntermediateDataWarning.Name = "labelKeepIntermediateDataWarning";
            // 
            // checkBoxKeepIntermediateData
            // 
            this.checkBoxKeepIntermediateData.AccessibleDescription = null;
            this.checkBoxKeepIntermediateData.AccessibleName = null;
            resources.ApplyResources(this.checkBoxKeepIntermediateData, "checkBoxKeepIntermediateData");
            this.checkBoxKeepIntermediateData.BackgroundImage = null;
            this.checkBoxKeepIntermediateData.Checked = false;
            this.checkBoxKeepIntermediateData.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxKeepIntermediateData.Font = null;
            this.checkBoxKeepIntermediateData.Name = "checkBoxKeepIntermediateData";
            // 
            // checkBoxUserAssistedLengthDetection
            // 
            this.checkBoxUserAssistedLengthDetection.AccessibleDescription = null;
            this.checkBoxUserAssistedLengthDetection.AccessibleName = null;
            resources.ApplyResources(this.checkBoxUserAssistedLengthDetection, "checkBoxUserAssistedLengthDetection");
            this.checkBoxUserAssistedLengthDetection.BackgroundImage = null;
            this.checkBoxUserAssistedLengthDetection.Checked = false;
            this.checkBoxUserAssistedLengthDetection.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxUserAssistedLengthDetection.Font = null;
            this.checkBoxUserAssistedLengthDetection.Name = "checkBoxUserAssistedLengthDetection";
            // 
            // checkBoxSound
            // 
            this.checkBoxSound.AccessibleDescription = null;
            this.checkBoxSound.AccessibleName = null;
            resources.ApplyResources(this.checkBoxSound, "checkBoxSound");
            this.checkBoxSound.BackgroundImage = null;
            this.checkBoxSound.Checked = false;
            this.checkBoxSound.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxSound.Font = null;
            this.checkBoxSound.Name = "checkBoxSound";
            // 
            // lblLengthUnits
            // 
            this.lblLengthUnits.AccessibleDescription = null;
            this.lblLengthUnits.AccessibleName = null;
            resources.ApplyResources(this.lblLengthUnits, "lblLengthUnits");
            this.lblLengthUnits.Font = null;
            this.lblLengthUnits.Name = "lblLengthUnits";
            // 
            // cmbLengthUnits
            // 
            this.cmbLengthUnits.AccessibleDescription = null;
            this.cmbLengthUnits.AccessibleName = null;
            resources.ApplyResources(this.cmbLengthUnits, "cmbLengthUnits");
            this.cmbLengthUnits.BackgroundImage = null;
            this.cmbLengthUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLengthUnits.Font = null;
            this.cmbLengthUnits.Name = "cmbLengthUnits";
            // 
            // txtDataPath
            // 
            this.txtDataPath.AccessibleDescription = null;
            this.txtDataPath.AccessibleName = null;
            resources.ApplyResources(this.txtDataPath, "txtDataPath");
            this.txtDataPath.BackgroundImage = null;
            this.txtDataPath.Font = null;
            this.txtDataPath.Name = "txtDataPath";
            // 
            // btnBrowseDataPath
            // 
            this.btnBrowseDataPath.AccessibleDescription = null;
            this.btnBrowseDataPath.AccessibleName = null;
            resources.ApplyResources(this.btnBrowseDataPath, "btnBrowseDataPath");
            this.btnBrowseDataPath.BackgroundImage = null;
            this.btnBrowseDataPath.Font = null;
            this.btnBrowseDataPath.Name = "btnBrowseDataPath";
            this.btnBrowseDataPath.Click += new System.EventHandler(this.btnBrowseDataPath_Click);
            // 
            // btnSetDataPath
            // 
            this.btnSetDataPath.AccessibleDescription = null;
            this.btnSetDataPath.AccessibleName = null;
            resources.ApplyResources(this.btnSetDataPath, "btnSetDataPath");
            this.btnSetDataPath.BackgroundImage = null;
            this.btnSetDataPath.Font = null;
            this.btnSetDataPath.Name = "btnSetDataPath";
            this.btnSetDataPath.Click += new System.EventHandler(this.btnSetDataPath_Click);
            // 
            // checkBoxAutomaticAcquisition
            // 
            this.checkBoxAutomaticAcquisition.AccessibleDescription = null;
            this.checkBoxAutomaticAcquisition.AccessibleName = null;
            resources.ApplyResources(this.checkBoxAutomaticAcquisition, "checkBoxAutomaticAcquisition");
            this.checkBoxAutomaticAcquisition.BackgroundImage = null;
            this.checkBoxAutomaticAcquisition.Checked = false;
            this.checkBoxAutomaticAcquisition.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxAutomaticAcquisition.Font = null;
            this.checkBoxAutomaticAcquisition.Name = "checkBoxAutomaticAcquisition";
            // 
            // checkBoxIso17025
            // 
            this.checkBoxIso17025.AccessibleDescription = null;
            this.checkBoxIso17025.AccessibleName = null;
            resources.ApplyResources(this.checkBoxIso17025, "checkBoxIso17025");
            this.checkBoxIso17025.BackgroundImage = null;
            this.checkBoxIso17025.Checked = false;
            this.checkBoxIso17025.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxIso17025.Font = null;
            this.checkBoxIso17025.Name = "checkBoxIso17025";
            // 
            // checkBoxShow1310nm
            // 
            this.checkBoxShow1310nm.AccessibleDescription = null;
            this.checkBoxShow1310nm.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShow1310nm, "checkBoxShow1310nm");
            this.checkBoxShow1310nm.BackgroundImage = null;
            this.checkBoxShow1310nm.Checked = false;
            this.checkBoxShow1310nm.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxShow1310nm.Font = null;
            this.checkBoxShow1310nm.Name = "checkBoxShow1310nm";
            // 
            // checkBoxShowLambda0
            // 
            this.checkBoxShowLambda0.AccessibleDescription = null;
            this.checkBoxShowLambda0.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShowLambda0, "checkBoxShowLambda0");
            this.checkBoxShowLambda0.BackgroundImage = null;
            this.checkBoxShowLambda0.Checked = false;
            this.checkBoxShowLambda0.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxShowLambda0.Font = null;
            this.checkBoxShowLambda0.Name = "checkBoxShowLambda0";
            // 
            // comboBoxDisplayCdValues
            // 
            this.comboBoxDisplayCdValues.AccessibleDescription = null;
            this.comboBoxDisplayCdValues.AccessibleName = null;
            resources.ApplyResources(this.comboBoxDisplayCdValues, "comboBoxDisplayCdValues");
            this.comboBoxDisplayCdValues.BackgroundImage = null;
            this.comboBoxDisplayCdValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDisplayCdValues.Font = null;
            this.comboBoxDisplayCdValues.Name = "comboBoxDisplayCdValues";
            // 
            // lblDisplayCdValues
            // 
            this.lblDisplayCdValues.AccessibleDescription = null;
            this.lblDisplayCdValues.AccessibleName = null;
            resources.ApplyResources(this.lblDisplayCdValues, "lblDisplayCdValues");
            this.lblDisplayCdValues.Font = null;
            this.lblDisplayCdValues.Name = "lblDisplayCdValues";
            // 
            // gbCD
            // 
            this.gbCD.AccessibleDescription = null;
            this.gbCD.AccessibleName = null;
            resources.ApplyResources(this.gbCD, "gbCD");
            this.gbCD.BackgroundImage = null;
            this.gbCD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbCD.Controls.Add(this.comboBoxDisplayCdValues);
            this.gbCD.Controls.Add(this.checkBoxShowLambda0);
            this.gbCD.Controls.Add(this.lblDisplayCdValues);
            this.gbCD.Font = null;
            this.gbCD.Name = "gbCD";
            this.gbCD.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // groupBoxTesting
            // 
            this.groupBoxTesting.AccessibleDescription = null;
            this.groupBoxTesting.AccessibleName = null;
            resources.ApplyResources(this.groupBoxTesting, "groupBoxTesting");
            this.groupBoxTesting.BackgroundImage = null;
            this.groupBoxTesting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBoxTesting.Controls.Add(this.btnBrowseDataPath);
            this.groupBoxTesting.Controls.Add(this.checkBoxAutomaticAcquisition);
            this.groupBoxTesting.Controls.Add(this.txtDataPath);
            this.groupBoxTesting.Controls.Add(this.btnSetDataPath);
            this.groupBoxTesting.Font = null;
            this.groupBoxTesting.Name = "groupBoxTesting";
            this.groupBoxTesting.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // SetupApplicationCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxTesting);
            this.Controls.Add(this.checkBoxShow1310nm);
            this.Controls.Add(this.gbCD);
            this.Controls.Add(this.gbAppGeneral);
            this.Controls.Add(this.checkBoxIso17025);
            this.Font = null;
            this.Name = "SetupApplicationCtrl";
            this.gbAppGeneral.ResumeLayout(false);
            this.gbCD.ResumeLayout(false);
            this.groupBoxTesting.ResumeLayout(false);
            this.groupBoxTesting.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
