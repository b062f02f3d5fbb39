namespace Ralsanex.MiniToolbox.Views
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using Kernos.Platform;
    using Kernos.Platform.Detection;
    using Kernos.Platform.Messaging;
    using Kernos.UI.Framework;
    using Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Windows.Forms;
    using Ralsanex.Kernos.Platform.ApplicationLauncher;
    using Ralsanex.Kernos.Core;
    using Ralsanex.Cfw;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.EepromSections;
    using Convert = System.Convert;

    // Defines the EEPROM page.
    // It allows the user to write or erase the EEPROM data of the detected modules.
    public class EEpromPage : Ralsanex.Kernos.UI.Framework.Page
    {
        //~ instance fields //////////////////////////////////////////////////
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListPrograms;
        private XButton xButton1;
        private XPanel xPanel1;
        private XTextBox txtDevelopmentPhase;
        private XTextBox txtNSNumber;
        private XTextBox txtManufacturer;
        private XTextBox txtFamilyID;
        private XLabel xLabel1;
        private XLabel xLabel3;
        private XLabel xLabel2;
        private XLabel xLabel16;
        private XLabel xLabel15;
        private XLabel xLabel6;
        private XTextBox txtModelName;
        private XLabel xLabel10;
        private XLabel xLabel11;
        private XTextBox txtLanguagePackage;
        private XTextBox txtModelShortName;
        private XLabel xLabel14;
        private XTextBox txtSerialNumber;
        private XLabel xLabel8;
        private XTextBox txtOption;
        private XLabel xLabel22;
        private XLabel xLabel9;
        private XTextBox txtSignature;
        private XLabel xLabel13;
        private XLabel xLabel18;
        private XLabel xLabel19;
        private XLabel xLabel20;
        private XTextBox txtLicensingsystemVersion;
        private XTextBox txtExpirationDateType;
        private DateTimePicker datExpirationDate;
        private Ralsanex.Kernos.Windows.Controls.XLabel xLabel7;
        private XTextBox txtInputCurrent;
        private XLabel xLabel17;
        private XLabel xLabel21;
        private XLabel xLabel23;
        private XTextBox txtInputVoltage;
        private XTextBox txtSourceQty;
        private XLabel xLabel4;
        private XTextBox txtConnectorPosition;
        private XLabel xLabel5;
        private XLabel xLabel12;
        private XLabel xLabel24;
        private XTextBox txtSlotCount;
        private XTextBox txtModuleCasing;
        private XButton xButton2;
        private XButton xButton3;

        ///////////////////////////////////////////////////////////////////////
        public EEpromPage()
        {
            this.InitializeComponent();
            // The expiration date starts one year after the page is opened.
            this.datExpirationDate.Value = System.DateTime.Now.AddYears(1);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.WindowBackground;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Builds one section collection from the form and writes the same collection to every
        /// module in the catalog, so all detected modules get identical data. Any parse failure
        /// below throws before the first write, so no module is written with partial data.
        /// </summary>
        private void xButton1_Click(object sender, EventArgs e)
        {                                    
            Ralsanex.Kernos.Platform.Detection.Detection objDetection = new Ralsanex.Kernos.Platform.Detection.Detection();
            ModuleManifestCollection modCollection = objDetection.GetModuleCatalog();

            for (int i = 0; i < modCollection.Count; i++)            
                System.Windows.Forms.MessageBox.Show(modCollection[i].Address.ToString());            
                        
                             
            // The collection is created with a size of 4096, the same as the erase handler, so the
            // write and the erase work on collections of the same size.
            EepromSectionCollection eepromCollection = new EepromSectionCollection(4096);

            IdentificationEepromSection identificationEepromSection =
                IdentificationEepromSection.getFactory().CreateNewInstance() as IdentificationEepromSection;


            // Each section is added to the collection before its fields are set; the loop below
            // writes the collection only after every field is filled in.
            eepromCollection.AddSection(identificationEepromSection);

            // Convert.ToByte parses decimal text only and throws on empty, non-numeric or
            // out-of-range input such as "256".
            identificationEepromSection.DevelopmentPhase = Convert.ToByte(txtDevelopmentPhase.Text);
            // FamilyID and NsNumber are read as hex, with or without the prefix: "0x4C00" gives
            // 19456.
            identificationEepromSection.FamilyID = ConvertHexToUshort(txtFamilyID.Text);
            identificationEepromSection.Manufacturer = Convert.ToByte(txtManufacturer.Text);
            identificationEepromSection.ModelName = txtModelName.Text;
            identificationEepromSection.ModelShortName = txtModelShortName.Text;
            identificationEepromSection.NsNumber = ConvertHexToUshort(txtNSNumber.Text);
            identificationEepromSection.SerialNumber = txtSerialNumber.Text;

            MaintenanceContractEepromSection maintenanceContractEepromSection =
                MaintenanceContractEepromSection.getFactory().CreateNewInstance() as MaintenanceContractEepromSection;


            eepromCollection.AddSection(maintenanceContractEepromSection);

            maintenanceContractEepromSection.ExpirationDate = datExpirationDate.Value;
            maintenanceContractEepromSection.ExpirationDateType = Convert.ToByte(txtExpirationDateType.Text);
            maintenanceContractEepromSection.LicensingSystemVersion = Convert.ToByte(txtLicensingsystemVersion.Text);
            // The signature text goes in as its ASCII bytes; an empty box gives an empty array.
            maintenanceContractEepromSection.Signature = StrToByteArray(txtSignature.Text);

            SoftwareOptionEepromSection softwareOptionEepromSection =
                SoftwareOptionEepromSection.getFactory().CreateNewInstance() as SoftwareOptionEepromSection;

            eepromCollection.AddSection(softwareOptionEepromSection);
            // The option text is stored as ASCII characters, not as a parsed number: the default
            // "0" becomes the single byte 48.
            softwareOptionEepromSection.RawOptionBytes = StrToByteArray(txtOption.Text);

            ModuleMechanicalEepromSection moduleMechanicalEepromSection =
                ModuleMechanicalEepromSection.getFactory().CreateNewInstance() as ModuleMechanicalEepromSection;

            eepromCollection.AddSection(moduleMechanicalEepromSection);

            moduleMechanicalEepromSection.ConnectorPosition = Convert.ToByte(txtConnectorPosition.Text);
            moduleMechanicalEepromSection.SlotCount = Convert.ToByte(txtSlotCount.Text);
            moduleMechanicalEepromSection.ModuleCasing = Convert.ToByte(txtModuleCasing.Text);

            // Runs after all sections are filled in, so each module receives the finished
            // collection; with no modules detected nothing is written.
            foreach (ModuleManifest moduleManifest in modCollection)
                objDetection.SetModuleEeprom(moduleManifest.Address, eepromCollection);

            // The success message is shown whenever the loop completes, including when no module
            // was detected.
            Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation("Eeprom success", "Eeprom", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
            
        }

        /// <summary>
        /// Accepts hex text with an optional "0x" or "0X" prefix. "0x00" gives 0 and "FFFF" gives
        /// 65535; "10000", an empty string or a bare "0x" throws from ushort.Parse.
        /// </summary>
        private ushort ConvertHexToUshort(string valString)
        {
            // AllowHexSpecifier rejects the prefix itself, so it has to be removed before parsing.
            if (valString.ToUpper().StartsWith("0X"))
                valString = valString.Substring(2);

            return ushort.Parse(valString,System.Globalization.NumberStyles.AllowHexSpecifier);
        }

        /// <summary>
        /// Characters outside ASCII are written as '?', one byte per character.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Erases by writing an empty 4096 collection with no sections to every detected module.
        /// </summary>
        private void xButton2_Click(object sender, EventArgs e)
        {            
            Ralsanex.Kernos.Platform.Detection.Detection objDetection = new Ralsanex.Kernos.Platform.Detection.Detection();
            ModuleManifestCollection modCollection = objDetection.GetModuleCatalog();

            EepromSectionCollection eepromCollection = new EepromSectionCollection(4096);                                 
            foreach (ModuleManifest moduleManifest in modCollection)
                objDetection.SetModuleEeprom(moduleManifest.Address, eepromCollection);

            Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation("Eeprom success", "Eeprom", Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
        }


        ///////////////////////////////////////////////////////////////////////
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///////////////////////////////////////////////////////////////////////
        // Registers the help page of the EEPROM view.
        public override void OnCreateView(Kernos.UI.Framework.ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            IHelpService helpService = this.WorkContext.Services.GetService<IHelpService>();
            // The help page is created with an empty name before it is registered for the EEPROM
            // view.
            IHelpPage helpPage = helpService.GetHelpPageFactory().CreateHelpPage("");
            IHelpRegistrationService helpRegistrationService = this.WorkContext.Services.GetService<IHelpRegistrationService>();
            helpRegistrationService.Register(ViewIds.EEpromView, helpPage);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListPrograms = new System.Windows.Forms.ImageList(this.components);
            this.xButton1 = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xPanel1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.xLabel4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtConnectorPosition = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel12 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel24 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtSlotCount = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtModuleCasing = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtInputCurrent = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel17 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel21 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel23 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtInputVoltage = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtSourceQty = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.datExpirationDate = new System.Windows.Forms.DateTimePicker();
            this.xLabel8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtOption = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel22 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel9 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtSignature = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel13 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel18 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel19 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel20 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtLicensingsystemVersion = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtExpirationDateType = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel10 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel11 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtLanguagePackage = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtModelShortName = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel14 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtSerialNumber = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtModelName = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xLabel16 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel15 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.xLabel1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.txtDevelopmentPhase = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtNSNumber = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtManufacturer = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtFamilyID = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.xButton2 = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xButton3 = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListPrograms
            // 
            this.imageListPrograms.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListPrograms.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListPrograms.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // xButton1
            // 
            this.xButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.xButton1.AvsRegistrationName = null;
            this.xButton1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xButton1.Location = new System.Drawing.Point(343, 379);
            this.xButton1.Name = "xButton1";
            this.xButton1.Size = new System.Drawing.Size(154, 23);
            this.xButton1.TabIndex = 19;
            this.xButton1.Text = "Write Eeprom data";
            this.xButton1.UseVisualStyleBackColor = true;
            this.xButton1.Click += new System.EventHandler(this.xButton1_Click);
            // 
            // xPanel1
            // 
            this.xPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xPanel1.AutoScroll = true;
            this.xPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xPanel1.Controls.Add(this.xLabel4);
            this.xPanel1.Controls.Add(this.txtConnectorPosition);
            this.xPanel1.Controls.Add(this.xLabel5);
            this.xPanel1.Controls.Add(this.xLabel12);
            this.xPanel1.Controls.Add(this.xLabel24);
            this.xPanel1.Controls.Add(this.txtSlotCount);
            this.xPanel1.Controls.Add(this.txtModuleCasing);
            this.xPanel1.Controls.Add(this.xLabel7);
            this.xPanel1.Controls.Add(this.txtInputCurrent);
            this.xPanel1.Controls.Add(this.xLabel17);
            this.xPanel1.Controls.Add(this.xLabel21);
            this.xPanel1.Controls.Add(this.xLabel23);
            this.xPanel1.Controls.Add(this.txtInputVoltage);
            this.xPanel1.Controls.Add(this.txtSourceQty);
            this.xPanel1.Controls.Add(this.datExpirationDate);
            this.xPanel1.Controls.Add(this.xLabel8);
            this.xPanel1.Controls.Add(this.txtOption);
            this.xPanel1.Controls.Add(this.xLabel22);
            this.xPanel1.Controls.Add(this.xLabel9);
            this.xPanel1.Controls.Add(this.txtSignature);
            this.xPanel1.Controls.Add(this.xLabel13);
            this.xPanel1.Controls.Add(this.xLabel18);
            this.xPanel1.Controls.Add(this.xLabel19);
            this.xPanel1.Controls.Add(this.xLabel20);
            this.xPanel1.Controls.Add(this.txtLicensingsystemVersion);
            this.xPanel1.Controls.Add(this.txtExpirationDateType);
            this.xPanel1.Controls.Add(this.xLabel10);
            this.xPanel1.Controls.Add(this.xLabel11);
            this.xPanel1.Controls.Add(this.txtLanguagePackage);
            this.xPanel1.Controls.Add(this.txtModelShortName);
            this.xPanel1.Controls.Add(this.xLabel14);
            this.xPanel1.Controls.Add(this.txtSerialNumber);
            this.xPanel1.Controls.Add(this.xLabel6);
            this.xPanel1.Controls.Add(this.txtModelName);
            this.xPanel1.Controls.Add(this.xLabel16);
            this.xPanel1.Controls.Add(this.xLabel15);
            this.xPanel1.Controls.Add(this.xLabel3);
            this.xPanel1.Controls.Add(this.xLabel2);
            this.xPanel1.Controls.Add(this.xLabel1);
            this.xPanel1.Controls.Add(this.txtDevelopmentPhase);
            this.xPanel1.Controls.Add(this.txtNSNumber);
            this.xPanel1.Controls.Add(this.txtManufacturer);
            this.xPanel1.Controls.Add(this.txtFamilyID);
            this.xPanel1.Location = new System.Drawing.Point(4, 4);
            this.xPanel1.Name = "xPanel1";
            this.xPanel1.Size = new System.Drawing.Size(493, 369);
            this.xPanel1.TabIndex = 1;
            // 
            // xLabel4
            // 
            this.xLabel4.AvsRegistrationName = null;
            this.xLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel4.Location = new System.Drawing.Point(355, 390);
            this.xLabel4.Name = "xLabel4";
            this.xLabel4.Size = new System.Drawing.Size(137, 23);
            this.xLabel4.TabIndex = 0;
            this.xLabel4.Text = "ConnectorPosition";
            // 
            // txtConnectorPosition
            // 
            this.txtConnectorPosition.AvsRegistrationName = null;
            this.txtConnectorPosition.Location = new System.Drawing.Point(514, 390);
            this.txtConnectorPosition.Name = "txtConnectorPosition";
            this.txtConnectorPosition.Size = new System.Drawing.Size(100, 23);
            this.txtConnectorPosition.TabIndex = 18;
            this.txtConnectorPosition.Text = "2";
            this.txtConnectorPosition.TextInputManager = null;
            // 
            // xLabel5
            // 
            this.xLabel5.AvsRegistrationName = null;
            this.xLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel5.Location = new System.Drawing.Point(3, 416);
            this.xLabel5.Name = "xLabel5";
            this.xLabel5.Size = new System.Drawing.Size(137, 23);
            this.xLabel5.TabIndex = 0;
            this.xLabel5.Text = "SlotCount";
            // 
            // xLabel12
            // 
            this.xLabel12.AvsRegistrationName = null;
            this.xLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel12.Location = new System.Drawing.Point(3, 387);
            this.xLabel12.Name = "xLabel12";
            this.xLabel12.Size = new System.Drawing.Size(137, 23);
            this.xLabel12.TabIndex = 0;
            this.xLabel12.Text = "ModuleCasing";
            // 
            // xLabel24
            // 
            this.xLabel24.AvsRegistrationName = null;
            this.xLabel24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel24.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel24.Location = new System.Drawing.Point(3, 364);
            this.xLabel24.Name = "xLabel24";
            this.xLabel24.Size = new System.Drawing.Size(346, 23);
            this.xLabel24.TabIndex = 93;
            this.xLabel24.Text = "Module Mechanical Section";
            // 
            // txtSlotCount
            // 
            this.txtSlotCount.AvsRegistrationName = null;
            this.txtSlotCount.Location = new System.Drawing.Point(162, 416);
            this.txtSlotCount.Name = "txtSlotCount";
            this.txtSlotCount.Size = new System.Drawing.Size(100, 23);
            this.txtSlotCount.TabIndex = 17;
            this.txtSlotCount.Text = "3";
            this.txtSlotCount.TextInputManager = null;
            // 
            // txtModuleCasing
            // 
            this.txtModuleCasing.AvsRegistrationName = null;
            this.txtModuleCasing.Location = new System.Drawing.Point(162, 387);
            this.txtModuleCasing.Name = "txtModuleCasing";
            this.txtModuleCasing.Size = new System.Drawing.Size(100, 23);
            this.txtModuleCasing.TabIndex = 16;
            this.txtModuleCasing.Text = "2";
            this.txtModuleCasing.TextInputManager = null;
            // 
            // xLabel7
            // 
            this.xLabel7.AvsRegistrationName = null;
            this.xLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel7.Location = new System.Drawing.Point(355, 309);
            this.xLabel7.Name = "xLabel7";
            this.xLabel7.Size = new System.Drawing.Size(137, 23);
            this.xLabel7.TabIndex = 0;
            this.xLabel7.Text = "InputCurrent";
            // 
            // txtInputCurrent
            // 
            this.txtInputCurrent.AvsRegistrationName = null;
            this.txtInputCurrent.Location = new System.Drawing.Point(514, 309);
            this.txtInputCurrent.Name = "txtInputCurrent";
            this.txtInputCurrent.Size = new System.Drawing.Size(100, 23);
            this.txtInputCurrent.TabIndex = 15;
            this.txtInputCurrent.Text = "5";
            this.txtInputCurrent.TextInputManager = null;
            // 
            // xLabel17
            // 
            this.xLabel17.AvsRegistrationName = null;
            this.xLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel17.Location = new System.Drawing.Point(3, 335);
            this.xLabel17.Name = "xLabel17";
            this.xLabel17.Size = new System.Drawing.Size(137, 23);
            this.xLabel17.TabIndex = 0;
            this.xLabel17.Text = "InputVoltage";
            // 
            // xLabel21
            // 
            this.xLabel21.AvsRegistrationName = null;
            this.xLabel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel21.Location = new System.Drawing.Point(3, 306);
            this.xLabel21.Name = "xLabel21";
            this.xLabel21.Size = new System.Drawing.Size(137, 23);
            this.xLabel21.TabIndex = 0;
            this.xLabel21.Text = "SourceQty";
            // 
            // xLabel23
            // 
            this.xLabel23.AvsRegistrationName = null;
            this.xLabel23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel23.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLabel23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel23.Location = new System.Drawing.Point(3, 283);
            this.xLabel23.Name = "xLabel23";
            this.xLabel23.Size = new System.Drawing.Size(346, 23);
            this.xLabel23.TabIndex = 85;
            this.xLabel23.Text = "Module Power Consumption Section";
            // 
            // txtInputVoltage
            // 
            this.txtInputVoltage.AvsRegistrationName = null;
            this.txtInputVoltage.Location = new System.Drawing.Point(162, 335);
            this.txtInputVoltage.Name = "txtInputVoltage";
            this.txtInputVoltage.Size = new System.Drawing.Size(100, 23);
            this.txtInputVoltage.TabIndex = 14;
            this.txtInputVoltage.Text = "3";
            this.txtInputVoltage.TextInputManager = null;
            // 
            // txtSourceQty
            // 
            this.txtSourceQty.AvsRegistrationName = null;
            this.txtSourceQty.Location = new System.Drawing.Point(162, 306);
            this.txtSourceQty.Name = "txtSourceQty";
            this.txtSourceQty.Size = new System.Drawing.Size(100, 23);
            this.txtSourceQty.TabIndex = 13;
            this.txtSourceQty.Text = "1";
            this.txtSourceQty.TextInputManager = null;
            // 
            // datExpirationDate
            // 
            this.datExpirationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datExpirationDate.Location = new System.Drawing.Point(162, 173);
            this.datExpirationDate.Name = "datExpirationDate";
            this.datExpirationDate.Size = new System.Drawing.Size(100, 23);
            this.datExpirationDate.TabIndex = 8;
            // 
            // xLabel8
            // 
            this.xLabel8.AvsRegistrationName = null;
            this.xLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel8.Location = new System.Drawing.Point(3, 258);
            this.xLabel8.Name = "xLabel8";
            this.xLabel8.Size = new System.Drawing.Size(137, 23);
            this.xLabel8.TabIndex = 0;
            this.xLabel8.Text = "Option";
            // 
            // txtOption
            // 
            this.txtOption.AvsRegistrationName = null;
            this.txtOption.Location = new System.Drawing.Point(162, 258);
            this.txtOption.Name = "txtOption";
            this.txtOption.Size = new System.Drawing.Size(100, 23);
            this.txtOption.TabIndex = 12;
            this.txtOption.Text = "0";
            this.txtOption.TextInputManager = null;
            // 
            // xLabel22
            // 
            this.xLabel22.AvsRegistrationName = null;
            this.xLabel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel22.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLabel22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel22.Location = new System.Drawing.Point(3, 236);
            this.xLabel22.Name = "xLabel22";
            this.xLabel22.Size = new System.Drawing.Size(281, 23);
            this.xLabel22.TabIndex = 63;
            this.xLabel22.Text = "Software Option Section";
            // 
            // xLabel9
            // 
            this.xLabel9.AvsRegistrationName = null;
            this.xLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel9.Location = new System.Drawing.Point(355, 202);
            this.xLabel9.Name = "xLabel9";
            this.xLabel9.Size = new System.Drawing.Size(137, 23);
            this.xLabel9.TabIndex = 0;
            this.xLabel9.Text = "Signature";
            // 
            // txtSignature
            // 
            this.txtSignature.AvsRegistrationName = null;
            this.txtSignature.Location = new System.Drawing.Point(514, 202);
            this.txtSignature.Name = "txtSignature";
            this.txtSignature.Size = new System.Drawing.Size(100, 23);
            this.txtSignature.TabIndex = 11;
            this.txtSignature.TextInputManager = null;
            // 
            // xLabel13
            // 
            this.xLabel13.AvsRegistrationName = null;
            this.xLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel13.Location = new System.Drawing.Point(355, 173);
            this.xLabel13.Name = "xLabel13";
            this.xLabel13.Size = new System.Drawing.Size(153, 23);
            this.xLabel13.TabIndex = 0;
            this.xLabel13.Text = "LicensingsystemVersion";
            // 
            // xLabel18
            // 
            this.xLabel18.AvsRegistrationName = null;
            this.xLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel18.Location = new System.Drawing.Point(3, 202);
            this.xLabel18.Name = "xLabel18";
            this.xLabel18.Size = new System.Drawing.Size(137, 23);
            this.xLabel18.TabIndex = 0;
            this.xLabel18.Text = "ExpirationDateType";
            // 
            // xLabel19
            // 
            this.xLabel19.AvsRegistrationName = null;
            this.xLabel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel19.Location = new System.Drawing.Point(3, 173);
            this.xLabel19.Name = "xLabel19";
            this.xLabel19.Size = new System.Drawing.Size(137, 23);
            this.xLabel19.TabIndex = 0;
            this.xLabel19.Text = "ExpirationDate";
            // 
            // xLabel20
            // 
            this.xLabel20.AvsRegistrationName = null;
            this.xLabel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel20.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLabel20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel20.Location = new System.Drawing.Point(3, 150);
            this.xLabel20.Name = "xLabel20";
            this.xLabel20.Size = new System.Drawing.Size(281, 23);
            this.xLabel20.TabIndex = 53;
            this.xLabel20.Text = "Maintenance Contract Section";
            // 
            // txtLicensingsystemVersion
            // 
            this.txtLicensingsystemVersion.AvsRegistrationName = null;
            this.txtLicensingsystemVersion.Location = new System.Drawing.Point(514, 173);
            this.txtLicensingsystemVersion.Name = "txtLicensingsystemVersion";
            this.txtLicensingsystemVersion.Size = new System.Drawing.Size(100, 23);
            this.txtLicensingsystemVersion.TabIndex = 10;
            this.txtLicensingsystemVersion.Text = "0";
            this.txtLicensingsystemVersion.TextInputManager = null;
            // 
            // txtExpirationDateType
            // 
            this.txtExpirationDateType.AvsRegistrationName = null;
            this.txtExpirationDateType.Location = new System.Drawing.Point(162, 202);
            this.txtExpirationDateType.Name = "txtExpirationDateType";
            this.txtExpirationDateType.Size = new System.Drawing.Size(100, 23);
            this.txtExpirationDateType.TabIndex = 9;
            this.txtExpirationDateType.Text = "0";
            this.txtExpirationDateType.TextInputManager = null;
            // 
            // xLabel10
            // 
            this.xLabel10.AvsRegistrationName = null;
            this.xLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel10.Location = new System.Drawing.Point(355, 125);
            this.xLabel10.Name = "xLabel10";
            this.xLabel10.Size = new System.Drawing.Size(137, 23);
            this.xLabel10.TabIndex = 0;
            this.xLabel10.Text = "LanguagePackage";
            // 
            // xLabel11
            // 
            this.xLabel11.AvsRegistrationName = null;
            this.xLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel11.Location = new System.Drawing.Point(355, 96);
            this.xLabel11.Name = "xLabel11";
            this.xLabel11.Size = new System.Drawing.Size(137, 23);
            this.xLabel11.TabIndex = 0;
            this.xLabel11.Text = "ModelShortName";
            // 
            // txtLanguagePackage
            // 
            this.txtLanguagePackage.AvsRegistrationName = null;
            this.txtLanguagePackage.Location = new System.Drawing.Point(514, 125);
            this.txtLanguagePackage.Name = "txtLanguagePackage";
            this.txtLanguagePackage.Size = new System.Drawing.Size(100, 23);
            this.txtLanguagePackage.TabIndex = 7;
            this.txtLanguagePackage.Text = "0";
            this.txtLanguagePackage.TextInputManager = null;
            // 
            // txtModelShortName
            // 
            this.txtModelShortName.AvsRegistrationName = null;
            this.txtModelShortName.Location = new System.Drawing.Point(514, 96);
            this.txtModelShortName.Name = "txtModelShortName";
            this.txtModelShortName.Size = new System.Drawing.Size(100, 23);
            this.txtModelShortName.TabIndex = 6;
            this.txtModelShortName.Text = "FTB-7400D";
            this.txtModelShortName.TextInputManager = null;
            // 
            // xLabel14
            // 
            this.xLabel14.AvsRegistrationName = null;
            this.xLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel14.Location = new System.Drawing.Point(355, 35);
            this.xLabel14.Name = "xLabel14";
            this.xLabel14.Size = new System.Drawing.Size(137, 23);
            this.xLabel14.TabIndex = 0;
            this.xLabel14.Text = "SerialNumber";
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.AvsRegistrationName = null;
            this.txtSerialNumber.Location = new System.Drawing.Point(514, 35);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new System.Drawing.Size(100, 23);
            this.txtSerialNumber.TabIndex = 4;
            this.txtSerialNumber.Text = "517898";
            this.txtSerialNumber.TextInputManager = null;
            // 
            // xLabel6
            // 
            this.xLabel6.AvsRegistrationName = null;
            this.xLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel6.Location = new System.Drawing.Point(355, 64);
            this.xLabel6.Name = "xLabel6";
            this.xLabel6.Size = new System.Drawing.Size(137, 23);
            this.xLabel6.TabIndex = 2;
            this.xLabel6.Text = "ModelName";
            // 
            // txtModelName
            // 
            this.txtModelName.AvsRegistrationName = null;
            this.txtModelName.Location = new System.Drawing.Point(514, 64);
            this.txtModelName.Name = "txtModelName";
            this.txtModelName.Size = new System.Drawing.Size(100, 23);
            this.txtModelName.TabIndex = 5;
            this.txtModelName.Text = "FTB-730-23B-04B-EA";
            this.txtModelName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtModelName.TextInputManager = null;
            // 
            // xLabel16
            // 
            this.xLabel16.AvsRegistrationName = null;
            this.xLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel16.Location = new System.Drawing.Point(3, 93);
            this.xLabel16.Name = "xLabel16";
            this.xLabel16.Size = new System.Drawing.Size(137, 23);
            this.xLabel16.TabIndex = 0;
            this.xLabel16.Text = "NSNumber";
            // 
            // xLabel15
            // 
            this.xLabel15.AvsRegistrationName = null;
            this.xLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel15.Location = new System.Drawing.Point(3, 122);
            this.xLabel15.Name = "xLabel15";
            this.xLabel15.Size = new System.Drawing.Size(137, 23);
            this.xLabel15.TabIndex = 0;
            this.xLabel15.Text = "DevelopmentPhase";
            // 
            // xLabel3
            // 
            this.xLabel3.AvsRegistrationName = null;
            this.xLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel3.Location = new System.Drawing.Point(3, 64);
            this.xLabel3.Name = "xLabel3";
            this.xLabel3.Size = new System.Drawing.Size(137, 23);
            this.xLabel3.TabIndex = 0;
            this.xLabel3.Text = "Manufacturer";
            // 
            // xLabel2
            // 
            this.xLabel2.AvsRegistrationName = null;
            this.xLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel2.Location = new System.Drawing.Point(3, 35);
            this.xLabel2.Name = "xLabel2";
            this.xLabel2.Size = new System.Drawing.Size(137, 23);
            this.xLabel2.TabIndex = 0;
            this.xLabel2.Text = "FamilyID";
            // 
            // xLabel1
            // 
            this.xLabel1.AvsRegistrationName = null;
            this.xLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel1.Location = new System.Drawing.Point(3, 12);
            this.xLabel1.Name = "xLabel1";
            this.xLabel1.Size = new System.Drawing.Size(158, 23);
            this.xLabel1.TabIndex = 12;
            this.xLabel1.Text = "Identification Section";
            // 
            // txtDevelopmentPhase
            // 
            this.txtDevelopmentPhase.AvsRegistrationName = null;
            this.txtDevelopmentPhase.Location = new System.Drawing.Point(162, 122);
            this.txtDevelopmentPhase.Name = "txtDevelopmentPhase";
            this.txtDevelopmentPhase.Size = new System.Drawing.Size(100, 23);
            this.txtDevelopmentPhase.TabIndex = 3;
            this.txtDevelopmentPhase.Text = "1";
            this.txtDevelopmentPhase.TextInputManager = null;
            // 
            // txtNSNumber
            // 
            this.txtNSNumber.AvsRegistrationName = null;
            this.txtNSNumber.Location = new System.Drawing.Point(162, 93);
            this.txtNSNumber.Name = "txtNSNumber";
            this.txtNSNumber.Size = new System.Drawing.Size(100, 23);
            this.txtNSNumber.TabIndex = 2;
            this.txtNSNumber.Text = "0x00";
            this.txtNSNumber.TextInputManager = null;
            // 
            // txtManufacturer
            // 
            this.txtManufacturer.AvsRegistrationName = null;
            this.txtManufacturer.Location = new System.Drawing.Point(162, 64);
            this.txtManufacturer.Name = "txtManufacturer";
            this.txtManufacturer.Size = new System.Drawing.Size(100, 23);
            this.txtManufacturer.TabIndex = 1;
            this.txtManufacturer.Text = "0";
            this.txtManufacturer.TextInputManager = null;
            // 
            // txtFamilyID
            // 
            this.txtFamilyID.AvsRegistrationName = null;
            this.txtFamilyID.Location = new System.Drawing.Point(162, 35);
            this.txtFamilyID.Name = "txtFamilyID";
            this.txtFamilyID.Size = new System.Drawing.Size(100, 23);
            this.txtFamilyID.TabIndex = 0;
            this.txtFamilyID.Text = "0x4C00";
            this.txtFamilyID.TextInputManager = null;
            // 
            // xButton2
            // 
            this.xButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.xButton2.AvsRegistrationName = null;
            this.xButton2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xButton2.Location = new System.Drawing.Point(23, 379);
            this.xButton2.Name = "xButton2";
            this.xButton2.Size = new System.Drawing.Size(154, 23);
            this.xButton2.TabIndex = 20;
            this.xButton2.Text = "Erase Eeprom data";
            this.xButton2.UseVisualStyleBackColor = true;
            this.xButton2.Click += new System.EventHandler(this.xButton2_Click);
            // 
            // xButton3
            // 
            this.xButton3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.None)));
            this.xButton3.AvsRegistrationName = null;
            this.xButton3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xButton3.Location = new System.Drawing.Point(183, 379);
            this.xButton3.Name = "xButton3";
            this.xButton3.Size = new System.Drawing.Size(154, 23);
            this.xButton3.TabIndex = 21;
            this.xButton3.Text = "Erase Eeprom data";
            this.xButton3.UseVisualStyleBackColor = true;
            // 
            // EEpromPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.xButton3);
            this.Controls.Add(this.xButton2);
            this.Controls.Add(this.xPanel1);
            this.Controls.Add(this.xButton1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EEpromPage";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(510, 415);
            this.xPanel1.ResumeLayout(false);
            this.xPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
