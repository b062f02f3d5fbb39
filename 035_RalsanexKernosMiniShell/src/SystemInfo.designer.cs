using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Windows.Forms;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.Kernos.MiniShell
{
    public partial class SystemInfo : Form
    {
        #region Constants
        private const string RK_DEFAULT_MAIL_EDITOR = "SOFTWARE\\Clients\\Mail";
        #endregion

        #region Fields
        private readonly object sync = new object();
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panAbout;
        private System.Windows.Forms.Label lblAddress;
        private Ralsanex.Kernos.Windows.Forms.GroupBox groupContact;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblPhoneID;
        private System.Windows.Forms.Label lblFaxID;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.PictureBox picLogo;
        private Ralsanex.Kernos.Windows.Forms.ListBox listSubjects;
        private System.Windows.Forms.Panel panTable;
        private System.Windows.Forms.ListView listTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnOK;
        private Ralsanex.Kernos.Windows.Forms.HeaderPanel hpInfo;
        private Ralsanex.Kernos.Windows.Forms.HeaderPanel hpSubject;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lnkEmail;
        private System.Windows.Forms.LinkLabel lnkInternet;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.ListBox listBoxVersion;
        private System.Windows.Forms.Label lblCopyright;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
                NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.hpInfo = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
            this.panTable = new System.Windows.Forms.Panel();
            this.listTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panAbout = new System.Windows.Forms.Panel();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.listBoxVersion = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupContact = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblPhoneID = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblFaxID = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.lnkEmail = new System.Windows.Forms.LinkLabel();
            this.lnkInternet = new System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.hpSubject = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
            this.listSubjects = new Ralsanex.Kernos.Windows.Forms.ListBox();
            this.hpInfo.SuspendLayout();
            this.panTable.SuspendLayout();
            this.panAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.hpSubject.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // hpInfo
            // 
            this.hpInfo.BorderColor = System.Drawing.Color.SteelBlue;
            this.hpInfo.Controls.Add(this.panTable);
            this.hpInfo.Controls.Add(this.panAbout);
            resources.ApplyResources(this.hpInfo, "hpInfo");
            this.hpInfo.HeaderColor1 = System.Drawing.Color.White;
            this.hpInfo.HeaderColor2 = System.Drawing.Color.SteelBlue;
            this.hpInfo.HeaderHeight = 24;
            this.hpInfo.HeaderTextColor = System.Drawing.SystemColors.ControlText;
            this.hpInfo.Name = "hpInfo";
            this.hpInfo.PanelColor = System.Drawing.SystemColors.Window;
            // 
            // panTable
            // 
            this.panTable.BackColor = System.Drawing.SystemColors.Window;
            this.panTable.Controls.Add(this.listTable);
            resources.ApplyResources(this.panTable, "panTable");
            this.panTable.Name = "panTable";
            // 
            // listTable
            // 
            this.listTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.listTable, "listTable");
            this.listTable.Name = "listTable";
            this.listTable.UseCompatibleStateImageBehavior = false;
            this.listTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // panAbout
            // 
            this.panAbout.BackColor = System.Drawing.Color.White;
            this.panAbout.Controls.Add(this.lblCopyright);
            this.panAbout.Controls.Add(this.labelVersion);
            this.panAbout.Controls.Add(this.listBoxVersion);
            this.panAbout.Controls.Add(this.pictureBox1);
            this.panAbout.Controls.Add(this.groupContact);
            this.panAbout.Controls.Add(this.lblAddress);
            this.panAbout.Controls.Add(this.picLogo);
            resources.ApplyResources(this.panAbout, "panAbout");
            this.panAbout.Name = "panAbout";
            // 
            // lblCopyright
            // 
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Name = "lblCopyright";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.BackColor = System.Drawing.SystemColors.Window;
            this.labelVersion.Name = "labelVersion";
            // 
            // listBoxVersion
            // 
            resources.ApplyResources(this.listBoxVersion, "listBoxVersion");
            this.listBoxVersion.FormattingEnabled = true;
            this.listBoxVersion.Name = "listBoxVersion";
            this.listBoxVersion.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupContact
            // 
            this.groupContact.BackColor = System.Drawing.Color.White;
            this.groupContact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupContact.Controls.Add(this.pictureBox2);
            this.groupContact.Controls.Add(this.lblPhoneID);
            this.groupContact.Controls.Add(this.lblPhone);
            this.groupContact.Controls.Add(this.lblFaxID);
            this.groupContact.Controls.Add(this.pictureBox3);
            this.groupContact.Controls.Add(this.lblFax);
            this.groupContact.Controls.Add(this.lnkEmail);
            this.groupContact.Controls.Add(this.lnkInternet);
            this.groupContact.Controls.Add(this.pictureBox4);
            resources.ApplyResources(this.groupContact, "groupContact");
            this.groupContact.Name = "groupContact";
            this.groupContact.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblPhoneID
            // 
            resources.ApplyResources(this.lblPhoneID, "lblPhoneID");
            this.lblPhoneID.Name = "lblPhoneID";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // lblFaxID
            // 
            resources.ApplyResources(this.lblFaxID, "lblFaxID");
            this.lblFaxID.Name = "lblFaxID";
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lblFax
            // 
            resources.ApplyResources(this.lblFax, "lblFax");
            this.lblFax.Name = "lblFax";
            // 
            // lnkEmail
            // 
            resources.ApplyResources(this.lnkEmail, "lnkEmail");
            this.lnkEmail.Name = "lnkEmail";
            this.lnkEmail.TabStop = true;
            this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
            // 
            // lnkInternet
            // 
            resources.ApplyResources(this.lnkInternet, "lnkInternet");
            this.lnkInternet.Name = "lnkInternet";
            this.lnkInternet.TabStop = true;
            this.lnkInternet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInternet_LinkClicked);
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            // 
            // hpSubject
            // 
            this.hpSubject.BorderColor = System.Drawing.Color.SteelBlue;
            this.hpSubject.Controls.Add(this.listSubjects);
            resources.ApplyResources(this.hpSubject, "hpSubject");
            this.hpSubject.HeaderColor1 = System.Drawing.Color.White;
            this.hpSubject.HeaderColor2 = System.Drawing.Color.SteelBlue;
            this.hpSubject.HeaderHeight = 24;
            this.hpSubject.HeaderTextColor = System.Drawing.SystemColors.ControlText;
            this.hpSubject.Name = "hpSubject";
            this.hpSubject.PanelColor = System.Drawing.SystemColors.Window;
            // 
            // listSubjects
            // 
            this.listSubjects.BackColor = System.Drawing.Color.White;
            this.listSubjects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listSubjects.CheckBox = false;
            this.listSubjects.DrawFirstLineCentered = false;
            this.listSubjects.FirstLineStyle = System.Drawing.FontStyle.Regular;
            resources.ApplyResources(this.listSubjects, "listSubjects");
            this.listSubjects.IconSize = new System.Drawing.Size(32, 32);
            this.listSubjects.ItemHeight = 60;
            this.listSubjects.MouseWheelMode = Ralsanex.Kernos.Windows.Forms.MouseWheelMode.Scroll;
            this.listSubjects.Multiline = true;
            this.listSubjects.Name = "listSubjects";
            this.listSubjects.NextLineStyle = System.Drawing.FontStyle.Regular;
            this.listSubjects.SelectableItems = true;
            this.listSubjects.SelectedIndex = -1;
            this.listSubjects.VerticalScrollBarWidth = 20;
            this.listSubjects.VerticalScrollValue = 0;
            // 
            // SystemInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.hpSubject);
            this.Controls.Add(this.hpInfo);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemInfo";
            this.ShowInTaskbar = false;
            this.hpInfo.ResumeLayout(false);
            this.panTable.ResumeLayout(false);
            this.panAbout.ResumeLayout(false);
            this.panAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupContact.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.hpSubject.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructors
        public SystemInfo(string appTitle)
        {
            InitializeComponent();
            string startYear = "2010";
            string endYear = "2010";
            string company = "DORLEREX Inc.";
            using (RegistryKey cpyKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Info", false))
            {
                if (cpyKey != null)
                {
                    company = cpyKey.GetValue("CompanyName", company).ToString();
                }
            }
            {
                string shellKey = FindProductKey("SHELL");
                if (!String.IsNullOrEmpty(shellKey))
                {
                    using (RegistryKey productKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(shellKey, false))
                    {
                        if (productKey != null)
                        {
                            string[] productVersions = productKey.GetSubKeyNames();
                            for (int v = 0; v < productVersions.Length; v++)
                            {
                                using (RegistryKey version = productKey.OpenSubKey(productVersions[v]))
                                {
                                    if (version != null)
                                    {
                                        startYear = version.GetValue("CopyrightFrom", startYear).ToString();
                                        endYear = version.GetValue("CopyrightTo", endYear).ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                string copyright;
                if (startYear == endYear)
                {
                    copyright = endYear;
                }
                else
                {
                    copyright = (startYear + "-" + endYear);
                }
                lblCopyright.Text = String.Format(CultureInfo.CurrentCulture, Properties.Resources.Copyright, copyright, company);
            }
            apptitle = appTitle;
            VersionInformation versionHandler = new VersionInformation(Path.GetDirectoryName(Application.ExecutablePath), "Shell");
            foreach (ApplicationVersion ver in versionHandler.Versions())
            {
                listBoxVersion.Items.Add(ver);
            }
            panTable.Height = panAbout.Height;
            listTable.Height = hpInfo.Height - 33;

            AdaptTextForLanguage();
            SetColors();

            panAbout.Visible = false;
            panAbout.Left = 4;

            panTable.Visible = false;
            panTable.Left = 4;

            listSubjects.SelectedIndexChanged += new EventHandler(listSubjects_SelectedIndexChanged);

            BuildMenu();
            BuildAbout();

            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
        }
        #endregion


        #region Overrides
        /// <summary>
        /// Refresh the platform information when devices change
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int DBT_DEVNODES_CHANGED = 0x0007;
            const int DBT_DEVICEARRIVAL = 0x8000;
            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
            const int WM_DEVICECHANGE = 0x0219;
            switch (m.Msg == WM_DEVICECHANGE ? m.WParam.ToInt64() : -1L)
            {
                case DBT_DEVNODES_CHANGED:
                case DBT_DEVICEARRIVAL:
                case DBT_DEVICEREMOVECOMPLETE:
                    BuildFtbInfo(null, EventArgs.Empty);
                    break;
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Properties
        public PlatformManifest PlatformInfo
        {
            get
            {
                return platformInfo;
            }
            set
            {
                platformInfo = value;
            }
        }

        public ProductManifestCollection ProductsInfo
        {
            get
            {
                return productsInfo;
            }
            set
            {
                productsInfo = value;
            }
        }
        #endregion


        #region Methods
        private void AdaptTextForLanguage()
        {
            this.Text = Properties.Resources.SystemInfoFormText;
            hpSubject.Text = Properties.Resources.SystemInfoPanelSubjectText;
            hpInfo.Text = Properties.Resources.SystemInfoPanelInfoText;
            groupContact.Text = Properties.Resources.SystemInfoFrameContactText;
            btnOK.Text = Properties.Resources.SystemInfoButtonOKText;
            lblFaxID.Text = Properties.Resources.SystemInfoFax;
            labelVersion.Text = Properties.Resources.Version;
        }


        /// <summary>
        /// Sets the panel colors used in the currently active theme
        /// </summary>
        private void SetColors()
        {
            hpSubject.BackColor = ConfigInfo.PanelBackColor;
            hpSubject.BorderColor = ConfigInfo.PanelBorderColor;
            hpSubject.ForeColor = ConfigInfo.PanelForeColor;
            hpSubject.PanelColor = ConfigInfo.PanelBackColor;
            hpSubject.HeaderColor1 = ConfigInfo.PanelHeaderTopColor;
            hpSubject.HeaderColor2 = ConfigInfo.PanelHeaderBottomColor;
            hpSubject.HeaderTextColor = ConfigInfo.PanelForeColor;

            hpInfo.BackColor = ConfigInfo.PanelBackColor;
            hpInfo.BorderColor = ConfigInfo.PanelBorderColor;
            hpInfo.ForeColor = ConfigInfo.PanelForeColor;
            hpInfo.PanelColor = ConfigInfo.PanelBackColor;
            hpInfo.HeaderColor1 = ConfigInfo.PanelHeaderTopColor;
            hpInfo.HeaderColor2 = ConfigInfo.PanelHeaderBottomColor;
            hpInfo.HeaderTextColor = ConfigInfo.PanelForeColor;
        }


        private void BuildMenu()
        {
            ListBoxItem item;
            item = new ListBoxItem();
            item.Text = Properties.Resources.SystemInfoMenuAbout;
            item.BackColor = Color.White;
            listSubjects.Items.Add(item);

            item = new ListBoxItem();
            item.Text = Properties.Resources.SystemInfoMenuFTB150;
            item.BackColor = Color.WhiteSmoke;
            listSubjects.Items.Add(item);

            item = new ListBoxItem();
            item.Text = Properties.Resources.SystemInfoMenuModules;
            item.BackColor = Color.White;
            listSubjects.Items.Add(item);

            listSubjects.SelectedIndex = 0;
            listSubjects.Focus();
        }


        private void BuildAbout()
        {
            AboutInfo info = new AboutInfo();
            lblAddress.Text = info.CompanyName + "\r\n" + info.AddressLine1 + "\r\n" + info.AddressLine2 + "\r\n" + info.AddressLine3 + "\r\n" + info.AddressLine4;
            groupContact.Text = String.Format(CultureInfo.CurrentCulture, groupContact.Text, info.ContactName);
            lblPhoneID.Text = Properties.Resources.AboutPhoneTollFree + "\r\n" + Properties.Resources.AboutPhoneInternational;
            lblPhone.Text = info.PhoneTollFree + "\r\n" + info.PhoneInternational;
            if (!String.IsNullOrEmpty(info.Fax))
            {
                lblFax.Text = info.Fax;
            }
            if (!String.IsNullOrEmpty(info.Website))
            {
                lnkInternet.Text = info.Website;
            }
            if (!String.IsNullOrEmpty(info.Email))
            {
                lnkEmail.Text = info.Email;
            }
            if (info.CompanyLogo != null)
            {
                picLogo.Image = info.CompanyLogo;
            }
        }


        private void BuildVersion()
        {
            listTable.Items.Clear();
            listTable.Columns.Clear();
            listTable.Columns.Add(Properties.Resources.SystemInfoVersionHeaderComponent, 275, HorizontalAlignment.Left);
            listTable.Columns.Add(Properties.Resources.SystemInfoVersionHeaderVersion, 110, HorizontalAlignment.Left);

            using (RegistryKey rkMainVersion = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex\\Installed Products"))
            {
                if (rkMainVersion != null)
                {
                    foreach (string rkMainVersion_VersionName in rkMainVersion.GetSubKeyNames())
                    {
                        using (RegistryKey rkVersion = rkMainVersion.OpenSubKey(rkMainVersion_VersionName))
                        {
                            if (rkVersion != null)
                            {
                                foreach (string rkVersion_ProductName in rkVersion.GetSubKeyNames())
                                {
                                    using (RegistryKey rkProduct = rkVersion.OpenSubKey(rkVersion_ProductName))
                                    {
                                        if (rkProduct != null)
                                        {
                                            foreach (string rkProduct_ApplicationName in rkProduct.GetSubKeyNames())
                                            {
                                                using (RegistryKey rkComponent = rkProduct.OpenSubKey(rkProduct_ApplicationName))
                                                {
                                                    if (rkComponent != null)
                                                    {
                                                        foreach (string rkComponent_SubName in rkComponent.GetSubKeyNames())
                                                        {
                                                            using (RegistryKey rkSub = rkComponent.OpenSubKey(rkComponent_SubName))
                                                            {
                                                                bool bAddComponent = true;

                                                                object objHideComponent = rkSub.GetValue("HideComponent");
                                                                if (objHideComponent is int)
                                                                {
                                                                    bAddComponent = (((int)objHideComponent) == 0);
                                                                }

                                                                if (bAddComponent)
                                                                {
                                                                    String sSponsor = rkSub.GetValue("SPON", rkProduct_ApplicationName).ToString();
                                                                    String sVersion = rkSub.GetValue("Version", rkMainVersion_VersionName).ToString();
                                                                    String[] lValues =
                                                                                  new String[] 
                                                                                  {
                                                                                      sSponsor,
                                                                                      sVersion
                                                                                  };

                                                                    ListViewItem item = new ListViewItem(lValues);

                                                                    listTable.Items.Add(item);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            using (RegistryKey rkHkamCore = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\SubProducts\", false))
            {
                if (rkHkamCore != null)
                {
                    foreach (String spName in rkHkamCore.GetSubKeyNames())
                    {
                        using (RegistryKey rkSub = rkHkamCore.OpenSubKey(spName, false))
                        {
                            bool bAddComponent = true;

                            object objHideComponent = rkSub.GetValue("HideComponent");
                            if (objHideComponent is int)
                            {
                                bAddComponent = (((int)objHideComponent) == 0);
                            }

                            if (bAddComponent)
                            {
                                String sApplicationName = rkSub.GetValue("AppTitle", spName).ToString();
                                String sInstallVersion = rkSub.GetValue("InstallVersion", "----").ToString();
                                String[] lValues =
                                      new String[] 
                                      {
                                          sApplicationName,
                                          sInstallVersion
                                      };

                                ListViewItem item = new ListViewItem(lValues);

                                listTable.Items.Add(item);
                            }
                        }
                    }
                }
            }
        }

        List<IPAddress> IpAddresses
        {
            get
            {
                String strHostName = Dns.GetHostName();
                IPHostEntry iPHostEntry = Dns.GetHostEntry(strHostName);
                var ips = new List<IPAddress>();
                foreach (IPAddress ip in iPHostEntry.AddressList)
                {
                    if (!IPAddress.IsLoopback(ip))
                        if (!ip.IsIPv6LinkLocal)
                            ips.Add(ip);
                }
                return ips;
            }
        }

        private void BuildHardwareInfo()
        {
            listTable.Items.Clear();
            listTable.Columns.Clear();
            listTable.Columns.Add(Properties.Resources.SystemInfoModulesHeaderField, 150, HorizontalAlignment.Left);
            listTable.Columns.Add(Properties.Resources.SystemInfoModulesHeaderValue, 235, HorizontalAlignment.Left);

            int idx = 1;
            if (productsInfo != null)
            {
                foreach (ProductManifest product in productsInfo)
                {
                    ModuleManifest module = product.ModuleManifest;
                    if (module != null)
                    {
                        ListViewItem item;
                        item = new ListViewItem();
                        item.Text = String.Format(CultureInfo.CurrentCulture, Properties.Resources.SystemInfoModulesTableModule, idx);

                        item.SubItems.Add(module.ModelName);
                        listTable.Items.Add(item);

                        item = new ListViewItem();
                        item.Text = Properties.Resources.SystemInfoModulesTableName;
                        item.SubItems.Add(module.Name);
                        listTable.Items.Add(item);

                        item = new ListViewItem();
                        item.Text = Properties.Resources.SystemInfoModulesTableModuleID;
                        item.SubItems.Add(module.Id.ToString("X", CultureInfo.CurrentCulture));
                        listTable.Items.Add(item);

                        item = new ListViewItem();
                        item.Text = Properties.Resources.SystemInfoModulesTableSN;
                        item.SubItems.Add(module.SerialNumber);
                        listTable.Items.Add(item);

                        item = new ListViewItem();
                        item.Text = Properties.Resources.SystemInfoModulesTableAddress;
                        string fullAddress = "";
                        if (module.Address.GetType() == typeof(IO.RalleLix.Address))
                        {
                            IO.RalleLix.Address address = module.Address as IO.RalleLix.Address;
                            fullAddress = String.Format(CultureInfo.CurrentCulture, Properties.Resources.AddressLocalBus, address.Slot);
                        }
                        else if (module.Address.GetType() == typeof(IO.Serial.Address))
                        {
                            IO.Serial.Address address = module.Address as IO.Serial.Address;
                            fullAddress = String.Format(CultureInfo.CurrentCulture, Properties.Resources.AddressSerial, address.ComPortPrefix, address.ComPortNumber);
                        }
                        item.SubItems.Add(fullAddress);

                        listTable.Items.Add(item);

                        item = new ListViewItem();
                        listTable.Items.Add(item);

                        idx++;
                    }
                }
            }
        }


        private static String GetMegaByteSize(long byteSize)
        {
            String sizeString = Properties.Resources.GlobalMB;
            long megaSize = byteSize / (1024L * 1024L);
            if ((byteSize > 0) && (byteSize < 1048576L))
            {
                return "<" + String.Format(CultureInfo.CurrentCulture, sizeString, 1);
            }
            return String.Format(CultureInfo.CurrentCulture, sizeString, megaSize);
        }

        private void BuildFtbInfo(object sender, EventArgs e)
        {
            //this is required if called from the network changed event.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(BuildFtbInfo));
                return;
            }

            lock (sync)
            {
                listTable.BeginUpdate();
                FtbPlatformManifest platform = platformInfo as FtbPlatformManifest;
                listTable.Items.Clear();
                listTable.Columns.Clear();
                listTable.Columns.Add(Properties.Resources.SystemInfoPlatformHeaderField, 200, HorizontalAlignment.Left);
                listTable.Columns.Add(Properties.Resources.SystemInfoPlatformHeaderValue, 185, HorizontalAlignment.Left);

                ListViewItem item = new ListViewItem();
                if (platformInfo != null)
                {
                    item.Text = Properties.Resources.SystemInfoPlatformTablePlatform;
                    item.SubItems.Add(SystemInformation.ComputerName);
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = Properties.Resources.SystemInfoPlatformTableModel;
                    item.SubItems.Add(platformInfo.ModelName);
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = Properties.Resources.SystemInfoPlatformTableSN;
                    item.SubItems.Add(platformInfo.SerialNumber);
                    listTable.Items.Add(item);
                }
                List<IPAddress> ipAddresses = IpAddresses;
                if (ipAddresses.Count > 0)
                {
                    item = new ListViewItem();
                    if (ipAddresses.Count > 1)
                    {
                        item.Text = Properties.Resources.SystemInfoIpAddresses;
                        item.SubItems.Add(String.Format("1) {0}", ipAddresses[0]));
                        listTable.Items.Add(item);

                        for (int i = 1; i < ipAddresses.Count; i++)
                        {
                            item = new ListViewItem(String.Empty);
                            item.SubItems.Add(String.Format("{0}) {1}", i + 1, ipAddresses[i]));
                            listTable.Items.Add(item);
                        }
                    }
                    else
                    {
                        item.Text = Properties.Resources.SystemInfoIpAddress;
                        item.SubItems.Add(ipAddresses[0].ToString());
                        listTable.Items.Add(item);
                    }
                }

                item = new ListViewItem();
                item.Text = Properties.Resources.SystemInfoPlatformTableRam;
                SafeNativeMethods.MEMORYSTATUSEX memstat = new SafeNativeMethods.MEMORYSTATUSEX();
                if (SafeNativeMethods.GlobalMemoryStatusEx(memstat))
                {
                    item.SubItems.Add(String.Format(Properties.Resources.GlobalMB, (memstat.ullTotalPhys / 1024 / 1024).ToString()));
                }
                listTable.Items.Add(item);

                item = new ListViewItem();
                item.Text = Properties.Resources.SystemInfoPlatformTableFlash;
                byte[] eepromArray = Program.Backplane.IdentificationEeprom.GetBytes();
                byte[] intConvert = new byte[2];
                intConvert[0] = eepromArray[25];
                intConvert[1] = eepromArray[26];
                int totalFlashSize = BitConverter.ToInt16(intConvert, 0);
                listTable.Items.Add(item);
                item.SubItems.Add(String.Format(Properties.Resources.GlobalMB, totalFlashSize));

                foreach (DriveInfo info in DriveInfo.GetDrives())
                {
                    try
                    {
                        item = new ListViewItem();
                        String driveName = info.Name;
                        if ((info.DriveType == DriveType.Removable) && String.IsNullOrEmpty(info.VolumeLabel))
                        {
                            driveName = String.Format("{0} ({1})", info.Name, DriveType.Removable.ToString());
                        }
                        else if (!String.IsNullOrEmpty(info.VolumeLabel))
                        {
                            driveName = String.Format("{0} ({1})", info.Name, info.VolumeLabel);
                        }
                        else
                        {
                            driveName = info.Name;
                        }
                        item.Text = String.Format(CultureInfo.CurrentCulture, Properties.Resources.SystemInfoPlatformTableAvailableFlash, driveName);
                        item.SubItems.Add(GetMegaByteSize(info.AvailableFreeSpace));
                        listTable.Items.Add(item);
                    }
                    catch (IOException)
                    {
                    }
                }

                if (platform != null)
                {
                    item = new ListViewItem();
                    item.Text = Properties.Resources.SystemInfoMenuVersions;
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = "- BIOS";
                    if (platform.AslVersion != null)
                    {
                        item.SubItems.Add(platform.AslVersion.ToString());
                    }
                    else
                    {
                        item.SubItems.Add("N/A");
                    }
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = "- EC";
                    if (platform.ECVersion != null)
                    {
                        item.SubItems.Add(platform.ECVersion.ToString());
                    }
                    else
                    {
                        item.SubItems.Add("N/A");
                    }
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = "- FPGA";
                    if (platform.FpgaVersion != null)
                    {
                        item.SubItems.Add(platform.FpgaVersion.ToString());
                    }
                    else
                    {
                        item.SubItems.Add("N/A");
                    }
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = "- PMIC";
                    if (platform.PmicVersion != null)
                    {
                        item.SubItems.Add(platform.PmicVersion.ToString());
                    }
                    else
                    {
                        item.SubItems.Add("N/A");
                    }
                    listTable.Items.Add(item);

                    item = new ListViewItem();
                    item.Text = "- Hardware";
                    item.SubItems.Add(eepromArray[18].ToString());
                    listTable.Items.Add(item);
                }

                if (listTable.Items.Count > 18)
                {
                    listTable.Columns[1].Width -= 15;
                }
                listTable.EndUpdate();
            }
        }
        #endregion


        #region Events
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            BuildFtbInfo(sender, e);
        }

        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            BuildFtbInfo(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void listSubjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (listSubjects.SelectedIndex)
            {
                case 0:
                    panAbout.Visible = true;
                    panTable.Visible = false;
                    break;

                case 1:
                    panAbout.Visible = false;
                    panTable.Visible = true;
                    BuildFtbInfo(sender, e);
                    break;

                case 2:
                    panAbout.Visible = false;
                    panTable.Visible = true;
                    BuildHardwareInfo();
                    break;

                case 3:
                    panAbout.Visible = false;
                    panTable.Visible = true;
                    break;

                default:
                    panAbout.Visible = false;
                    panTable.Visible = false;
                    break;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;

                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
            }

            base.OnKeyUp(e);
        }

        private void lnkInternet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StartProcess(lnkInternet.Text, Properties.Resources.WebError);
        }

        private void lnkEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool emailClientExists = true;
            using (RegistryKey rkMailClient = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RK_DEFAULT_MAIL_EDITOR))
            {
                if (rkMailClient != null)
                {
                    if (String.IsNullOrEmpty(rkMailClient.GetValue(String.Empty, String.Empty).ToString()))
                    {
                        emailClientExists = false;
                        MessageBox.Show(this, Properties.Resources.NoEmailClient, apptitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    emailClientExists = false;
                }
            }

            if (emailClientExists)
            {
                string link = String.Format(CultureInfo.InvariantCulture, "mailto:{0}?subject={1}", lnkEmail.Text, Uri.EscapeDataString(apptitle ?? String.Empty));
                StartProcess(link, Properties.Resources.MailToError);
            }
        }

        private void StartProcess(string filename, string errorMsg)
        {
            try
            {
                Process.Start("iexplore", filename);
            }
            catch
            {
                MessageBox.Show(this, errorMsg, apptitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string FindProductKey(string productName)
        {
            using (RegistryKey rkMainVersion = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex\\Installed Products"))
            {
                if (rkMainVersion != null)
                {
                    foreach (string rkMainVersion_VersionName in rkMainVersion.GetSubKeyNames())
                    {
                        using (RegistryKey rkVersion = rkMainVersion.OpenSubKey(rkMainVersion_VersionName))
                        {
                            if (rkVersion != null)
                            {
                                foreach (string rkVersion_ProductName in rkVersion.GetSubKeyNames())
                                {
                                    using (RegistryKey rkProduct = rkVersion.OpenSubKey(rkVersion_ProductName))
                                    {
                                        if (rkProduct != null)
                                        {
                                            foreach (string rkProduct_ApplicationName in rkProduct.GetSubKeyNames())
                                            {
                                                if (string.Compare(rkProduct_ApplicationName, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    using (RegistryKey rkComponent = rkProduct.OpenSubKey(rkProduct_ApplicationName))
                                                    {
                                                        if (rkComponent != null)
                                                        {
                                                            foreach (string rkComponent_SubName in rkComponent.GetSubKeyNames())
                                                            {
                                                                using (RegistryKey rkSub = rkComponent.OpenSubKey(rkComponent_SubName))
                                                                {
                                                                    if (rkSub != null)
                                                                    {
                                                                        string installPath = rkSub.GetValue("InstallPath1", string.Empty).ToString();
                                                                        if (installPath.Length != 0)
                                                                        {
                                                                            return rkComponent.Name.Replace("HKEY_LOCAL_MACHINE\\", string.Empty);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }
        #endregion
    }

}
