using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr.MiniSeda
{
	public class AboutForm : Form
	{
		#region Declarations

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Label lblVersionFirmware;
        private Label lblVersionFirmwareDisplay;
        private Label lblFirmware;
        private Label lblSoftware;
        private Label lblVersion;
        private Label lblModule;
        private Kernos.Windows.Forms.GroupBox gbxContact;
        private Label lblPhone;
        private Label lbltollFreeText;
        private Label lblTollFree;
        private Label lblInternationalText;
        private Label lblInternational;
        private Label lblFax;
        private Label lblInternet;
        private Label lblWebsite;
        private Label lblEmail;
        private Label lblFaxText;
        private Label lblCopyright;
        private Label lblModel;
        private Label lblModelText;
        private Label lblSNText;
        private Label lblSerialNumber;
        private Label lblAppTitle;
        private Button btnOK;
        private Label lblAllRights;
        private string appTitle;
        private Kernos.Windows.Forms.GroupBox gbxInfo;
        private ListBox lbVersions;

		#endregion Declarations

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each control takes its text, position and size from the resource entry named after it.
		/// btnOK carries DialogResult.OK, so a click closes the form when it is shown modally. The
		/// version list has selection turned off and only displays entries.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.lblVersionFirmware = new System.Windows.Forms.Label();
			this.lblVersionFirmwareDisplay = new System.Windows.Forms.Label();
			this.lblFirmware = new System.Windows.Forms.Label();
			this.lblSoftware = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblModule = new System.Windows.Forms.Label();
			this.gbxContact = new Ralsanex.Kernos.Windows.Forms.GroupBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lbltollFreeText = new System.Windows.Forms.Label();
			this.lblTollFree = new System.Windows.Forms.Label();
			this.lblInternationalText = new System.Windows.Forms.Label();
			this.lblInternational = new System.Windows.Forms.Label();
			this.lblFax = new System.Windows.Forms.Label();
			this.lblInternet = new System.Windows.Forms.Label();
			this.lblWebsite = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblFaxText = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.lblModelText = new System.Windows.Forms.Label();
			this.lblSNText = new System.Windows.Forms.Label();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lblAppTitle = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblAllRights = new System.Windows.Forms.Label();
			this.gbxInfo = new Ralsanex.Kernos.Windows.Forms.GroupBox();
			this.lbVersions = new System.Windows.Forms.ListBox();
			this.gbxContact.SuspendLayout();
			this.gbxInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblVersionFirmware
			// 
			resources.ApplyResources(this.lblVersionFirmware, "lblVersionFirmware");
			this.lblVersionFirmware.Name = "lblVersionFirmware";
			// 
			// lblVersionFirmwareDisplay
			// 
			resources.ApplyResources(this.lblVersionFirmwareDisplay, "lblVersionFirmwareDisplay");
			this.lblVersionFirmwareDisplay.Name = "lblVersionFirmwareDisplay";
			// 
			// lblFirmware
			// 
			resources.ApplyResources(this.lblFirmware, "lblFirmware");
			this.lblFirmware.Name = "lblFirmware";
			// 
			// lblSoftware
			// 
			resources.ApplyResources(this.lblSoftware, "lblSoftware");
			this.lblSoftware.Name = "lblSoftware";
			// 
			// lblVersion
			// 
			resources.ApplyResources(this.lblVersion, "lblVersion");
			this.lblVersion.Name = "lblVersion";
			// 
			// lblModule
			// 
			resources.ApplyResources(this.lblModule, "lblModule");
			this.lblModule.Name = "lblModule";
			// 
			// gbxContact
			// 
			this.gbxContact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gbxContact.Controls.Add(this.lblPhone);
			this.gbxContact.Controls.Add(this.lbltollFreeText);
			this.gbxContact.Controls.Add(this.lblTollFree);
			this.gbxContact.Controls.Add(this.lblInternationalText);
			this.gbxContact.Controls.Add(this.lblInternational);
			this.gbxContact.Controls.Add(this.lblFax);
			this.gbxContact.Controls.Add(this.lblInternet);
			this.gbxContact.Controls.Add(this.lblWebsite);
			this.gbxContact.Controls.Add(this.lblEmail);
			this.gbxContact.Controls.Add(this.lblFaxText);
			resources.ApplyResources(this.gbxContact, "gbxContact");
			this.gbxContact.Name = "gbxContact";
			this.gbxContact.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// lblPhone
			// 
			resources.ApplyResources(this.lblPhone, "lblPhone");
			this.lblPhone.Name = "lblPhone";
			// 
			// lbltollFreeText
			// 
			resources.ApplyResources(this.lbltollFreeText, "lbltollFreeText");
			this.lbltollFreeText.Name = "lbltollFreeText";
			// 
			// lblTollFree
			// 
			resources.ApplyResources(this.lblTollFree, "lblTollFree");
			this.lblTollFree.Name = "lblTollFree";
			// 
			// lblInternationalText
			// 
			resources.ApplyResources(this.lblInternationalText, "lblInternationalText");
			this.lblInternationalText.Name = "lblInternationalText";
			// 
			// lblInternational
			// 
			resources.ApplyResources(this.lblInternational, "lblInternational");
			this.lblInternational.Name = "lblInternational";
			// 
			// lblFax
			// 
			resources.ApplyResources(this.lblFax, "lblFax");
			this.lblFax.Name = "lblFax";
			// 
			// lblInternet
			// 
			resources.ApplyResources(this.lblInternet, "lblInternet");
			this.lblInternet.Name = "lblInternet";
			// 
			// lblWebsite
			// 
			resources.ApplyResources(this.lblWebsite, "lblWebsite");
			this.lblWebsite.Name = "lblWebsite";
			// 
			// lblEmail
			// 
			resources.ApplyResources(this.lblEmail, "lblEmail");
			this.lblEmail.Name = "lblEmail";
			// 
			// lblFaxText
			// 
			resources.ApplyResources(this.lblFaxText, "lblFaxText");
			this.lblFaxText.Name = "lblFaxText";
			// 
			// lblCopyright
			// 
			resources.ApplyResources(this.lblCopyright, "lblCopyright");
			this.lblCopyright.Name = "lblCopyright";
			// 
			// lblModel
			// 
			resources.ApplyResources(this.lblModel, "lblModel");
			this.lblModel.Name = "lblModel";
			// 
			// lblModelText
			// 
			resources.ApplyResources(this.lblModelText, "lblModelText");
			this.lblModelText.Name = "lblModelText";
			// 
			// lblSNText
			// 
			resources.ApplyResources(this.lblSNText, "lblSNText");
			this.lblSNText.Name = "lblSNText";
			// 
			// lblSerialNumber
			// 
			resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
			this.lblSerialNumber.Name = "lblSerialNumber";
			// 
			// lblAppTitle
			// 
			resources.ApplyResources(this.lblAppTitle, "lblAppTitle");
			this.lblAppTitle.Name = "lblAppTitle";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			// 
			// lblAllRights
			// 
			resources.ApplyResources(this.lblAllRights, "lblAllRights");
			this.lblAllRights.Name = "lblAllRights";
			// 
			// gbxInfo
			// 
			this.gbxInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gbxInfo.Controls.Add(this.lbVersions);
			this.gbxInfo.Controls.Add(this.lblVersionFirmware);
			this.gbxInfo.Controls.Add(this.lblVersionFirmwareDisplay);
			this.gbxInfo.Controls.Add(this.lblFirmware);
			this.gbxInfo.Controls.Add(this.lblSoftware);
			this.gbxInfo.Controls.Add(this.lblVersion);
			this.gbxInfo.Controls.Add(this.lblModule);
			this.gbxInfo.Controls.Add(this.lblModel);
			this.gbxInfo.Controls.Add(this.lblModelText);
			this.gbxInfo.Controls.Add(this.lblSNText);
			this.gbxInfo.Controls.Add(this.lblSerialNumber);
			resources.ApplyResources(this.gbxInfo, "gbxInfo");
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// lbVersions
			// 
			this.lbVersions.FormattingEnabled = true;
			resources.ApplyResources(this.lbVersions, "lbVersions");
			this.lbVersions.Name = "lbVersions";
			this.lbVersions.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// AboutForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.gbxContact);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblAppTitle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAllRights);
			this.Controls.Add(this.gbxInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.gbxContact.ResumeLayout(false);
			this.gbxInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public AboutForm()
		{
			InitializeComponent();
            // This must follow InitializeComponent, which sets Width and Height. The position uses
            // integer division, so a 640-pixel-wide working area and a 240-pixel form give x = 320
            // - 120 = 200.
            this.Location = new Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2);
            this.SetInfo();
		}

		public string AppTitle
		{
			get
			{
                return this.appTitle;
			}
			set
			{
                this.appTitle = value;
                // The current caption serves as the format string, and the value fills its {0}.
                // After the first set that placeholder is gone, so setting again leaves the
                // caption unchanged unless the value itself held one.
                this.Text = string.Format(this.Text, this.appTitle);
                // The label shows the registry title, not the value passed in.
                this.lblAppTitle.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.AppTitle;
			}
		}

		void SetInfo()
		{
            if (Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrigthFrom != Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrightTo)
            {
                if (Otdr.Seda.AppModel.AppModel.RegistryInformations.bOem)
                {
                    this.lblCopyright.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutForm_lblCopyright_YY_Norrazo, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrigthFrom, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrightTo);
                }
                else
                {
                    this.lblCopyright.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutForm_lblCopyright_YY, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrigthFrom, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrightTo);
                }
            }
            else if (Otdr.Seda.AppModel.AppModel.RegistryInformations.bOem)
            {
                this.lblCopyright.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutForm_lblCopyright_Y_Norrazo, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrightTo);
            }
            else
            {
                this.lblCopyright.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutForm_lblCopyright_Y, Otdr.Seda.AppModel.AppModel.RegistryInformations.CopyrightTo);
            }

            this.lblTollFree.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.TollFreeNumber;
            this.lblInternational.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.IntlNumber;
            this.lblFax.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.FaxNumber;
            this.lblWebsite.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.Website;
            this.lblEmail.Text = Otdr.Seda.AppModel.AppModel.RegistryInformations.Email;

            this.lblSerialNumber.Text = Otdr.Seda.AppModel.AppModel.Instrument.SerialNumber;
            this.lblModel.Text = Otdr.Seda.AppModel.AppModel.Instrument.ModuleName;
            this.lblVersionFirmwareDisplay.Text = Otdr.Seda.AppModel.AppModel.Instrument.FirmwareVersion;

            // The two checks are independent, and at most one can match. If the instrument reports
            // both CD and PMD, or neither, the title label keeps its resource caption.
            if (Otdr.Seda.AppModel.AppModel.Instrument.HasCD && !Otdr.Seda.AppModel.AppModel.Instrument.HasPmd)
            {
                this.lblAppTitle.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutSingleEndedCdAnalyzer;
            }
            if (Otdr.Seda.AppModel.AppModel.Instrument.HasPmd && !Otdr.Seda.AppModel.AppModel.Instrument.HasCD)
            {
                this.lblAppTitle.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.AboutSingleEndedPmdAnalyzer;
            }

            // Versions are looked up relative to the executable's folder. Each entry is added as
            // an object, so the list box shows whatever its ToString returns.
            VersionInformation vi = new VersionInformation(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "SEDA");
            List<ApplicationVersion> versions = vi.Versions();

            foreach (ApplicationVersion version in versions)
            {
                this.lbVersions.Items.Add(version);
            }
		}
		#endregion Methods
	}
}
