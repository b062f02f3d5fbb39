/*
 * Builds a page of read-only text boxes, each paired with a label, that shows module details: ID,
 * vendor, part and serial number, revision, connector, speed, reach type, wavelength and fiber
 * mode. The constructor builds the whole layout in one InitializeComponent pass. Each box gets its
 * text there once, and nothing in this class changes it later.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Services.UI.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NetBlazer850
{
    /// <summary>
    /// Summary description for SfpPage.
    /// </summary>
    public class SfpPlusPage : Page
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SfpPlusPage()
        {
            // Must run first, because every control field stays null until InitializeComponent
            // creates it.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose. The finalizer path
            // skips them, since those objects may already be collected.
            if (disposing)
            {
                // The components field is never assigned in this class, so the null check keeps
                // this call from throwing.
                if (components != null)
                    components.Dispose();
            }
            // Runs on both paths so the base Page can dispose its own Controls collection, which
            // holds every label and text box added below.
            base.Dispose(disposing);
        }


        //------------------------------------------------------------------------------
        // Setup UI components
        //

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRevisionNo;
        /// <summary>
        /// Each text box sits at x 145 beside its label at x 8, with rows about 21 pixels apart
        /// (Module ID at 8, Vendor Name at 29). TabStop is false, so Tab skips them all.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtRevisionNo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtVendorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtMode;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtWavelength;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMode;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblWavelength;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtType;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblType;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSpeed;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtConnectorType;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSpeed;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblConnectorType;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSerialNo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtPartNo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSerialNumber;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPartNumber;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVendorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblModuleID;
      
        /// <summary>
        /// Initialize the UI objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblRevisionNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtRevisionNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtVendorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblVendorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtWavelength = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblWavelength = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtConnectorType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblConnectorType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSerialNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSerialNumber = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtPartNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblPartNumber = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblModuleID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.SuspendLayout();
            // 
            // m_lblRevisionNo
            // 
            this.m_lblRevisionNo.AutoSize = true;
            this.m_lblRevisionNo.AvsRegistrationName = null;
            this.m_lblRevisionNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRevisionNo.ControlIDString = "xLabel1";
            this.m_lblRevisionNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRevisionNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRevisionNo.Location = new System.Drawing.Point(8, 95);
            this.m_lblRevisionNo.Name = "m_lblRevisionNo";
            this.m_lblRevisionNo.Size = new System.Drawing.Size(55, 16);
            this.m_lblRevisionNo.TabIndex = 56;
            this.m_lblRevisionNo.Text = "Revision";
            // 
            // m_txtRevisionNo
            // 
            this.m_txtRevisionNo.AvsRegistrationName = null;
            this.m_txtRevisionNo.ControlIDString = "xTextBox1";
            this.m_txtRevisionNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRevisionNo.Label = this.m_lblRevisionNo;
            this.m_txtRevisionNo.Location = new System.Drawing.Point(145, 92);
            this.m_txtRevisionNo.Name = "m_txtRevisionNo";
            this.m_txtRevisionNo.ReadOnly = true;
            this.m_txtRevisionNo.Size = new System.Drawing.Size(322, 22);
            this.m_txtRevisionNo.TabIndex = 55;
            this.m_txtRevisionNo.TabStop = false;
            this.m_txtRevisionNo.Text = "A";
            // 
            // m_txtVendorName
            // 
            this.m_txtVendorName.AvsRegistrationName = null;
            this.m_txtVendorName.ControlIDString = "m_tbVendorName";
            this.m_txtVendorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVendorName.Label = this.m_lblVendorName;
            this.m_txtVendorName.Location = new System.Drawing.Point(145, 29);
            this.m_txtVendorName.Name = "m_txtVendorName";
            this.m_txtVendorName.ReadOnly = true;
            this.m_txtVendorName.Size = new System.Drawing.Size(322, 22);
            this.m_txtVendorName.TabIndex = 54;
            this.m_txtVendorName.TabStop = false;
            this.m_txtVendorName.Text = "FINSAR CORP.";
            // 
            // m_lblVendorName
            // 
            this.m_lblVendorName.AutoSize = true;
            this.m_lblVendorName.AvsRegistrationName = null;
            this.m_lblVendorName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblVendorName.ControlIDString = "m_lblVendorName";
            this.m_lblVendorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVendorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVendorName.Location = new System.Drawing.Point(8, 32);
            this.m_lblVendorName.Name = "m_lblVendorName";
            this.m_lblVendorName.Size = new System.Drawing.Size(86, 16);
            this.m_lblVendorName.TabIndex = 38;
            this.m_lblVendorName.Text = "Vendor Name";
            // 
            // m_txtMode
            // 
            this.m_txtMode.AvsRegistrationName = null;
            this.m_txtMode.ControlIDString = "m_tbMode";
            this.m_txtMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMode.Label = this.m_lblMode;
            this.m_txtMode.Location = new System.Drawing.Point(145, 196);
            this.m_txtMode.Name = "m_txtMode";
            this.m_txtMode.ReadOnly = true;
            this.m_txtMode.Size = new System.Drawing.Size(322, 22);
            this.m_txtMode.TabIndex = 53;
            this.m_txtMode.TabStop = false;
            this.m_txtMode.Text = "Single Mode Fiber (SMF) or Multi-Mode Fiber (MMF).";
            // 
            // m_lblMode
            // 
            this.m_lblMode.AutoSize = true;
            this.m_lblMode.AvsRegistrationName = null;
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMode.ControlIDString = "m_lblMode";
            this.m_lblMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMode.Location = new System.Drawing.Point(8, 199);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(39, 16);
            this.m_lblMode.TabIndex = 51;
            this.m_lblMode.Text = "Mode";
            // 
            // m_txtWavelength
            // 
            this.m_txtWavelength.AvsRegistrationName = null;
            this.m_txtWavelength.ControlIDString = "m_tbWavelength";
            this.m_txtWavelength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWavelength.Label = this.m_lblWavelength;
            this.m_txtWavelength.Location = new System.Drawing.Point(145, 175);
            this.m_txtWavelength.Name = "m_txtWavelength";
            this.m_txtWavelength.ReadOnly = true;
            this.m_txtWavelength.Size = new System.Drawing.Size(322, 22);
            this.m_txtWavelength.TabIndex = 52;
            this.m_txtWavelength.TabStop = false;
            this.m_txtWavelength.Text = "1310 nm";
            // 
            // m_lblWavelength
            // 
            this.m_lblWavelength.AutoSize = true;
            this.m_lblWavelength.AvsRegistrationName = null;
            this.m_lblWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblWavelength.ControlIDString = "m_lblWavelength";
            this.m_lblWavelength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblWavelength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblWavelength.Location = new System.Drawing.Point(8, 178);
            this.m_lblWavelength.Name = "m_lblWavelength";
            this.m_lblWavelength.Size = new System.Drawing.Size(75, 16);
            this.m_lblWavelength.TabIndex = 50;
            this.m_lblWavelength.Text = "Wavelength";
            // 
            // m_txtType
            // 
            this.m_txtType.AvsRegistrationName = null;
            this.m_txtType.ControlIDString = "m_tbType";
            this.m_txtType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtType.Label = this.m_lblType;
            this.m_txtType.Location = new System.Drawing.Point(145, 154);
            this.m_txtType.Name = "m_txtType";
            this.m_txtType.ReadOnly = true;
            this.m_txtType.Size = new System.Drawing.Size(322, 22);
            this.m_txtType.TabIndex = 49;
            this.m_txtType.TabStop = false;
            this.m_txtType.Text = "Reach type: SR, IR, LR, etc.";
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.AvsRegistrationName = null;
            this.m_lblType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblType.ControlIDString = "m_lblType";
            this.m_lblType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblType.Location = new System.Drawing.Point(8, 157);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(36, 16);
            this.m_lblType.TabIndex = 48;
            this.m_lblType.Text = "Type";
            // 
            // m_txtSpeed
            // 
            this.m_txtSpeed.AvsRegistrationName = null;
            this.m_txtSpeed.ControlIDString = "m_tbSpeed";
            this.m_txtSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSpeed.Label = this.m_lblSpeed;
            this.m_txtSpeed.Location = new System.Drawing.Point(145, 133);
            this.m_txtSpeed.Name = "m_txtSpeed";
            this.m_txtSpeed.ReadOnly = true;
            this.m_txtSpeed.Size = new System.Drawing.Size(322, 22);
            this.m_txtSpeed.TabIndex = 47;
            this.m_txtSpeed.TabStop = false;
            this.m_txtSpeed.Text = "100Base-FX, 1000Base-SX, FC-1X, FC-2X";
            // 
            // m_lblSpeed
            // 
            this.m_lblSpeed.AutoSize = true;
            this.m_lblSpeed.AvsRegistrationName = null;
            this.m_lblSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSpeed.ControlIDString = "m_lblSpeed";
            this.m_lblSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSpeed.Location = new System.Drawing.Point(8, 136);
            this.m_lblSpeed.Name = "m_lblSpeed";
            this.m_lblSpeed.Size = new System.Drawing.Size(44, 16);
            this.m_lblSpeed.TabIndex = 45;
            this.m_lblSpeed.Text = "Speed";
            // 
            // m_txtConnectorType
            // 
            this.m_txtConnectorType.AvsRegistrationName = null;
            this.m_txtConnectorType.ControlIDString = "m_tbConnectorType";
            this.m_txtConnectorType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtConnectorType.Label = this.m_lblConnectorType;
            this.m_txtConnectorType.Location = new System.Drawing.Point(145, 113);
            this.m_txtConnectorType.Name = "m_txtConnectorType";
            this.m_txtConnectorType.ReadOnly = true;
            this.m_txtConnectorType.Size = new System.Drawing.Size(322, 22);
            this.m_txtConnectorType.TabIndex = 46;
            this.m_txtConnectorType.TabStop = false;
            this.m_txtConnectorType.Text = "LC";
            // 
            // m_lblConnectorType
            // 
            this.m_lblConnectorType.AutoSize = true;
            this.m_lblConnectorType.AvsRegistrationName = null;
            this.m_lblConnectorType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblConnectorType.ControlIDString = "xLabel3";
            this.m_lblConnectorType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblConnectorType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblConnectorType.Location = new System.Drawing.Point(8, 116);
            this.m_lblConnectorType.Name = "m_lblConnectorType";
            this.m_lblConnectorType.Size = new System.Drawing.Size(98, 16);
            this.m_lblConnectorType.TabIndex = 44;
            this.m_lblConnectorType.Text = "Connector Type";
            // 
            // m_txtSerialNo
            // 
            this.m_txtSerialNo.AvsRegistrationName = null;
            this.m_txtSerialNo.ControlIDString = "m_tbSerialNumber";
            this.m_txtSerialNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSerialNo.Label = this.m_lblSerialNumber;
            this.m_txtSerialNo.Location = new System.Drawing.Point(145, 71);
            this.m_txtSerialNo.Name = "m_txtSerialNo";
            this.m_txtSerialNo.ReadOnly = true;
            this.m_txtSerialNo.Size = new System.Drawing.Size(322, 22);
            this.m_txtSerialNo.TabIndex = 43;
            this.m_txtSerialNo.TabStop = false;
            this.m_txtSerialNo.Text = "U9R3PTQ";
            // 
            // m_lblSerialNumber
            // 
            this.m_lblSerialNumber.AutoSize = true;
            this.m_lblSerialNumber.AvsRegistrationName = null;
            this.m_lblSerialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSerialNumber.ControlIDString = "m_lblSerialNumber";
            this.m_lblSerialNumber.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSerialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSerialNumber.Location = new System.Drawing.Point(8, 74);
            this.m_lblSerialNumber.Name = "m_lblSerialNumber";
            this.m_lblSerialNumber.Size = new System.Drawing.Size(90, 16);
            this.m_lblSerialNumber.TabIndex = 41;
            this.m_lblSerialNumber.Text = "Serial Number";
            // 
            // m_txtPartNo
            // 
            this.m_txtPartNo.AvsRegistrationName = null;
            this.m_txtPartNo.ControlIDString = "m_tbPartNumber";
            this.m_txtPartNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPartNo.Label = this.m_lblPartNumber;
            this.m_txtPartNo.Location = new System.Drawing.Point(145, 50);
            this.m_txtPartNo.Name = "m_txtPartNo";
            this.m_txtPartNo.ReadOnly = true;
            this.m_txtPartNo.Size = new System.Drawing.Size(322, 22);
            this.m_txtPartNo.TabIndex = 42;
            this.m_txtPartNo.TabStop = false;
            this.m_txtPartNo.Text = "FTLF1217P2BTL";
            // 
            // m_lblPartNumber
            // 
            this.m_lblPartNumber.AutoSize = true;
            this.m_lblPartNumber.AvsRegistrationName = null;
            this.m_lblPartNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPartNumber.ControlIDString = "m_lblPartNumber";
            this.m_lblPartNumber.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPartNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPartNumber.Location = new System.Drawing.Point(8, 53);
            this.m_lblPartNumber.Name = "m_lblPartNumber";
            this.m_lblPartNumber.Size = new System.Drawing.Size(80, 16);
            this.m_lblPartNumber.TabIndex = 39;
            this.m_lblPartNumber.Text = "Part Number";
            // 
            // m_txtID
            // 
            this.m_txtID.AvsRegistrationName = null;
            this.m_txtID.ControlIDString = "m_tbModuleID";
            this.m_txtID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtID.Label = this.m_lblModuleID;
            this.m_txtID.Location = new System.Drawing.Point(145, 8);
            this.m_txtID.Name = "m_txtID";
            this.m_txtID.ReadOnly = true;
            this.m_txtID.Size = new System.Drawing.Size(322, 22);
            this.m_txtID.TabIndex = 40;
            this.m_txtID.TabStop = false;
            this.m_txtID.Text = "SFP";
            // 
            // m_lblModuleID
            // 
            this.m_lblModuleID.AutoSize = true;
            this.m_lblModuleID.AvsRegistrationName = null;
            this.m_lblModuleID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblModuleID.ControlIDString = "m_lblModuleID";
            this.m_lblModuleID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblModuleID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblModuleID.Location = new System.Drawing.Point(8, 9);
            this.m_lblModuleID.Name = "m_lblModuleID";
            this.m_lblModuleID.Size = new System.Drawing.Size(65, 16);
            this.m_lblModuleID.TabIndex = 37;
            this.m_lblModuleID.Text = "Module ID";
            // 
            // Page
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblRevisionNo);
            this.Controls.Add(this.m_txtRevisionNo);
            this.Controls.Add(this.m_txtVendorName);
            this.Controls.Add(this.m_txtMode);
            this.Controls.Add(this.m_txtWavelength);
            this.Controls.Add(this.m_lblMode);
            this.Controls.Add(this.m_lblWavelength);
            this.Controls.Add(this.m_txtType);
            this.Controls.Add(this.m_lblType);
            this.Controls.Add(this.m_txtSpeed);
            this.Controls.Add(this.m_txtConnectorType);
            this.Controls.Add(this.m_lblSpeed);
            this.Controls.Add(this.m_lblConnectorType);
            this.Controls.Add(this.m_txtSerialNo);
            this.Controls.Add(this.m_txtPartNo);
            this.Controls.Add(this.m_lblSerialNumber);
            this.Controls.Add(this.m_txtID);
            this.Controls.Add(this.m_lblPartNumber);
            this.Controls.Add(this.m_lblVendorName);
            this.Controls.Add(this.m_lblModuleID);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SfpPage2";
            this.Size = new System.Drawing.Size(480, 277);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
