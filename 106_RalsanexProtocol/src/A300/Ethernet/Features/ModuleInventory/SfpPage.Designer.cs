using Ralsanex.Protocol.Services.UI.Controls;
namespace Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory
{
    
    partial class SfpPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            if(disposing && (m_moduleInventoryPageModel != null))
            {
                m_moduleInventoryPageModel.Release();
                m_portPageModel.Release();
                m_moduleInventoryPageModel = null;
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
            this.m_gbSfp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_pnlSFPThroughmode = new System.Windows.Forms.Panel();
            this.m_txtVendorNameTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblVendorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtRevisionNoTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblRevisionNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtPortTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtIDTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblModuleID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtModeTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtPartNoTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblPartNumber = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtWavelengthTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblWavelength = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSerialNoTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSerialNumber = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTypeTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtConnectorTypeTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblConnectorType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSpeedTMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtPort = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_lblPort = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtRevisionNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtVendorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtWavelength = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtSpeed = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtConnectorType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtSerialNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtPartNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_txtID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            this.m_gbSfp.SuspendLayout();
            this.m_pnlSFPThroughmode.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbSfp
            // 
            this.m_gbSfp.AvsRegistrationName = null;
            this.m_gbSfp.ControlIDString = "m_gbSfp";
            this.m_gbSfp.Controls.Add(this.m_pnlSFPThroughmode);
            this.m_gbSfp.Controls.Add(this.m_txtPort);
            this.m_gbSfp.Controls.Add(this.m_lblPort);
            this.m_gbSfp.Controls.Add(this.m_txtRevisionNo);
            this.m_gbSfp.Controls.Add(this.m_lblRevisionNo);
            this.m_gbSfp.Controls.Add(this.m_txtVendorName);
            this.m_gbSfp.Controls.Add(this.m_txtMode);
            this.m_gbSfp.Controls.Add(this.m_txtWavelength);
            this.m_gbSfp.Controls.Add(this.m_lblMode);
            this.m_gbSfp.Controls.Add(this.m_lblWavelength);
            this.m_gbSfp.Controls.Add(this.m_txtType);
            this.m_gbSfp.Controls.Add(this.m_lblType);
            this.m_gbSfp.Controls.Add(this.m_txtSpeed);
            this.m_gbSfp.Controls.Add(this.m_txtConnectorType);
            this.m_gbSfp.Controls.Add(this.m_lblSpeed);
            this.m_gbSfp.Controls.Add(this.m_lblConnectorType);
            this.m_gbSfp.Controls.Add(this.m_txtSerialNo);
            this.m_gbSfp.Controls.Add(this.m_txtPartNo);
            this.m_gbSfp.Controls.Add(this.m_lblSerialNumber);
            this.m_gbSfp.Controls.Add(this.m_txtID);
            this.m_gbSfp.Controls.Add(this.m_lblPartNumber);
            this.m_gbSfp.Controls.Add(this.m_lblVendorName);
            this.m_gbSfp.Controls.Add(this.m_lblModuleID);
            this.m_gbSfp.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbSfp.Location = new System.Drawing.Point(5, 5);
            this.m_gbSfp.Name = "m_gbSfp";
            this.m_gbSfp.Size = new System.Drawing.Size(598, 317);
            this.m_gbSfp.TabIndex = 176;
            this.m_gbSfp.TabStop = false;
            this.m_gbSfp.Text = "SFP/SFP+ Parameters";
            // 
            // m_pnlSFPThroughmode
            // 
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtVendorNameTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtRevisionNoTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtPortTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtIDTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtModeTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtPartNoTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtWavelengthTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtSerialNoTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtTypeTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtConnectorTypeTMode);
            this.m_pnlSFPThroughmode.Controls.Add(this.m_txtSpeedTMode);
            this.m_pnlSFPThroughmode.Location = new System.Drawing.Point(347, 20);
            this.m_pnlSFPThroughmode.Name = "m_pnlSFPThroughmode";
            this.m_pnlSFPThroughmode.Size = new System.Drawing.Size(243, 295);
            this.m_pnlSFPThroughmode.TabIndex = 198;
            this.m_pnlSFPThroughmode.Visible = false;
            // 
            // m_txtVendorNameTMode
            // 
            this.m_txtVendorNameTMode.AvsRegistrationName = null;
            this.m_txtVendorNameTMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtVendorNameTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtVendorNameTMode.ControlIDString = "m_tbVendorName";
            this.m_txtVendorNameTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVendorNameTMode.Label = this.m_lblVendorName;
            this.m_txtVendorNameTMode.Location = new System.Drawing.Point(2, 44);
            this.m_txtVendorNameTMode.Name = "m_txtVendorNameTMode";
            this.m_txtVendorNameTMode.ReadOnly = true;
            this.m_txtVendorNameTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtVendorNameTMode.TabIndex = 150;
            this.m_txtVendorNameTMode.TabStop = false;
            this.m_txtVendorNameTMode.TextInputManager = null;
            // 
            // m_lblVendorName
            // 
            this.m_lblVendorName.AvsRegistrationName = null;
            this.m_lblVendorName.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblVendorName.ControlIDString = "m_lblVendorName";
            this.m_lblVendorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblVendorName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblVendorName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblVendorName.Location = new System.Drawing.Point(4, 64);
            this.m_lblVendorName.Name = "m_lblVendorName";
            this.m_lblVendorName.Size = new System.Drawing.Size(103, 22);
            this.m_lblVendorName.TabIndex = 177;
            this.m_lblVendorName.Text = "Vendor Name";
            this.m_lblVendorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtRevisionNoTMode
            // 
            this.m_txtRevisionNoTMode.AvsRegistrationName = null;
            this.m_txtRevisionNoTMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtRevisionNoTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtRevisionNoTMode.ControlIDString = "RevisionNumber";
            this.m_txtRevisionNoTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRevisionNoTMode.Label = this.m_lblRevisionNo;
            this.m_txtRevisionNoTMode.Location = new System.Drawing.Point(2, 110);
            this.m_txtRevisionNoTMode.Name = "m_txtRevisionNoTMode";
            this.m_txtRevisionNoTMode.ReadOnly = true;
            this.m_txtRevisionNoTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtRevisionNoTMode.TabIndex = 151;
            this.m_txtRevisionNoTMode.TabStop = false;
            this.m_txtRevisionNoTMode.TextInputManager = null;
            // 
            // m_lblRevisionNo
            // 
            this.m_lblRevisionNo.AvsRegistrationName = null;
            this.m_lblRevisionNo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRevisionNo.ControlIDString = "m_lblRevisionNo";
            this.m_lblRevisionNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRevisionNo.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRevisionNo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRevisionNo.Location = new System.Drawing.Point(4, 130);
            this.m_lblRevisionNo.Name = "m_lblRevisionNo";
            this.m_lblRevisionNo.Size = new System.Drawing.Size(103, 21);
            this.m_lblRevisionNo.TabIndex = 194;
            this.m_lblRevisionNo.Text = "Revision";
            this.m_lblRevisionNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtPortTMode
            // 
            this.m_txtPortTMode.AvsRegistrationName = null;
            this.m_txtPortTMode.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_txtPortTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPortTMode.ControlIDString = "m_txtPortTM";
            this.m_txtPortTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPortTMode.ForeColor = System.Drawing.Color.White;
            this.m_txtPortTMode.Label = this.m_lblMode;
            this.m_txtPortTMode.Location = new System.Drawing.Point(2, 0);
            this.m_txtPortTMode.Name = "m_txtPortTMode";
            this.m_txtPortTMode.ReadOnly = true;
            this.m_txtPortTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtPortTMode.TabIndex = 141;
            this.m_txtPortTMode.TabStop = false;
            this.m_txtPortTMode.TextInputManager = null;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = null;
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblMode.ControlIDString = "m_lblMode";
            this.m_lblMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMode.Location = new System.Drawing.Point(4, 239);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(103, 70);
            this.m_lblMode.TabIndex = 190;
            this.m_lblMode.Text = "Mode";
            // 
            // m_txtIDTMode
            // 
            this.m_txtIDTMode.AvsRegistrationName = null;
            this.m_txtIDTMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtIDTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtIDTMode.ControlIDString = "m_tbModuleID";
            this.m_txtIDTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtIDTMode.Label = this.m_lblModuleID;
            this.m_txtIDTMode.Location = new System.Drawing.Point(2, 22);
            this.m_txtIDTMode.Name = "m_txtIDTMode";
            this.m_txtIDTMode.ReadOnly = true;
            this.m_txtIDTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtIDTMode.TabIndex = 142;
            this.m_txtIDTMode.TabStop = false;
            this.m_txtIDTMode.TextInputManager = null;
            // 
            // m_lblModuleID
            // 
            this.m_lblModuleID.AvsRegistrationName = null;
            this.m_lblModuleID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblModuleID.ControlIDString = "m_lblModuleID";
            this.m_lblModuleID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblModuleID.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblModuleID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblModuleID.Location = new System.Drawing.Point(4, 42);
            this.m_lblModuleID.Name = "m_lblModuleID";
            this.m_lblModuleID.Size = new System.Drawing.Size(103, 22);
            this.m_lblModuleID.TabIndex = 176;
            this.m_lblModuleID.Text = "Module ID";
            this.m_lblModuleID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtModeTMode
            // 
            this.m_txtModeTMode.AvsRegistrationName = null;
            this.m_txtModeTMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtModeTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtModeTMode.ControlIDString = "m_tbMode";
            this.m_txtModeTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtModeTMode.Label = this.m_lblMode;
            this.m_txtModeTMode.Location = new System.Drawing.Point(2, 219);
            this.m_txtModeTMode.Multiline = true;
            this.m_txtModeTMode.Name = "m_txtModeTMode";
            this.m_txtModeTMode.ReadOnly = true;
            this.m_txtModeTMode.Size = new System.Drawing.Size(240, 70);
            this.m_txtModeTMode.TabIndex = 149;
            this.m_txtModeTMode.TabStop = false;
            this.m_txtModeTMode.TextInputManager = null;
            // 
            // m_txtPartNoTMode
            // 
            this.m_txtPartNoTMode.AvsRegistrationName = null;
            this.m_txtPartNoTMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPartNoTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPartNoTMode.ControlIDString = "m_tbPartNumber";
            this.m_txtPartNoTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPartNoTMode.Label = this.m_lblPartNumber;
            this.m_txtPartNoTMode.Location = new System.Drawing.Point(2, 66);
            this.m_txtPartNoTMode.Name = "m_txtPartNoTMode";
            this.m_txtPartNoTMode.ReadOnly = true;
            this.m_txtPartNoTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtPartNoTMode.TabIndex = 143;
            this.m_txtPartNoTMode.TabStop = false;
            this.m_txtPartNoTMode.TextInputManager = null;
            // 
            // m_lblPartNumber
            // 
            this.m_lblPartNumber.AvsRegistrationName = null;
            this.m_lblPartNumber.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPartNumber.ControlIDString = "m_lblPartNumber";
            this.m_lblPartNumber.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPartNumber.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPartNumber.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPartNumber.Location = new System.Drawing.Point(4, 86);
            this.m_lblPartNumber.Name = "m_lblPartNumber";
            this.m_lblPartNumber.Size = new System.Drawing.Size(103, 22);
            this.m_lblPartNumber.TabIndex = 178;
            this.m_lblPartNumber.Text = "Part Number";
            this.m_lblPartNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtWavelengthTMode
            // 
            this.m_txtWavelengthTMode.AvsRegistrationName = null;
            this.m_txtWavelengthTMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtWavelengthTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWavelengthTMode.ControlIDString = "m_tbWavelength";
            this.m_txtWavelengthTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWavelengthTMode.Label = this.m_lblWavelength;
            this.m_txtWavelengthTMode.Location = new System.Drawing.Point(2, 198);
            this.m_txtWavelengthTMode.Name = "m_txtWavelengthTMode";
            this.m_txtWavelengthTMode.ReadOnly = true;
            this.m_txtWavelengthTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtWavelengthTMode.TabIndex = 148;
            this.m_txtWavelengthTMode.TabStop = false;
            this.m_txtWavelengthTMode.TextInputManager = null;
            // 
            // m_lblWavelength
            // 
            this.m_lblWavelength.AvsRegistrationName = null;
            this.m_lblWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblWavelength.ControlIDString = "m_lblWavelength";
            this.m_lblWavelength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblWavelength.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblWavelength.Location = new System.Drawing.Point(4, 218);
            this.m_lblWavelength.Name = "m_lblWavelength";
            this.m_lblWavelength.Size = new System.Drawing.Size(103, 22);
            this.m_lblWavelength.TabIndex = 189;
            this.m_lblWavelength.Text = "Wavelength";
            this.m_lblWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtSerialNoTMode
            // 
            this.m_txtSerialNoTMode.AvsRegistrationName = null;
            this.m_txtSerialNoTMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtSerialNoTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSerialNoTMode.ControlIDString = "m_tbSerialNumber";
            this.m_txtSerialNoTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSerialNoTMode.Label = this.m_lblSerialNumber;
            this.m_txtSerialNoTMode.Location = new System.Drawing.Point(2, 88);
            this.m_txtSerialNoTMode.Name = "m_txtSerialNoTMode";
            this.m_txtSerialNoTMode.ReadOnly = true;
            this.m_txtSerialNoTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtSerialNoTMode.TabIndex = 144;
            this.m_txtSerialNoTMode.TabStop = false;
            this.m_txtSerialNoTMode.TextInputManager = null;
            // 
            // m_lblSerialNumber
            // 
            this.m_lblSerialNumber.AvsRegistrationName = null;
            this.m_lblSerialNumber.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblSerialNumber.ControlIDString = "m_lblSerialNumber";
            this.m_lblSerialNumber.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSerialNumber.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSerialNumber.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSerialNumber.Location = new System.Drawing.Point(4, 108);
            this.m_lblSerialNumber.Name = "m_lblSerialNumber";
            this.m_lblSerialNumber.Size = new System.Drawing.Size(103, 22);
            this.m_lblSerialNumber.TabIndex = 180;
            this.m_lblSerialNumber.Text = "Serial Number";
            this.m_lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtTypeTMode
            // 
            this.m_txtTypeTMode.AvsRegistrationName = null;
            this.m_txtTypeTMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtTypeTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTypeTMode.ControlIDString = "m_tbType";
            this.m_txtTypeTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTypeTMode.Label = this.m_lblType;
            this.m_txtTypeTMode.Location = new System.Drawing.Point(2, 176);
            this.m_txtTypeTMode.Name = "m_txtTypeTMode";
            this.m_txtTypeTMode.ReadOnly = true;
            this.m_txtTypeTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtTypeTMode.TabIndex = 147;
            this.m_txtTypeTMode.TabStop = false;
            this.m_txtTypeTMode.TextInputManager = null;
            // 
            // m_lblType
            // 
            this.m_lblType.AvsRegistrationName = null;
            this.m_lblType.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblType.ControlIDString = "m_lblType";
            this.m_lblType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblType.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblType.Location = new System.Drawing.Point(4, 196);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(103, 22);
            this.m_lblType.TabIndex = 187;
            this.m_lblType.Text = "Type";
            this.m_lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtConnectorTypeTMode
            // 
            this.m_txtConnectorTypeTMode.AvsRegistrationName = null;
            this.m_txtConnectorTypeTMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtConnectorTypeTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtConnectorTypeTMode.ControlIDString = "m_tbConnectorType";
            this.m_txtConnectorTypeTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtConnectorTypeTMode.Label = this.m_lblConnectorType;
            this.m_txtConnectorTypeTMode.Location = new System.Drawing.Point(2, 132);
            this.m_txtConnectorTypeTMode.Name = "m_txtConnectorTypeTMode";
            this.m_txtConnectorTypeTMode.ReadOnly = true;
            this.m_txtConnectorTypeTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtConnectorTypeTMode.TabIndex = 145;
            this.m_txtConnectorTypeTMode.TabStop = false;
            this.m_txtConnectorTypeTMode.TextInputManager = null;
            // 
            // m_lblConnectorType
            // 
            this.m_lblConnectorType.AvsRegistrationName = null;
            this.m_lblConnectorType.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblConnectorType.ControlIDString = "xLabel3";
            this.m_lblConnectorType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblConnectorType.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblConnectorType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblConnectorType.Location = new System.Drawing.Point(4, 152);
            this.m_lblConnectorType.Name = "m_lblConnectorType";
            this.m_lblConnectorType.Size = new System.Drawing.Size(103, 22);
            this.m_lblConnectorType.TabIndex = 183;
            this.m_lblConnectorType.Text = "Connector Type";
            this.m_lblConnectorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtSpeedTMode
            // 
            this.m_txtSpeedTMode.AvsRegistrationName = null;
            this.m_txtSpeedTMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtSpeedTMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSpeedTMode.ControlIDString = "m_tbSpeed";
            this.m_txtSpeedTMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSpeedTMode.Label = this.m_lblSpeed;
            this.m_txtSpeedTMode.Location = new System.Drawing.Point(2, 154);
            this.m_txtSpeedTMode.Name = "m_txtSpeedTMode";
            this.m_txtSpeedTMode.ReadOnly = true;
            this.m_txtSpeedTMode.Size = new System.Drawing.Size(240, 22);
            this.m_txtSpeedTMode.TabIndex = 146;
            this.m_txtSpeedTMode.TabStop = false;
            this.m_txtSpeedTMode.TextInputManager = null;
            // 
            // m_lblSpeed
            // 
            this.m_lblSpeed.AvsRegistrationName = null;
            this.m_lblSpeed.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSpeed.ControlIDString = "m_lblSpeed";
            this.m_lblSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSpeed.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSpeed.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSpeed.Location = new System.Drawing.Point(4, 174);
            this.m_lblSpeed.Name = "m_lblSpeed";
            this.m_lblSpeed.Size = new System.Drawing.Size(103, 22);
            this.m_lblSpeed.TabIndex = 184;
            this.m_lblSpeed.Text = "Speed";
            this.m_lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtPort
            // 
            this.m_txtPort.AvsRegistrationName = null;
            this.m_txtPort.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPort.ControlIDString = "m_tbMode";
            this.m_txtPort.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPort.ForeColor = System.Drawing.Color.White;
            this.m_txtPort.Label = this.m_lblMode;
            this.m_txtPort.Location = new System.Drawing.Point(108, 20);
            this.m_txtPort.Name = "m_txtPort";
            this.m_txtPort.ReadOnly = true;
            this.m_txtPort.Size = new System.Drawing.Size(240, 22);
            this.m_txtPort.TabIndex = 197;
            this.m_txtPort.TabStop = false;
            this.m_txtPort.TextInputManager = null;
            // 
            // m_lblPort
            // 
            this.m_lblPort.AvsRegistrationName = null;
            this.m_lblPort.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblPort.ControlIDString = "m_lblPort";
            this.m_lblPort.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPort.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPort.ForeColor = System.Drawing.Color.White;
            this.m_lblPort.Location = new System.Drawing.Point(4, 20);
            this.m_lblPort.Name = "m_lblPort";
            this.m_lblPort.Size = new System.Drawing.Size(103, 22);
            this.m_lblPort.TabIndex = 196;
            this.m_lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtRevisionNo
            // 
            this.m_txtRevisionNo.AvsRegistrationName = null;
            this.m_txtRevisionNo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtRevisionNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtRevisionNo.ControlIDString = "RevisionNumber";
            this.m_txtRevisionNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRevisionNo.Label = this.m_lblRevisionNo;
            this.m_txtRevisionNo.Location = new System.Drawing.Point(108, 130);
            this.m_txtRevisionNo.Name = "m_txtRevisionNo";
            this.m_txtRevisionNo.ReadOnly = true;
            this.m_txtRevisionNo.Size = new System.Drawing.Size(240, 22);
            this.m_txtRevisionNo.TabIndex = 195;
            this.m_txtRevisionNo.TabStop = false;
            this.m_txtRevisionNo.TextInputManager = null;
            // 
            // m_txtVendorName
            // 
            this.m_txtVendorName.AvsRegistrationName = null;
            this.m_txtVendorName.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtVendorName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtVendorName.ControlIDString = "m_tbVendorName";
            this.m_txtVendorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtVendorName.Label = this.m_lblVendorName;
            this.m_txtVendorName.Location = new System.Drawing.Point(108, 64);
            this.m_txtVendorName.Name = "m_txtVendorName";
            this.m_txtVendorName.ReadOnly = true;
            this.m_txtVendorName.Size = new System.Drawing.Size(240, 22);
            this.m_txtVendorName.TabIndex = 193;
            this.m_txtVendorName.TabStop = false;
            this.m_txtVendorName.TextInputManager = null;
            // 
            // m_txtMode
            // 
            this.m_txtMode.AvsRegistrationName = null;
            this.m_txtMode.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtMode.ControlIDString = "m_tbMode";
            this.m_txtMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMode.Label = this.m_lblMode;
            this.m_txtMode.Location = new System.Drawing.Point(108, 239);
            this.m_txtMode.Multiline = true;
            this.m_txtMode.Name = "m_txtMode";
            this.m_txtMode.ReadOnly = true;
            this.m_txtMode.Size = new System.Drawing.Size(240, 70);
            this.m_txtMode.TabIndex = 192;
            this.m_txtMode.TabStop = false;
            this.m_txtMode.TextInputManager = null;
            // 
            // m_txtWavelength
            // 
            this.m_txtWavelength.AvsRegistrationName = null;
            this.m_txtWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtWavelength.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWavelength.ControlIDString = "m_tbWavelength";
            this.m_txtWavelength.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtWavelength.Label = this.m_lblWavelength;
            this.m_txtWavelength.Location = new System.Drawing.Point(108, 218);
            this.m_txtWavelength.Name = "m_txtWavelength";
            this.m_txtWavelength.ReadOnly = true;
            this.m_txtWavelength.Size = new System.Drawing.Size(240, 22);
            this.m_txtWavelength.TabIndex = 191;
            this.m_txtWavelength.TabStop = false;
            this.m_txtWavelength.TextInputManager = null;
            // 
            // m_txtType
            // 
            this.m_txtType.AvsRegistrationName = null;
            this.m_txtType.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtType.ControlIDString = "m_tbType";
            this.m_txtType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtType.Label = this.m_lblType;
            this.m_txtType.Location = new System.Drawing.Point(108, 196);
            this.m_txtType.Name = "m_txtType";
            this.m_txtType.ReadOnly = true;
            this.m_txtType.Size = new System.Drawing.Size(240, 22);
            this.m_txtType.TabIndex = 188;
            this.m_txtType.TabStop = false;
            this.m_txtType.TextInputManager = null;
            // 
            // m_txtSpeed
            // 
            this.m_txtSpeed.AvsRegistrationName = null;
            this.m_txtSpeed.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSpeed.ControlIDString = "m_tbSpeed";
            this.m_txtSpeed.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSpeed.Label = this.m_lblSpeed;
            this.m_txtSpeed.Location = new System.Drawing.Point(108, 174);
            this.m_txtSpeed.Name = "m_txtSpeed";
            this.m_txtSpeed.ReadOnly = true;
            this.m_txtSpeed.Size = new System.Drawing.Size(240, 22);
            this.m_txtSpeed.TabIndex = 186;
            this.m_txtSpeed.TabStop = false;
            this.m_txtSpeed.TextInputManager = null;
            // 
            // m_txtConnectorType
            // 
            this.m_txtConnectorType.AvsRegistrationName = null;
            this.m_txtConnectorType.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtConnectorType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtConnectorType.ControlIDString = "m_tbConnectorType";
            this.m_txtConnectorType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtConnectorType.Label = this.m_lblConnectorType;
            this.m_txtConnectorType.Location = new System.Drawing.Point(108, 152);
            this.m_txtConnectorType.Name = "m_txtConnectorType";
            this.m_txtConnectorType.ReadOnly = true;
            this.m_txtConnectorType.Size = new System.Drawing.Size(240, 22);
            this.m_txtConnectorType.TabIndex = 185;
            this.m_txtConnectorType.TabStop = false;
            this.m_txtConnectorType.TextInputManager = null;
            // 
            // m_txtSerialNo
            // 
            this.m_txtSerialNo.AvsRegistrationName = null;
            this.m_txtSerialNo.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_txtSerialNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSerialNo.ControlIDString = "m_tbSerialNumber";
            this.m_txtSerialNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSerialNo.Label = this.m_lblSerialNumber;
            this.m_txtSerialNo.Location = new System.Drawing.Point(108, 108);
            this.m_txtSerialNo.Name = "m_txtSerialNo";
            this.m_txtSerialNo.ReadOnly = true;
            this.m_txtSerialNo.Size = new System.Drawing.Size(240, 22);
            this.m_txtSerialNo.TabIndex = 182;
            this.m_txtSerialNo.TabStop = false;
            this.m_txtSerialNo.TextInputManager = null;
            // 
            // m_txtPartNo
            // 
            this.m_txtPartNo.AvsRegistrationName = null;
            this.m_txtPartNo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtPartNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPartNo.ControlIDString = "m_tbPartNumber";
            this.m_txtPartNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPartNo.Label = this.m_lblPartNumber;
            this.m_txtPartNo.Location = new System.Drawing.Point(108, 86);
            this.m_txtPartNo.Name = "m_txtPartNo";
            this.m_txtPartNo.ReadOnly = true;
            this.m_txtPartNo.Size = new System.Drawing.Size(240, 22);
            this.m_txtPartNo.TabIndex = 181;
            this.m_txtPartNo.TabStop = false;
            this.m_txtPartNo.TextInputManager = null;
            // 
            // m_txtID
            // 
            this.m_txtID.AvsRegistrationName = null;
            this.m_txtID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtID.ControlIDString = "m_tbModuleID";
            this.m_txtID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtID.Label = this.m_lblModuleID;
            this.m_txtID.Location = new System.Drawing.Point(108, 42);
            this.m_txtID.Name = "m_txtID";
            this.m_txtID.ReadOnly = true;
            this.m_txtID.Size = new System.Drawing.Size(240, 22);
            this.m_txtID.TabIndex = 179;
            this.m_txtID.TabStop = false;
            this.m_txtID.TextInputManager = null;
            // 
            // SfpPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbSfp);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SfpPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gbSfp.ResumeLayout(false);
            this.m_pnlSFPThroughmode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private A200CompUIGroupBox m_gbSfp;
        private System.Windows.Forms.Panel m_pnlSFPThroughmode;
        private A200CompUIReadOnlyTextBox m_txtVendorNameTMode;
        private A200CompUILabel m_lblVendorName;
        private A200CompUIReadOnlyTextBox m_txtRevisionNoTMode;
        private A200CompUILabel m_lblRevisionNo;
        private A200CompUIReadOnlyTextBox m_txtPortTMode;
        private A200CompUILabel m_lblMode;
        private A200CompUIReadOnlyTextBox m_txtIDTMode;
        private A200CompUILabel m_lblModuleID;
        private A200CompUIReadOnlyTextBox m_txtModeTMode;
        private A200CompUIReadOnlyTextBox m_txtPartNoTMode;
        private A200CompUILabel m_lblPartNumber;
        private A200CompUIReadOnlyTextBox m_txtWavelengthTMode;
        private A200CompUILabel m_lblWavelength;
        private A200CompUIReadOnlyTextBox m_txtSerialNoTMode;
        private A200CompUILabel m_lblSerialNumber;
        private A200CompUIReadOnlyTextBox m_txtTypeTMode;
        private A200CompUILabel m_lblType;
        private A200CompUIReadOnlyTextBox m_txtConnectorTypeTMode;
        private A200CompUILabel m_lblConnectorType;
        private A200CompUIReadOnlyTextBox m_txtSpeedTMode;
        private A200CompUILabel m_lblSpeed;
        private A200CompUIReadOnlyTextBox m_txtPort;
        private A200CompUILabel m_lblPort;
        private A200CompUIReadOnlyTextBox m_txtRevisionNo;
        private A200CompUIReadOnlyTextBox m_txtVendorName;
        private A200CompUIReadOnlyTextBox m_txtMode;
        private A200CompUIReadOnlyTextBox m_txtWavelength;
        private A200CompUIReadOnlyTextBox m_txtType;
        private A200CompUIReadOnlyTextBox m_txtSpeed;
        private A200CompUIReadOnlyTextBox m_txtConnectorType;
        private A200CompUIReadOnlyTextBox m_txtSerialNo;
        private A200CompUIReadOnlyTextBox m_txtPartNo;
        private A200CompUIReadOnlyTextBox m_txtID;
    }
}
