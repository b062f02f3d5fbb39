using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation.UI;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// About page showing the product, contact and software release information.
	/// </summary>
	public class PageAboutBase : PageBase, IMultiLanguage
	{
		// Controls
		private System.Windows.Forms.Label m_lblCanada_Usa;
		private System.Windows.Forms.Label m_lblCanada_UsaNumber;
		private System.Windows.Forms.Label m_lblInternationalNumber;
		private System.Windows.Forms.Label m_lblInternational;
		private System.Windows.Forms.Label m_lblFaxNumber;
		private System.Windows.Forms.Label m_lblFax;
		private System.Windows.Forms.Label m_lblCopyright;
		private SuiGroupBox m_gbSoftwareInfo;
		private SuiGroupBox m_gbContact;
		private XPanel m_pnlCommonInformation;
		private System.Windows.Forms.Label m_lblProductTitle;
		private PictureBox m_bmpCanadaPhone;
		private System.Windows.Forms.PictureBox m_bmpInternationalPhone;
		private System.Windows.Forms.PictureBox m_bmpURL;
		private System.Windows.Forms.PictureBox m_bmpEMail;
		private System.Windows.Forms.PictureBox m_bmpFax;
		private System.Windows.Forms.PictureBox m_bmpDorlerexLogo;
		private XButton m_btnUserManual;
		private LinkLabel linkMail;
		private LinkLabel linkWeb;
		private System.Windows.Forms.Label m_lblAddressLine4;
		private System.Windows.Forms.Label m_lblAddressLine3;
		private System.Windows.Forms.Label m_lblAddressLine2;
		private System.Windows.Forms.Label m_lblAddressLine1;
		/// <summary>
		/// Holds the value shown beside the m_lblSoftwareProductName caption; RefreshSuiInfo fills
		/// it with the application name when the page loads.
		/// </summary>
		private System.Windows.Forms.Label m_lblSoftwareProductNameDisplay;
		/// <summary>
		/// Holds the value shown beside the m_lblSoftwareProductVersion caption; RefreshSuiInfo
		/// fills it with the package version or a placeholder.
		/// </summary>
		private System.Windows.Forms.Label m_lblSoftwareProductVersionNumber;
		private System.Windows.Forms.Label m_lblSoftwareProductName;
		private System.Windows.Forms.Label m_lblSoftwareProductVersion;

		// Private attributes
		System.ComponentModel.Container components = null;

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public PageAboutBase() : base()
		{
			// Only the designer layout runs here, so captions stay untranslated, the registry is
			// not read and no link hotspots are added.
			InitializeComponent();
		}

		/// <summary>
		/// Construction.
		/// </summary>
		/// <param name="topFolderInstance">Owner.</param>
		/// <param name="PagePosIndex">Page position index.</param>
		public PageAboutBase(TopFolder topFolderInstance, uint PagePosIndex)
			: base(topFolderInstance, PagePosIndex)
		{
			// SetLinks has to run after BuildInfoFromRegistry because it measures each link's text
			// length at the moment it is called. LoadStrings only touches captions and
			// BuildInfoFromRegistry only touches data texts, so those two do not overwrite each
			// other.
			InitializeComponent();
			LoadStrings();
			BuildInfoFromRegistry();
			SetLinks();
		}

		/// <summary>
		/// Gets or sets the text of the application title.
		/// </summary>
		[Description("Gets or sets the text of the application title.")]
		public string TextApplicationTitle {
			get { return m_lblProductTitle.Text; }
			set { m_lblProductTitle.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the address line 1.
		/// </summary>
		[Description("Gets or sets the text of the address line 1.")]
		public string TextAddressLine1 {
			get { return m_lblAddressLine1.Text; }
			set { m_lblAddressLine1.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the address line 2.
		/// </summary>
		[Description("Gets or sets the text of the address line 2.")]
		public string TextAddressLine2 {
			get { return m_lblAddressLine2.Text; }
			set { m_lblAddressLine2.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the address line 3.
		/// </summary>
		[Description("Gets or sets the text of the address line 3.")]
		public string TextAddressLine3 {
			get { return m_lblAddressLine3.Text; }
			set { m_lblAddressLine3.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the address line 4.
		/// </summary>
		[Description("Gets or sets the text of the address line 4.")]
		public string TextAddressLine4 {
			get { return m_lblAddressLine4.Text; }
			set { m_lblAddressLine4.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the copyright notice.
		/// </summary>
		[Description("Gets or sets the text of the copyright notice.")]
		public string TextCopyright {
			get { return m_lblCopyright.Text; }
			set { m_lblCopyright.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the Contact group box.
		/// </summary>
		[Description("Gets or sets the text of the Contact group box.")]
		public string TextGroupContact {
			// LoadStrings writes this same group box text, so a value set here is replaced
			// whenever LoadStrings runs afterwards; the same holds for the other caption
			// properties LoadStrings covers.
			get { return m_gbContact.Text; }
			set { m_gbContact.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the Software Information group box.
		/// </summary>
		[Description("Gets or sets the text of the Software Information group box.")]
		public string TextGroupSoftwareInfo {
			get { return m_gbSoftwareInfo.Text; }
			set { m_gbSoftwareInfo.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the Phone caption (Canada & USA).
		/// </summary>
		[Description("Gets or sets the text of the Phone caption (Canada & USA).")]
		public string TextContactPhoneId {
			get { return m_lblCanada_Usa.Text; }
			set { m_lblCanada_Usa.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the toll free number.
		/// </summary>
		[Description("Gets or sets the text of the toll free number.")]
		public string TextContactPhoneNumber {
			get { return m_lblCanada_UsaNumber.Text; }
			set { m_lblCanada_UsaNumber.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the international phone caption.
		/// </summary>
		[Description("Gets or sets the text of the international phone caption.")]
		public string TextContactInternationalPhoneId {
			get { return m_lblInternational.Text; }
			set { m_lblInternational.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the international phone number.
		/// </summary>
		[Description("Gets or sets the text of the international phone number.")]
		public string TextContactInternationalPhoneNumber {
			get { return m_lblInternationalNumber.Text; }
			set { m_lblInternationalNumber.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the Fax caption.
		/// </summary>
		[Description("Gets or sets the text of the Fax caption.")]
		public string TextContactFaxId {
			get { return m_lblFax.Text; }
			set { m_lblFax.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the fax number.
		/// </summary>
		[Description("Gets or sets the text of the fax number.")]
		public string TextContactFaxNumber {
			get { return m_lblFaxNumber.Text; }
			set { m_lblFaxNumber.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the e-mail address.
		/// </summary>
		[Description("Gets or sets the text of the e-mail address.")]
		public string TextContactEmail {
			// The shown text is also the address passed to the mail client when the link is
			// clicked.
			get { return linkMail.Text; }
			set { linkMail.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the web site.
		/// </summary>
		[Description("Gets or sets the text of the web site.")]
		public string TextContactWeb {
			get { return linkWeb.Text; }
			set { linkWeb.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text software product name.
		/// </summary>
		[Description("Gets or sets the text software product name.")]
		public string TextSoftwareProductName {
			// RefreshSuiInfo replaces this text each time the Load event fires, so a value set
			// before the page loads does not survive.
			get { return m_lblSoftwareProductNameDisplay.Text; }
			set { m_lblSoftwareProductNameDisplay.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the software product version.
		/// </summary>
		[Description("Gets or sets the text of the software product version.")]
		public string TextSoftwareProductVersionNumber {
			get { return m_lblSoftwareProductVersionNumber.Text; }
			set { m_lblSoftwareProductVersionNumber.Text = value; }
		}

		/// <summary>
		/// Gets or sets the text of the User Manual button.
		/// </summary>
		[Description("Gets or sets the text of the User Manual button.")]
		public string TextSoftwareUserManual {
			get { return m_btnUserManual.Text; }
			set { m_btnUserManual.Text = value; }
		}

		/// <summary>
		/// Gets or sets the image to use as the logo.
		/// The image should be 103 x 32 pixels.
		/// </summary>
		[Description("Gets or sets the image to use as the logo. The image should be 103 x 32 pixels.")]
		public System.Drawing.Image LogoPicture {
			// The picture box uses AutoSize, so an image of a different size resizes the box
			// instead of being scaled to 103 x 32.
			get { return m_bmpDorlerexLogo.Image; }
			set { m_bmpDorlerexLogo.Image = value; }
		}

		/// <summary>
		/// Build the address info from the Registry
		/// </summary>
		public void BuildInfoFromRegistry()
		{
			// The key is opened read-only. If it does not exist, nothing on the page changes and
			// the designer or previously set texts remain.
			RegistryKey root = Registry.LocalMachine.OpenSubKey("Software\\Dorlerex\\Shell");
			if (root != null) {
				// Each GetValue falls back to the label's current text, so a missing value keeps
				// what is already shown. Values are cast to string, so they must be stored as
				// string values.
				m_lblAddressLine1.Text = (string)root.GetValue( "Company", m_lblAddressLine1.Text);
				m_lblAddressLine2.Text = (string)root.GetValue("Address", m_lblAddressLine2.Text);
				// City, province and postal code have no label of their own, so they fall back to
				// fixed placeholder texts rather than to anything currently displayed.
				string a_city  = (string)root.GetValue(       "City",    "Sampleville");
				string a_prov  = (string)root.GetValue(       "Province", "Samplestate");
				string a_pc    = (string)root.GetValue(       "PostalCode",  "A0A 0A0");
				string a_country = (string)root.GetValue(       "Country", m_lblAddressLine4.Text);

				// The country picks the third-line format, ignoring case. With City X, Province Y
				// and code Z, CANADA gives "X (Y)  Z", USA or U.S.A. gives "X, Y  Z", and any
				// other country gives "X, Y, Z".
				if (a_country.ToUpper() == "CANADA")
				{
					m_lblAddressLine3.Text = a_city + " (" + a_prov + ")  " + a_pc;
				}
				else if (a_country.ToUpper() == "U.S.A." || a_country.ToUpper() == "USA")
				{
					m_lblAddressLine3.Text = a_city + ", " + a_prov + "  " + a_pc;
				} else {
					m_lblAddressLine3.Text = a_city + ", " + a_prov + ", " + a_pc;
				}

				// The fourth line shows the country exactly as stored, not the upper-cased form
				// used for the comparison.
				m_lblAddressLine4.Text = a_country;

				m_lblCanada_UsaNumber.Text	= (string)root.GetValue( "TollFree", m_lblCanada_UsaNumber.Text);
				m_lblInternationalNumber.Text	= (string)root.GetValue( "Phone", m_lblInternationalNumber.Text);
				m_lblFaxNumber.Text		= (string)root.GetValue( "Fax", m_lblFaxNumber.Text);

				// In the full constructor these link texts are set before SetLinks runs, so the
				// hotspots span the registry text. Calling this method again later does not call
				// SetLinks.
				linkMail.Text	= (string)root.GetValue( "MailSupport", linkMail.Text);
				linkWeb.Text	= (string)root.GetValue( "WebSupport", linkWeb.Text);

				root.Close();
			}
		}

		/// <summary>
		/// Dispose of this object's resources.
		/// </summary>
		/// <param name="disposing">true if disposing.</param>
		protected override void Dispose(bool disposing) {
			// Owned components are released only when disposing is true; base.Dispose runs in both
			// cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}				
			}			

			base.Dispose(disposing);
		}
	
		/// <summary>
		/// Builds the object's graphical interface.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageAboutBase));
			this.m_lblSoftwareProductNameDisplay = new System.Windows.Forms.Label();
			this.m_lblSoftwareProductVersionNumber = new System.Windows.Forms.Label();
			this.m_lblSoftwareProductName = new System.Windows.Forms.Label();
			this.m_lblSoftwareProductVersion = new System.Windows.Forms.Label();
			this.m_lblCopyright = new System.Windows.Forms.Label();
			this.m_lblFaxNumber = new System.Windows.Forms.Label();
			this.m_lblFax = new System.Windows.Forms.Label();
			this.m_lblInternationalNumber = new System.Windows.Forms.Label();
			this.m_lblInternational = new System.Windows.Forms.Label();
			this.m_lblCanada_UsaNumber = new System.Windows.Forms.Label();
			this.m_lblCanada_Usa = new System.Windows.Forms.Label();
			this.m_gbSoftwareInfo = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
			this.m_btnUserManual = new Ralsanex.Kernos.UI.Controls.Win.XButton();
			this.m_gbContact = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
			this.linkMail = new System.Windows.Forms.LinkLabel();
			this.m_bmpURL = new System.Windows.Forms.PictureBox();
			this.m_bmpEMail = new System.Windows.Forms.PictureBox();
			this.m_bmpFax = new System.Windows.Forms.PictureBox();
			this.m_bmpInternationalPhone = new System.Windows.Forms.PictureBox();
			this.m_bmpCanadaPhone = new System.Windows.Forms.PictureBox();
			this.linkWeb = new System.Windows.Forms.LinkLabel();
			this.m_pnlCommonInformation = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
			this.m_bmpDorlerexLogo = new System.Windows.Forms.PictureBox();
			this.m_lblAddressLine4 = new System.Windows.Forms.Label();
			this.m_lblAddressLine3 = new System.Windows.Forms.Label();
			this.m_lblAddressLine2 = new System.Windows.Forms.Label();
			this.m_lblAddressLine1 = new System.Windows.Forms.Label();
			this.m_lblProductTitle = new System.Windows.Forms.Label();
			this.m_gbSoftwareInfo.SuspendLayout();
			this.m_gbContact.SuspendLayout();
			this.m_pnlCommonInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_bttnPanelConfig
			// 
			this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
			this.m_bttnPanelConfig.Visible = false;
			// 
			// m_SepTitle
			// 
			this.m_SepTitle.Name = "m_SepTitle";
			this.m_SepTitle.Text = "About";
			// 
			// m_lblSoftwareProductNameDisplay
			// 
			this.m_lblSoftwareProductNameDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_lblSoftwareProductNameDisplay.Location = new System.Drawing.Point(192, 32);
			this.m_lblSoftwareProductNameDisplay.Name = "m_lblSoftwareProductNameDisplay";
			this.m_lblSoftwareProductNameDisplay.Size = new System.Drawing.Size(176, 15);
			this.m_lblSoftwareProductNameDisplay.TabIndex = 10;
			this.m_lblSoftwareProductNameDisplay.Text = "1.7.0.21";
			this.m_lblSoftwareProductNameDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblSoftwareProductVersionNumber
			// 
			this.m_lblSoftwareProductVersionNumber.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_lblSoftwareProductVersionNumber.Location = new System.Drawing.Point(192, 56);
			this.m_lblSoftwareProductVersionNumber.Name = "m_lblSoftwareProductVersionNumber";
			this.m_lblSoftwareProductVersionNumber.Size = new System.Drawing.Size(176, 15);
			this.m_lblSoftwareProductVersionNumber.TabIndex = 7;
			this.m_lblSoftwareProductVersionNumber.Text = "1.7.0.21";
			this.m_lblSoftwareProductVersionNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblSoftwareProductName
			// 
			this.m_lblSoftwareProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblSoftwareProductName.Location = new System.Drawing.Point(12, 32);
			this.m_lblSoftwareProductName.Name = "m_lblSoftwareProductName";
			this.m_lblSoftwareProductName.Size = new System.Drawing.Size(172, 15);
			this.m_lblSoftwareProductName.TabIndex = 6;
			this.m_lblSoftwareProductName.Text = "Software Product Name:";
			this.m_lblSoftwareProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblSoftwareProductVersion
			// 
			this.m_lblSoftwareProductVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblSoftwareProductVersion.Location = new System.Drawing.Point(12, 56);
			this.m_lblSoftwareProductVersion.Name = "m_lblSoftwareProductVersion";
			this.m_lblSoftwareProductVersion.Size = new System.Drawing.Size(172, 15);
			this.m_lblSoftwareProductVersion.TabIndex = 3;
			this.m_lblSoftwareProductVersion.Text = "Software Product Version:";
			this.m_lblSoftwareProductVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblCopyright
			// 
			this.m_lblCopyright.Location = new System.Drawing.Point(4, 184);
			this.m_lblCopyright.Name = "m_lblCopyright";
			this.m_lblCopyright.Size = new System.Drawing.Size(616, 18);
			this.m_lblCopyright.TabIndex = 16;
			this.m_lblCopyright.Text = "Copyright © 2004 Sample Photonics Corp. All Rights Reserved.";
			this.m_lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFaxNumber
			// 
			this.m_lblFaxNumber.Location = new System.Drawing.Point(68, 148);
			this.m_lblFaxNumber.Name = "m_lblFaxNumber";
			this.m_lblFaxNumber.Size = new System.Drawing.Size(304, 15);
			this.m_lblFaxNumber.TabIndex = 11;
			this.m_lblFaxNumber.Text = "1 555 555-0102";
			// 
			// m_lblFax
			// 
			this.m_lblFax.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblFax.Location = new System.Drawing.Point(68, 130);
			this.m_lblFax.Name = "m_lblFax";
			this.m_lblFax.Size = new System.Drawing.Size(304, 15);
			this.m_lblFax.TabIndex = 10;
			this.m_lblFax.Text = "Fax:";
			// 
			// m_lblInternationalNumber
			// 
			this.m_lblInternationalNumber.Location = new System.Drawing.Point(68, 92);
			this.m_lblInternationalNumber.Name = "m_lblInternationalNumber";
			this.m_lblInternationalNumber.Size = new System.Drawing.Size(304, 15);
			this.m_lblInternationalNumber.TabIndex = 9;
			this.m_lblInternationalNumber.Text = "1 555 555-0101";
			// 
			// m_lblInternational
			// 
			this.m_lblInternational.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblInternational.Location = new System.Drawing.Point(68, 77);
			this.m_lblInternational.Name = "m_lblInternational";
			this.m_lblInternational.Size = new System.Drawing.Size(304, 15);
			this.m_lblInternational.TabIndex = 8;
			this.m_lblInternational.Text = "International:";
			// 
			// m_lblCanada_UsaNumber
			// 
			this.m_lblCanada_UsaNumber.Location = new System.Drawing.Point(68, 40);
			this.m_lblCanada_UsaNumber.Name = "m_lblCanada_UsaNumber";
			this.m_lblCanada_UsaNumber.Size = new System.Drawing.Size(304, 15);
			this.m_lblCanada_UsaNumber.TabIndex = 7;
			this.m_lblCanada_UsaNumber.Text = "1 800 555-0100";
			// 
			// m_lblCanada_Usa
			// 
			this.m_lblCanada_Usa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblCanada_Usa.Location = new System.Drawing.Point(68, 24);
			this.m_lblCanada_Usa.Name = "m_lblCanada_Usa";
			this.m_lblCanada_Usa.Size = new System.Drawing.Size(304, 15);
			this.m_lblCanada_Usa.TabIndex = 6;
			this.m_lblCanada_Usa.Text = "Canada and the United States:";
			// 
			// m_gbSoftwareInfo
			// 
			this.m_gbSoftwareInfo.Controls.Add(this.m_btnUserManual);
			this.m_gbSoftwareInfo.Controls.Add(this.m_lblSoftwareProductVersion);
			this.m_gbSoftwareInfo.Controls.Add(this.m_lblSoftwareProductNameDisplay);
			this.m_gbSoftwareInfo.Controls.Add(this.m_lblSoftwareProductVersionNumber);
			this.m_gbSoftwareInfo.Controls.Add(this.m_lblSoftwareProductName);
			this.m_gbSoftwareInfo.Location = new System.Drawing.Point(395, 224);
			this.m_gbSoftwareInfo.Name = "m_gbSoftwareInfo";
			this.m_gbSoftwareInfo.Size = new System.Drawing.Size(376, 298);
			this.m_gbSoftwareInfo.TabIndex = 1;
			this.m_gbSoftwareInfo.TabStop = false;
			this.m_gbSoftwareInfo.Text = "Software Product Release Information";
			// 
			// m_btnUserManual
			// 
			this.m_btnUserManual.Image = ((System.Drawing.Image)(resources.GetObject("m_btnUserManual.Image")));
			this.m_btnUserManual.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 6);
			this.m_btnUserManual.Location = new System.Drawing.Point(242, 229);
			this.m_btnUserManual.Name = "m_btnUserManual";
			this.m_btnUserManual.Size = new System.Drawing.Size(126, 61);
			this.m_btnUserManual.TabIndex = 12;
			this.m_btnUserManual.Text = "User Manual";
			this.m_btnUserManual.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_btnUserManual.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 4);
			this.m_btnUserManual.Click += new System.EventHandler(this.m_btnUserManual_Click);
			// 
			// m_gbContact
			// 
			this.m_gbContact.Controls.Add(this.linkMail);
			this.m_gbContact.Controls.Add(this.m_bmpURL);
			this.m_gbContact.Controls.Add(this.m_bmpEMail);
			this.m_gbContact.Controls.Add(this.m_bmpFax);
			this.m_gbContact.Controls.Add(this.m_bmpInternationalPhone);
			this.m_gbContact.Controls.Add(this.m_lblCanada_UsaNumber);
			this.m_gbContact.Controls.Add(this.m_lblCanada_Usa);
			this.m_gbContact.Controls.Add(this.m_lblInternationalNumber);
			this.m_gbContact.Controls.Add(this.m_lblInternational);
			this.m_gbContact.Controls.Add(this.m_lblFaxNumber);
			this.m_gbContact.Controls.Add(this.m_lblFax);
			this.m_gbContact.Controls.Add(this.m_bmpCanadaPhone);
			this.m_gbContact.Controls.Add(this.linkWeb);
			this.m_gbContact.Location = new System.Drawing.Point(4, 224);
			this.m_gbContact.Name = "m_gbContact";
			this.m_gbContact.Size = new System.Drawing.Size(384, 298);
			this.m_gbContact.TabIndex = 0;
			this.m_gbContact.TabStop = false;
			this.m_gbContact.Text = "Contact DORLEREX";
			// 
			// linkMail
			// 
			this.linkMail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkMail.Location = new System.Drawing.Point(68, 183);
			this.linkMail.Name = "linkMail";
			this.linkMail.Size = new System.Drawing.Size(304, 32);
			this.linkMail.TabIndex = 20;
			this.linkMail.TabStop = true;
			this.linkMail.Text = "support@vendor.example";
			this.linkMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMail_LinkClicked);
			// 
			// m_bmpURL
			// 
			this.m_bmpURL.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpURL.Image")));
			this.m_bmpURL.Location = new System.Drawing.Point(12, 253);
			this.m_bmpURL.Name = "m_bmpURL";
			this.m_bmpURL.Size = new System.Drawing.Size(35, 34);
			this.m_bmpURL.TabIndex = 19;
			this.m_bmpURL.TabStop = false;
			// 
			// m_bmpEMail
			// 
			this.m_bmpEMail.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpEMail.Image")));
			this.m_bmpEMail.Location = new System.Drawing.Point(12, 183);
			this.m_bmpEMail.Name = "m_bmpEMail";
			this.m_bmpEMail.Size = new System.Drawing.Size(35, 34);
			this.m_bmpEMail.TabIndex = 18;
			this.m_bmpEMail.TabStop = false;
			// 
			// m_bmpFax
			// 
			this.m_bmpFax.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpFax.Image")));
			this.m_bmpFax.Location = new System.Drawing.Point(12, 130);
			this.m_bmpFax.Name = "m_bmpFax";
			this.m_bmpFax.Size = new System.Drawing.Size(35, 34);
			this.m_bmpFax.TabIndex = 17;
			this.m_bmpFax.TabStop = false;
			// 
			// m_bmpInternationalPhone
			// 
			this.m_bmpInternationalPhone.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpInternationalPhone.Image")));
			this.m_bmpInternationalPhone.Location = new System.Drawing.Point(12, 77);
			this.m_bmpInternationalPhone.Name = "m_bmpInternationalPhone";
			this.m_bmpInternationalPhone.Size = new System.Drawing.Size(35, 34);
			this.m_bmpInternationalPhone.TabIndex = 16;
			this.m_bmpInternationalPhone.TabStop = false;
			// 
			// m_bmpCanadaPhone
			// 
			this.m_bmpCanadaPhone.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpCanadaPhone.Image")));
			this.m_bmpCanadaPhone.Location = new System.Drawing.Point(12, 24);
			this.m_bmpCanadaPhone.Name = "m_bmpCanadaPhone";
			this.m_bmpCanadaPhone.Size = new System.Drawing.Size(35, 34);
			this.m_bmpCanadaPhone.TabIndex = 12;
			this.m_bmpCanadaPhone.TabStop = false;
			// 
			// linkWeb
			// 
			this.linkWeb.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkWeb.Location = new System.Drawing.Point(68, 253);
			this.linkWeb.Name = "linkWeb";
			this.linkWeb.Size = new System.Drawing.Size(304, 32);
			this.linkWeb.TabIndex = 20;
			this.linkWeb.TabStop = true;
			this.linkWeb.Text = "http://www.vendor.example/support";
			this.linkWeb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
			// 
			// m_pnlCommonInformation
			// 
			this.m_pnlCommonInformation.BackColor = System.Drawing.SystemColors.Window;
			this.m_pnlCommonInformation.Controls.Add(this.m_bmpDorlerexLogo);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblAddressLine4);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblAddressLine3);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblAddressLine2);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblAddressLine1);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblProductTitle);
			this.m_pnlCommonInformation.Controls.Add(this.m_lblCopyright);
			this.m_pnlCommonInformation.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_pnlCommonInformation.Image = null;
			this.m_pnlCommonInformation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_pnlCommonInformation.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_pnlCommonInformation.Location = new System.Drawing.Point(4, 4);
			this.m_pnlCommonInformation.Name = "m_pnlCommonInformation";
			this.m_pnlCommonInformation.PanelBorder = System.Windows.Forms.Border3DStyle.Sunken;
			this.m_pnlCommonInformation.Size = new System.Drawing.Size(767, 212);
			this.m_pnlCommonInformation.TabIndex = 22;
			this.m_pnlCommonInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_pnlCommonInformation.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_bmpDorlerexLogo
			// 
			this.m_bmpDorlerexLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_bmpDorlerexLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_bmpDorlerexLogo.Image")));
			this.m_bmpDorlerexLogo.Location = new System.Drawing.Point(645, 174);
			this.m_bmpDorlerexLogo.Name = "m_bmpDorlerexLogo";
			this.m_bmpDorlerexLogo.Size = new System.Drawing.Size(103, 32);
			this.m_bmpDorlerexLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_bmpDorlerexLogo.TabIndex = 23;
			this.m_bmpDorlerexLogo.TabStop = false;
			// 
			// m_lblAddressLine4
			// 
			this.m_lblAddressLine4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblAddressLine4.Location = new System.Drawing.Point(4, 140);
			this.m_lblAddressLine4.Name = "m_lblAddressLine4";
			this.m_lblAddressLine4.Size = new System.Drawing.Size(760, 18);
			this.m_lblAddressLine4.TabIndex = 22;
			this.m_lblAddressLine4.Text = "Canada";
			// 
			// m_lblAddressLine3
			// 
			this.m_lblAddressLine3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblAddressLine3.Location = new System.Drawing.Point(4, 120);
			this.m_lblAddressLine3.Name = "m_lblAddressLine3";
			this.m_lblAddressLine3.Size = new System.Drawing.Size(760, 18);
			this.m_lblAddressLine3.TabIndex = 21;
			this.m_lblAddressLine3.Text = "Sampleville (Samplestate) A0A 0A0";
			// 
			// m_lblAddressLine2
			// 
			this.m_lblAddressLine2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblAddressLine2.Location = new System.Drawing.Point(4, 100);
			this.m_lblAddressLine2.Name = "m_lblAddressLine2";
			this.m_lblAddressLine2.Size = new System.Drawing.Size(760, 18);
			this.m_lblAddressLine2.TabIndex = 20;
			this.m_lblAddressLine2.Text = "100 Example Street";
			// 
			// m_lblAddressLine1
			// 
			this.m_lblAddressLine1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblAddressLine1.Location = new System.Drawing.Point(4, 80);
			this.m_lblAddressLine1.Name = "m_lblAddressLine1";
			this.m_lblAddressLine1.Size = new System.Drawing.Size(760, 18);
			this.m_lblAddressLine1.TabIndex = 19;
			this.m_lblAddressLine1.Text = "Sample Photonics Corp.";
			// 
			// m_lblProductTitle
			// 
			this.m_lblProductTitle.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
			this.m_lblProductTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.m_lblProductTitle.Location = new System.Drawing.Point(4, 4);
			this.m_lblProductTitle.Name = "m_lblProductTitle";
			this.m_lblProductTitle.Size = new System.Drawing.Size(760, 64);
			this.m_lblProductTitle.TabIndex = 18;
			this.m_lblProductTitle.Text = "FTB-8100";
			// 
			// PageAboutBase
			// 
			this.Controls.Add(this.m_pnlCommonInformation);
			this.Controls.Add(this.m_gbContact);
			this.Controls.Add(this.m_gbSoftwareInfo);
			this.Name = "PageAboutBase";
			this.Size = new System.Drawing.Size(782, 528);
			this.Load += new System.EventHandler(this.PageAboutBase_Load);
			this.Controls.SetChildIndex(this.m_gbSoftwareInfo, 0);
			this.Controls.SetChildIndex(this.m_gbContact, 0);
			this.Controls.SetChildIndex(this.m_SepTitle, 0);
			this.Controls.SetChildIndex(this.m_pnlCommonInformation, 0);
			this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
			this.m_gbSoftwareInfo.ResumeLayout(false);
			this.m_gbContact.ResumeLayout(false);
			this.m_pnlCommonInformation.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Setup the link hotspots 
		/// </summary>
		private void SetLinks()
		{
			// Each link starts at index 0 and spans the text length measured at the time of this
			// call.
			linkMail.Links.Add(0, linkMail.Text.Length);
			linkWeb.Links.Add(0, linkWeb.Text.Length);
		}

		/// <summary>
		/// Process a mail link
		/// </summary>
		private void linkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string username = linkMail.Text;
			// Spaces in the fixed subject words are written as %20, while the product name is
			// appended as is.
			string subject = "subject=Support%20for%20" + Application.ProductName;

			// Send to the default mail client
			string linkstr = "mailto:" + username + "?" + subject;
			// Starting a mailto URI hands it to whatever program the shell associates with mail.
			System.Diagnostics.Process.Start(linkstr);
		}

		/// <summary>
		/// Process a web link
		/// </summary>
		private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string linkstr = linkWeb.Text;
			string lowerLink = linkstr.ToLower();
			if (!lowerLink.StartsWith("http://") && !lowerLink.StartsWith("https://"))
			{
				linkstr = "http://" + linkstr;
			}

			// Send to the default browser
			System.Diagnostics.Process.Start(linkstr);
		}

		/// <summary>
		/// Refresh the software product name and version.
		/// </summary>
		private void RefreshSuiInfo()
		{
			// The name comes from the command-line parser singleton, not from the registry or the
			// translator.
			m_lblSoftwareProductNameDisplay.Text = CommandLineParserBase.Instance.ApplicationName;
			// The version is read from an attribute on the entry assembly. When that attribute is
			// absent, the label shows x.x.x.x as a visible placeholder.
			InstallationPackageVersionAttribute attribute = (InstallationPackageVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetEntryAssembly(), typeof(InstallationPackageVersionAttribute));
			if (attribute != null)
			{
				m_lblSoftwareProductVersionNumber.Text = attribute.InstallationPackageVersion;
			}
			else
			{
				m_lblSoftwareProductVersionNumber.Text = "x.x.x.x";
			}
		}

		private void PageAboutBase_Load(object sender, EventArgs e)
		{
			// Runs from the Load event wired in InitializeComponent, so name and version are set
			// when the page loads, after either constructor has finished.
			RefreshSuiInfo();
		}

		/// <summary>
		/// Launch the user manual
		/// </summary>
		private void m_btnUserManual_Click(object sender, EventArgs e)
		{		
			// Start the default help module
			try
			{
				// Disposing the Process object at the end of the using block frees only that
				// object; the launched viewer keeps running.
				using (System.Diagnostics.Process helpProcess = new System.Diagnostics.Process())
				{
					// When the help file does not exist, the click does nothing and no message is
					// shown.
					if (System.IO.File.Exists(SuiBase.Instance.HelpFileName))
					{
						helpProcess.StartInfo.FileName = SuiBase.Instance.HelpFileName;
						// Starting by file name launches the program the shell associates with the
						// file type. A Win32Exception, such as when no program is associated, is
						// shown in a message box; other exceptions are not caught here.
						helpProcess.Start();
					}
				}
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Load strings from resource for multi-languages GUI.
		/// </summary>
		public override void LoadStrings()
		{
			// Only captions are translated here. Registry data, link hotspots, name and version
			// are left alone, so calling this again for another language keeps them.
			Translator translator = SuiBase.Instance.ProtocolTranslator;
			
			this.Text	= translator.GetString("Protocol.Title.About");

			m_gbSoftwareInfo.Text	= translator.GetString("Protocol.About.SoftwareProductReleaseInformation");
			m_lblSoftwareProductName.Text		= translator.GetString("Protocol.About.SoftwareProductReleaseInformation.SoftwareProductName");
			m_lblSoftwareProductVersion.Text	= translator.GetString("Protocol.About.SoftwareProductReleaseInformation.SoftwareProductVersion");
			m_btnUserManual.Text	= translator.GetString("Protocol.Common.UserGuide");

			m_gbContact.Text	= translator.GetString("Protocol.About.ContactDORLEREX");
			m_lblCanada_Usa.Text		= translator.GetString("Protocol.About.ContactDORLEREX.CanadaAndTheUnitedStates");
			m_lblInternational.Text		= translator.GetString("Protocol.About.ContactDORLEREX.International");
			m_lblFax.Text				= translator.GetString("Protocol.About.ContactDORLEREX.Fax");

			m_lblCopyright.Text	= translator.GetString("Protocol.About.Copyright");
		}
	}
}
