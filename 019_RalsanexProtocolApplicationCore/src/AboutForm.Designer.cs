namespace Ralsanex.Protocol.Application.Core
{
	partial class AboutForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.m_navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
			this.m_lblCopyRightInformation = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblRightsReserved = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_gbTechnicalSupport = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
			this.m_lblPhoneCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblCanadaAndUSAPhoneNumberCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblCanadaAndUSAPhoneNumberValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblInternationalPhoneNumberValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblInternationalPhoneNumberCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblFaxCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblEmailCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblFaxNumber = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblWebSiteValue = new Ralsanex.Protocol.Application.UI.XLinkLabel();
			this.m_lblEmailValue = new Ralsanex.Protocol.Application.UI.XLinkLabel();
			this.m_lblWebSiteCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_btnModuleDetails = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_btnSoftwareOptions = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_lblApplicationName = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lstProductVersionDetails = new Ralsanex.Kernos.Windows.Controls.XListBox();
			this.m_btnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_pbProductLogo = new System.Windows.Forms.PictureBox();
			this.m_lblProductVersionDetails = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_lblApplicationVersion = new Ralsanex.Kernos.Windows.Controls.XLabel();
			this.m_btnViewLicense = new Ralsanex.Kernos.Windows.Controls.XButton();
			this.m_zoneActivationManager = new Ralsanex.Kernos.Windows.Controls.ZoneActivationManager(this.components);
			this.m_navigableZone.SuspendLayout();
			this.m_gbTechnicalSupport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbProductLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// m_navigableZone
			// 
			this.m_navigableZone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_navigableZone.Controls.Add(this.m_lblCopyRightInformation);
			this.m_navigableZone.Controls.Add(this.m_lblRightsReserved);
			this.m_navigableZone.Controls.Add(this.m_gbTechnicalSupport);
			this.m_navigableZone.Controls.Add(this.m_btnModuleDetails);
			this.m_navigableZone.Controls.Add(this.m_btnSoftwareOptions);
			this.m_navigableZone.Controls.Add(this.m_lblApplicationName);
			this.m_navigableZone.Controls.Add(this.m_lstProductVersionDetails);
			this.m_navigableZone.Controls.Add(this.m_btnClose);
			this.m_navigableZone.Controls.Add(this.m_pbProductLogo);
			this.m_navigableZone.Controls.Add(this.m_lblProductVersionDetails);
			this.m_navigableZone.Controls.Add(this.m_lblApplicationVersion);
			this.m_navigableZone.Controls.Add(this.m_btnViewLicense);
			this.m_navigableZone.DisableProcessDialogKey = false;
			this.m_navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
			this.m_navigableZone.Location = new System.Drawing.Point(0, 0);
			this.m_navigableZone.Name = "m_navigableZone";
			this.m_navigableZone.Size = new System.Drawing.Size(600, 414);
			this.m_navigableZone.SupportDownKeyNavigation = true;
			this.m_navigableZone.SupportLeftKeyNavigation = true;
			this.m_navigableZone.SupportRightKeyNavigation = true;
			this.m_navigableZone.SupportUpKeyNavigation = true;
			this.m_navigableZone.TabIndex = 24;
			this.m_navigableZone.ZoneActivationManager = this.m_zoneActivationManager;
			this.m_navigableZone.ZoneNavigationEnabled = true;
			// 
			// m_lblCopyRightInformation
			// 
			this.m_lblCopyRightInformation.AvsRegistrationName = "m_lblCopyRightInformation";
			this.m_lblCopyRightInformation.BackColor = System.Drawing.Color.Transparent;
			this.m_lblCopyRightInformation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblCopyRightInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblCopyRightInformation.Location = new System.Drawing.Point(5, 195);
			this.m_lblCopyRightInformation.Name = "m_lblCopyRightInformation";
			this.m_lblCopyRightInformation.Size = new System.Drawing.Size(581, 15);
			this.m_lblCopyRightInformation.TabIndex = 35;
			this.m_lblCopyRightInformation.Text = "m_lblCopyRightInformation";
			this.m_lblCopyRightInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblRightsReserved
			// 
			this.m_lblRightsReserved.AvsRegistrationName = "m_lblRightsReserved";
			this.m_lblRightsReserved.BackColor = System.Drawing.Color.Transparent;
			this.m_lblRightsReserved.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblRightsReserved.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblRightsReserved.Location = new System.Drawing.Point(5, 212);
			this.m_lblRightsReserved.Name = "m_lblRightsReserved";
			this.m_lblRightsReserved.Size = new System.Drawing.Size(581, 15);
			this.m_lblRightsReserved.TabIndex = 36;
			this.m_lblRightsReserved.Text = "[All right reserved]";
			this.m_lblRightsReserved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_gbTechnicalSupport
			// 
			this.m_gbTechnicalSupport.AvsRegistrationName = "m_gbTechnicalSupport";
			this.m_gbTechnicalSupport.BackColor = System.Drawing.Color.Transparent;
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblPhoneCaption);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblCanadaAndUSAPhoneNumberCaption);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblCanadaAndUSAPhoneNumberValue);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblInternationalPhoneNumberValue);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblInternationalPhoneNumberCaption);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblFaxCaption);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblEmailCaption);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblFaxNumber);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblWebSiteValue);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblEmailValue);
			this.m_gbTechnicalSupport.Controls.Add(this.m_lblWebSiteCaption);
			this.m_gbTechnicalSupport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_gbTechnicalSupport.Location = new System.Drawing.Point(5, 231);
			this.m_gbTechnicalSupport.Name = "m_gbTechnicalSupport";
			this.m_gbTechnicalSupport.Size = new System.Drawing.Size(585, 135);
			this.m_gbTechnicalSupport.TabIndex = 34;
			this.m_gbTechnicalSupport.TabStop = false;
			this.m_gbTechnicalSupport.Text = "[Technical Support]";
			// 
			// m_lblPhoneCaption
			// 
			this.m_lblPhoneCaption.AvsRegistrationName = "m_lblPhoneCaption";
			this.m_lblPhoneCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblPhoneCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblPhoneCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblPhoneCaption.Location = new System.Drawing.Point(6, 16);
			this.m_lblPhoneCaption.Name = "m_lblPhoneCaption";
			this.m_lblPhoneCaption.Size = new System.Drawing.Size(547, 17);
			this.m_lblPhoneCaption.TabIndex = 6;
			this.m_lblPhoneCaption.Text = "[Phone:]";
			// 
			// m_lblCanadaAndUSAPhoneNumberCaption
			// 
			this.m_lblCanadaAndUSAPhoneNumberCaption.AvsRegistrationName = "m_lblCanadaAndUSAPhoneNumberCaption";
			this.m_lblCanadaAndUSAPhoneNumberCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblCanadaAndUSAPhoneNumberCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblCanadaAndUSAPhoneNumberCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblCanadaAndUSAPhoneNumberCaption.Location = new System.Drawing.Point(32, 36);
			this.m_lblCanadaAndUSAPhoneNumberCaption.Name = "m_lblCanadaAndUSAPhoneNumberCaption";
			this.m_lblCanadaAndUSAPhoneNumberCaption.Size = new System.Drawing.Size(174, 17);
			this.m_lblCanadaAndUSAPhoneNumberCaption.TabIndex = 13;
			this.m_lblCanadaAndUSAPhoneNumberCaption.Text = "[Canada and United States:]";
			// 
			// m_lblCanadaAndUSAPhoneNumberValue
			// 
			this.m_lblCanadaAndUSAPhoneNumberValue.AvsRegistrationName = "m_lblCanadaAndUSAPhoneNumberValue";
			this.m_lblCanadaAndUSAPhoneNumberValue.BackColor = System.Drawing.Color.Transparent;
			this.m_lblCanadaAndUSAPhoneNumberValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblCanadaAndUSAPhoneNumberValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblCanadaAndUSAPhoneNumberValue.Location = new System.Drawing.Point(238, 36);
			this.m_lblCanadaAndUSAPhoneNumberValue.Name = "m_lblCanadaAndUSAPhoneNumberValue";
			this.m_lblCanadaAndUSAPhoneNumberValue.Size = new System.Drawing.Size(271, 17);
			this.m_lblCanadaAndUSAPhoneNumberValue.TabIndex = 11;
			this.m_lblCanadaAndUSAPhoneNumberValue.Text = "[1-555-010-0100]";
			// 
			// m_lblInternationalPhoneNumberValue
			// 
			this.m_lblInternationalPhoneNumberValue.AvsRegistrationName = "m_lblInternationalPhoneNumberValue";
			this.m_lblInternationalPhoneNumberValue.BackColor = System.Drawing.Color.Transparent;
			this.m_lblInternationalPhoneNumberValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblInternationalPhoneNumberValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblInternationalPhoneNumberValue.Location = new System.Drawing.Point(238, 56);
			this.m_lblInternationalPhoneNumberValue.Name = "m_lblInternationalPhoneNumberValue";
			this.m_lblInternationalPhoneNumberValue.Size = new System.Drawing.Size(271, 17);
			this.m_lblInternationalPhoneNumberValue.TabIndex = 10;
			this.m_lblInternationalPhoneNumberValue.Text = "[1-555-010-0200]";
			// 
			// m_lblInternationalPhoneNumberCaption
			// 
			this.m_lblInternationalPhoneNumberCaption.AvsRegistrationName = "m_lblInternationalPhoneNumberCaption";
			this.m_lblInternationalPhoneNumberCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblInternationalPhoneNumberCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblInternationalPhoneNumberCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblInternationalPhoneNumberCaption.Location = new System.Drawing.Point(32, 56);
			this.m_lblInternationalPhoneNumberCaption.Name = "m_lblInternationalPhoneNumberCaption";
			this.m_lblInternationalPhoneNumberCaption.Size = new System.Drawing.Size(174, 17);
			this.m_lblInternationalPhoneNumberCaption.TabIndex = 12;
			this.m_lblInternationalPhoneNumberCaption.Text = "[International:]";
			// 
			// m_lblFaxCaption
			// 
			this.m_lblFaxCaption.AvsRegistrationName = "m_lblFaxCaption";
			this.m_lblFaxCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblFaxCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblFaxCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblFaxCaption.Location = new System.Drawing.Point(6, 76);
			this.m_lblFaxCaption.Name = "m_lblFaxCaption";
			this.m_lblFaxCaption.Size = new System.Drawing.Size(174, 17);
			this.m_lblFaxCaption.TabIndex = 5;
			this.m_lblFaxCaption.Text = "[Fax:]";
			// 
			// m_lblEmailCaption
			// 
			this.m_lblEmailCaption.AvsRegistrationName = "m_lblEmailCaption";
			this.m_lblEmailCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblEmailCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblEmailCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblEmailCaption.Location = new System.Drawing.Point(6, 116);
			this.m_lblEmailCaption.Name = "m_lblEmailCaption";
			this.m_lblEmailCaption.Size = new System.Drawing.Size(174, 17);
			this.m_lblEmailCaption.TabIndex = 16;
			this.m_lblEmailCaption.Text = "[E-Mail:]";
			// 
			// m_lblFaxNumber
			// 
			this.m_lblFaxNumber.AvsRegistrationName = "m_lblFaxNumber";
			this.m_lblFaxNumber.BackColor = System.Drawing.Color.Transparent;
			this.m_lblFaxNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblFaxNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblFaxNumber.Location = new System.Drawing.Point(238, 76);
			this.m_lblFaxNumber.Name = "m_lblFaxNumber";
			this.m_lblFaxNumber.Size = new System.Drawing.Size(271, 17);
			this.m_lblFaxNumber.TabIndex = 9;
			this.m_lblFaxNumber.Text = "[1-555-010-0300]";
			// 
			// m_lblWebSiteValue
			// 
			this.m_lblWebSiteValue.BackColor = System.Drawing.Color.Transparent;
			this.m_lblWebSiteValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblWebSiteValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblWebSiteValue.Location = new System.Drawing.Point(238, 96);
			this.m_lblWebSiteValue.Name = "m_lblWebSiteValue";
			this.m_lblWebSiteValue.Size = new System.Drawing.Size(271, 17);
			this.m_lblWebSiteValue.TabIndex = 7;
			this.m_lblWebSiteValue.TabStop = true;
			this.m_lblWebSiteValue.Text = "[http://www.vendor.example/support]";
			// 
			// m_lblEmailValue
			// 
			this.m_lblEmailValue.BackColor = System.Drawing.Color.Transparent;
			this.m_lblEmailValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblEmailValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblEmailValue.Location = new System.Drawing.Point(238, 116);
			this.m_lblEmailValue.Name = "m_lblEmailValue";
			this.m_lblEmailValue.Size = new System.Drawing.Size(271, 17);
			this.m_lblEmailValue.TabIndex = 8;
			this.m_lblEmailValue.TabStop = true;
			this.m_lblEmailValue.Text = "[support@vendor.example]";
			// 
			// m_lblWebSiteCaption
			// 
			this.m_lblWebSiteCaption.AvsRegistrationName = "m_lblWebSiteCaption";
			this.m_lblWebSiteCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lblWebSiteCaption.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblWebSiteCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblWebSiteCaption.Location = new System.Drawing.Point(6, 96);
			this.m_lblWebSiteCaption.Name = "m_lblWebSiteCaption";
			this.m_lblWebSiteCaption.Size = new System.Drawing.Size(174, 17);
			this.m_lblWebSiteCaption.TabIndex = 4;
			this.m_lblWebSiteCaption.Text = "[Website:]";
			// 
			// m_btnModuleDetails
			// 
			this.m_btnModuleDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnModuleDetails.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnModuleDetails.AnimationFrameDuration = 100;
			this.m_btnModuleDetails.AnimationOnClick = false;
			this.m_btnModuleDetails.AvsRegistrationName = "m_btnModuleDetails";
			this.m_btnModuleDetails.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnModuleDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnModuleDetails.Location = new System.Drawing.Point(8, 374);
			this.m_btnModuleDetails.Name = "m_btnModuleDetails";
			this.m_btnModuleDetails.NumberOfAnimationFrames = 10;
			this.m_btnModuleDetails.RepeatKeyboardClick = false;
			this.m_btnModuleDetails.RepeatMouseClick = false;
			this.m_btnModuleDetails.Size = new System.Drawing.Size(158, 32);
			this.m_btnModuleDetails.TabIndex = 33;
			this.m_btnModuleDetails.Text = "[Module Details]";
			this.m_btnModuleDetails.UseVisualStyleBackColor = true;
			// 
			// m_btnSoftwareOptions
			// 
			this.m_btnSoftwareOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnSoftwareOptions.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnSoftwareOptions.AnimationFrameDuration = 100;
			this.m_btnSoftwareOptions.AnimationOnClick = false;
			this.m_btnSoftwareOptions.AvsRegistrationName = "m_btnSoftwareOptions";
			this.m_btnSoftwareOptions.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnSoftwareOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnSoftwareOptions.Location = new System.Drawing.Point(173, 374);
			this.m_btnSoftwareOptions.Name = "m_btnSoftwareOptions";
			this.m_btnSoftwareOptions.NumberOfAnimationFrames = 10;
			this.m_btnSoftwareOptions.RepeatKeyboardClick = false;
			this.m_btnSoftwareOptions.RepeatMouseClick = false;
			this.m_btnSoftwareOptions.Size = new System.Drawing.Size(158, 32);
			this.m_btnSoftwareOptions.TabIndex = 32;
			this.m_btnSoftwareOptions.Text = "[Software Options]";
			this.m_btnSoftwareOptions.UseVisualStyleBackColor = true;
			// 
			// m_lblApplicationName
			// 
			this.m_lblApplicationName.AvsRegistrationName = null;
			this.m_lblApplicationName.BackColor = System.Drawing.Color.Transparent;
			this.m_lblApplicationName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold);
			this.m_lblApplicationName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblApplicationName.Location = new System.Drawing.Point(176, 2);
			this.m_lblApplicationName.Name = "m_lblApplicationName";
			this.m_lblApplicationName.Size = new System.Drawing.Size(422, 65);
			this.m_lblApplicationName.TabIndex = 23;
			this.m_lblApplicationName.Text = "[Application Name]";
			this.m_lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lstProductVersionDetails
			// 
			this.m_lstProductVersionDetails.AvsRegistrationName = "m_lstProductVersionDetails";
			this.m_lstProductVersionDetails.BackColor = System.Drawing.SystemColors.Window;
			this.m_lstProductVersionDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_lstProductVersionDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_lstProductVersionDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstProductVersionDetails.ItemHeight = 16;
			this.m_lstProductVersionDetails.Location = new System.Drawing.Point(5, 110);
			this.m_lstProductVersionDetails.Name = "m_lstProductVersionDetails";
			this.m_lstProductVersionDetails.Size = new System.Drawing.Size(585, 82);
			this.m_lstProductVersionDetails.TabIndex = 28;
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnClose.AnimationFrameDuration = 100;
			this.m_btnClose.AnimationOnClick = false;
			this.m_btnClose.AvsRegistrationName = "m_btnClose";
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnClose.Location = new System.Drawing.Point(509, 374);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.NumberOfAnimationFrames = 10;
			this.m_btnClose.RepeatKeyboardClick = false;
			this.m_btnClose.RepeatMouseClick = false;
			this.m_btnClose.Size = new System.Drawing.Size(81, 32);
			this.m_btnClose.TabIndex = 1;
			this.m_btnClose.Text = "[Close]";
			this.m_btnClose.UseVisualStyleBackColor = true;
			// 
			// m_pbProductLogo
			// 
			this.m_pbProductLogo.ErrorImage = null;
			this.m_pbProductLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_pbProductLogo.Image")));
			this.m_pbProductLogo.InitialImage = null;
			this.m_pbProductLogo.Location = new System.Drawing.Point(5, 0);
			this.m_pbProductLogo.Name = "m_pbProductLogo";
			this.m_pbProductLogo.Size = new System.Drawing.Size(171, 70);
			this.m_pbProductLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.m_pbProductLogo.TabIndex = 29;
			this.m_pbProductLogo.TabStop = false;
			// 
			// m_lblProductVersionDetails
			// 
			this.m_lblProductVersionDetails.AvsRegistrationName = "m_lblProductVersionDetails";
			this.m_lblProductVersionDetails.BackColor = System.Drawing.Color.Transparent;
			this.m_lblProductVersionDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblProductVersionDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblProductVersionDetails.Location = new System.Drawing.Point(5, 92);
			this.m_lblProductVersionDetails.Name = "m_lblProductVersionDetails";
			this.m_lblProductVersionDetails.Size = new System.Drawing.Size(555, 15);
			this.m_lblProductVersionDetails.TabIndex = 25;
			this.m_lblProductVersionDetails.Text = "[Product version details:]";
			this.m_lblProductVersionDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblApplicationVersion
			// 
			this.m_lblApplicationVersion.AvsRegistrationName = "m_lblApplicationVersion";
			this.m_lblApplicationVersion.BackColor = System.Drawing.Color.Transparent;
			this.m_lblApplicationVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblApplicationVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblApplicationVersion.Location = new System.Drawing.Point(5, 72);
			this.m_lblApplicationVersion.Name = "m_lblApplicationVersion";
			this.m_lblApplicationVersion.Size = new System.Drawing.Size(555, 16);
			this.m_lblApplicationVersion.TabIndex = 26;
			this.m_lblApplicationVersion.Text = "[Version:]";
			this.m_lblApplicationVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_btnViewLicense
			// 
			this.m_btnViewLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnViewLicense.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_btnViewLicense.AnimationFrameDuration = 100;
			this.m_btnViewLicense.AnimationOnClick = false;
			this.m_btnViewLicense.AvsRegistrationName = "m_btnViewLicense";
			this.m_btnViewLicense.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_btnViewLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnViewLicense.Location = new System.Drawing.Point(337, 374);
			this.m_btnViewLicense.Name = "m_btnViewLicense";
			this.m_btnViewLicense.NumberOfAnimationFrames = 10;
			this.m_btnViewLicense.RepeatKeyboardClick = false;
			this.m_btnViewLicense.RepeatMouseClick = false;
			this.m_btnViewLicense.Size = new System.Drawing.Size(166, 32);
			this.m_btnViewLicense.TabIndex = 24;
			this.m_btnViewLicense.Text = "[View License Agreement]";
			this.m_btnViewLicense.UseVisualStyleBackColor = true;
			// 
			// m_zoneActivationManager
			// 
			this.m_zoneActivationManager.Enabled = true;
			this.m_zoneActivationManager.ParentForm = this;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.ClientSize = new System.Drawing.Size(598, 413);
			this.Controls.Add(this.m_navigableZone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.m_navigableZone.ResumeLayout(false);
			this.m_gbTechnicalSupport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_pbProductLogo)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Ralsanex.Kernos.Windows.Controls.NavigableZone m_navigableZone;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblApplicationName;
		private Ralsanex.Kernos.Windows.Controls.XListBox m_lstProductVersionDetails;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnClose;
		private System.Windows.Forms.PictureBox m_pbProductLogo;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblProductVersionDetails;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblApplicationVersion;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnViewLicense;
		private Ralsanex.Kernos.Windows.Controls.ZoneActivationManager m_zoneActivationManager;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnModuleDetails;
		private Ralsanex.Kernos.Windows.Controls.XButton m_btnSoftwareOptions;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCopyRightInformation;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblRightsReserved;
		private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbTechnicalSupport;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblPhoneCaption;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCanadaAndUSAPhoneNumberCaption;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCanadaAndUSAPhoneNumberValue;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblInternationalPhoneNumberValue;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblInternationalPhoneNumberCaption;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFaxCaption;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblEmailCaption;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFaxNumber;
		private Ralsanex.Protocol.Application.UI.XLinkLabel m_lblWebSiteValue;
		private Ralsanex.Protocol.Application.UI.XLinkLabel m_lblEmailValue;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblWebSiteCaption;
	}
}
