using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial;
using Ralsanex.FastReporter.ProductManagement;
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
  sealed class AboutForm : Form
  {
    /// <summary>
    /// Single service locator instance used for every service lookup in this form.
    /// </summary>
    readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();

    readonly ToolTip toolTipApplicationVersion = new ToolTip();

    readonly FeatureController featureController;

    /// <summary>
    /// Assigned once in the constructor; it is the text the version tooltip shows.
    /// </summary>
    readonly string strApplicationVersion;

    /// <summary>
    /// Last point where the version tooltip was shown; it starts at (0,0) and is compared with each
    /// new mouse point.
    /// </summary>
    Point toolTipApplicationVersionLoc;
    const int TOOL_TIP_APPLICATION_POSITION_OFFSET = 1;

    ApplicationSetting applicationSetting;

    IContainer components;
    Button OKButton;
    Label lblrightsinfo;
    Label lblCompanyName;
    Label lblCopyright;
    Label lblVersion;
    PictureBox picboxlogo;
    ListBox lstVersions;
    Panel pnlTrial;
    PictureBox pictureBox1;
    Label lblTrialPeriod;
    LinkLabel lnkLoginTestFlow;
    LinkLabel lblRegister;
    GroupBox groupBoxMeasurementTypes;
    GroupBox gbApplication;
    Label lblEmail;
    Label lblWebsite;
    LinkLabel llWebsite;
    LinkLabel llEmail;
    PictureBox pbExchangeLogo;
    GroupBox gbExchangeInfo;
    Label lblOrganizationNameCaption;
    Label lblOrganizationName;
    Label lblRoleCaption;
    Label lblWorkspaceIdCaption;
    Label lblWorkspaceNameCaption;
    Label lblOrganizationIdCaption;
    Label lblOrganizationId;
    Label lblWorkspaceId;
    Label lblWorkspaceName;
    Label lblRole;

    public AboutForm()
    {
      // Must run before InitializeForm, which reads featureController.ContactName and would
      // otherwise dereference null.
      featureController = fastReporterHaServices.GetService<FeatureController>();

      InitializeComponent();
      // Runs after InitializeComponent because it sets properties on controls that
      // InitializeComponent creates.
      InitializeForm();

      this.StartPosition = FormStartPosition.CenterParent;

      strApplicationVersion = fastReporterHaServices.GetService<ApplicationDetails>().ApplicationVersion;

      // Hides the link when logged in to the exchange, or when logged in to TestFlow with a plan
      // that is activated or on trial. The null check on TestFlowUserPlan keeps the flag reads
      // from failing when no plan is loaded.
      if (Settings.Default.DORLEREX_Exchange_IsLoggedIn
        || (Settings.Default.TestFlow_IsLogIn && (TestFlowActivation.TestFlowUserPlan != null && (TestFlowActivation.TestFlowUserPlan.isActivated || TestFlowActivation.TestFlowUserPlan.isTrial))))
      {
        lnkLoginTestFlow.Visible = false;
      }
      else
      {
        lnkLoginTestFlow.Visible = true;

        // Logged in without a usable plan shows the purchase text. Not logged in outside exchange
        // mode shows the login text plus the register link. Not logged in in exchange mode keeps
        // the designer text.
        if (Settings.Default.TestFlow_IsLogIn)
        {
            lnkLoginTestFlow.Text = Resources.TestFlow_PurchaseLicence;
        }
        else if (!Settings.Default.DORLEREX_Exchange_Mode)
        {
          lnkLoginTestFlow.Text = Resources.lnkLoginTestFlowText;
          lblRegister.Visible = true;
        }

      }

      if (Settings.Default.DORLEREX_Exchange_Mode)
      {
          // Centres the link under the trial panel. For example, panel Left 10 and Width 300 with
          // a link Width of 100 gives 10 + 150 - 50 = 110.
          lnkLoginTestFlow.Left = pnlTrial.Left + pnlTrial.Width / 2 - lnkLoginTestFlow.Width / 2;
      }

      InitSupportedMeasurement();
    }

    private void InitSupportedMeasurement()
    {
      groupBoxMeasurementTypes.Controls.Clear();
      applicationSetting = new ApplicationSetting();
      var supportedMeasurementsList = new List<string>();
      // Several keys can share a Name, so names are deduplicated in first-seen order before labels
      // are built.
      foreach (var supportedMeasurement in applicationSetting.SupportedMeasurements.Keys)
      {
        if (!supportedMeasurementsList.Contains(supportedMeasurement.Name))
          supportedMeasurementsList.Add(supportedMeasurement.Name);
      }

      // The first label sits at y 27, below the group box caption, and each one is 20 px lower, so
      // the third is at 67.
      int position = 27;
      foreach (var supportedMeasurement in supportedMeasurementsList)
      {
        Label lbl = new Label();
        lbl.Size = new Size(450, 20);
        lbl.BorderStyle = BorderStyle.None;
        lbl.Location = new Point(14, position);
        lbl.Text = "•   " + supportedMeasurement;
        position += 20;
        groupBoxMeasurementTypes.Controls.Add(lbl);
      }
    }

    void InitializeForm()
    {
      this.Text = Resources.AboutName + " " + Application.ProductName;
      lblCompanyName.Text = featureController.ContactName;

      var path = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
      var versionInfo = new VersionInformation(path, Application.ProductName);
      var versions = versionInfo.Versions();
      // With no version entries the list stays hidden and the single display version is appended
      // to the existing lblVersion text.
      if (versions.Count == 0)
      {
        lstVersions.Visible = false;
        lblVersion.Text = lblVersion.Text + fastReporterHaServices.GetService<ApplicationDetails>().DisplayApplicationVersion;
      }
      else
      {
        lstVersions.Visible = true;
        foreach(ApplicationVersion applicationVersion in versions)
          lstVersions.Items.Add(applicationVersion);
        this.lblCopyright.Location = new Point(this.lblCopyright.Location.X, this.lstVersions.Location.Y + this.lstVersions.Height + 10);
        this.lblCompanyName.Location = new Point(this.lblCompanyName.Location.X, this.lblCopyright.Location.Y + this.lblCopyright.Height);
        this.lblrightsinfo.Location = new Point(this.lblrightsinfo.Location.X, this.lblCompanyName.Location.Y + this.lblCompanyName.Height);
        this.OKButton.Location = new Point(this.OKButton.Location.X, this.OKButton.Location.Y + this.lstVersions.Height);
        this.Height = this.Height + this.lstVersions.Height;
      }

      string trialPeriodText;

      // The designer label is only moved here; the visible status text goes into a label created
      // at the end of this method.
      lblTrialPeriod.Location = new Point(0, 5);
      if (Settings.Default.TestFlow_IsLogIn)
      {
        // A default icon only; several branches below replace it.
        pictureBox1.Image = Settings.Default.DORLEREX_Exchange_Mode ? Resources.TestFlowAboutLogo : Resources.Information;

          string shortAccountName = string.Empty;

          if (!String.IsNullOrEmpty(Settings.Default.TestFlow_LastAccountUsed))
          {
              // When "org_" appears, the whole lowercased name has every occurrence of it removed;
              // otherwise the original casing is kept. For example, "Org_Abc" becomes "abc" and
              // "Abc" stays "Abc".
              shortAccountName = (Settings.Default.TestFlow_LastAccountUsed.ToLower().Contains("org_")) ? Settings.Default.TestFlow_LastAccountUsed.ToLower().Replace("org_", "") : Settings.Default.TestFlow_LastAccountUsed;
          }

          // A null plan is handled first, so the later branches, including the last one, can read
          // plan fields. A plan with both flags set takes the trial branch.
          if (TestFlowActivation.TestFlowUserPlan == null)
        {
              trialPeriodText = Resources.BasicMode;
              pictureBox1.Image = Resources.Information;
          }
        else if (TestFlowActivation.TestFlowUserPlan.isTrial)
        {
          string remainingDays = string.Format(Resources.TestFlow_TrialRemainingDays, TestFlowActivation.TestFlowUserPlan.remainingDays);

              trialPeriodText = Resources.Account + ": " + Settings.Default.TestFlow_SelectedAccountName + " (" + shortAccountName + ")" + Environment.NewLine + 
                Resources.TestFlow_PlanText + ": " + TestFlowActivation.TestFlowUserPlan.planDisplayName + Environment.NewLine + 
                Resources.Subscription + ": " + Resources.ActiveUntil + " " + TestFlowActivation.TestFlowUserPlan.planEndDate + Environment.NewLine + "(" + remainingDays + ")" ;
        }
        else if (TestFlowActivation.TestFlowUserPlan.isActivated)
        {
          string remainingDays = string.Format(Resources.TestFlow_TrialRemainingDays, TestFlowActivation.TestFlowUserPlan.remainingDays);

            trialPeriodText = Resources.Account + ": " + Settings.Default.TestFlow_SelectedAccountName + " (" + shortAccountName + ")" + Environment.NewLine +
              Resources.TestFlow_PlanText + ": " + TestFlowActivation.TestFlowUserPlan.planDisplayName + Environment.NewLine +
              Resources.Subscription + ": " + Resources.ActiveUntil + " " + TestFlowActivation.TestFlowUserPlan.planEndDate + Environment.NewLine + "(" + remainingDays + ")";
        }
        else if (Ralsanex.FastReporter.HostApplication.FastReporterServices.FastReporterHaServices.CreateInstance().GetService<KeyActivationService>().IsActivationKeyPresent 
                    || fastReporterHaServices.GetService<FeatureController>().Mode == 1)
        {
            // Reached when logged in with a plan that is neither trial nor activated but a key is
            // present or Mode is 1. The text depends on whether the OS is detected as Chinese.
            trialPeriodText = (ChineseOperatingSystemLoginService.IsChineseOperatingSystem()) ? Resources.ActivatedFullMode : Resources.USBActivated;
            pictureBox1.Image = Resources.Information;
        }
        else 

          trialPeriodText = Resources.Account + ": " + Settings.Default.TestFlow_SelectedAccountName + " (" + shortAccountName + ")" + Environment.NewLine +
              Resources.TestFlow_PlanText + ": " + TestFlowActivation.TestFlowUserPlan.planDisplayName;
      }
      else if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
      {
        // Exchange login shows the organization and workspace group, filled from CurrentUser. The
        // trial panel is hidden and gets an empty text.
        pbExchangeLogo.Visible = true;
        gbExchangeInfo.Visible = true;
        lblOrganizationName.Text = DorlerexExchangeLoginManager.CurrentUser.WorkSpace.Organization.DisplayName;
        lblOrganizationId.Text = DorlerexExchangeLoginManager.CurrentUser.WorkSpace.Organization.OrganizationId;
        lblWorkspaceName.Text = DorlerexExchangeLoginManager.CurrentUser.WorkSpace.DisplayName;
        lblWorkspaceId.Text = DorlerexExchangeLoginManager.CurrentUser.WorkSpace.WorkspaceId;
        string displayRoleName;

        // Roles other than ContractorAdmin and Admin, including any added later, all display as
        // Member.
        switch (DorlerexExchangeLoginManager.CurrentUser.Role)
        {
            case (DorlerexExchangeRole.ContractorAdmin):
                displayRoleName = Resources.ContractorAdmin;
                break;
            case (DorlerexExchangeRole.Admin):
                displayRoleName = Resources.Admin;
                break;
            default:
                displayRoleName = Resources.Member;
                break;
        }

        lblRole.Text = displayRoleName;
        trialPeriodText = String.Empty;
        pnlTrial.Visible = false;

      }
      else if (fastReporterHaServices.GetService<FeatureController>().Mode == 1)
      {
        // Mode 1 without either login counts as activated; anything else falls to basic mode.
        trialPeriodText = (ChineseOperatingSystemLoginService.IsChineseOperatingSystem()) ? Resources.ActivatedFullMode : Resources.USBActivated;
        pictureBox1.Image = Resources.Information;
      }
      else
      {
        trialPeriodText = Resources.BasicMode;
        pictureBox1.Image = Resources.Information;
      }

      // The label auto-sizes up to the panel width minus 40 and starts at x 40, leaving a 40 px
      // strip on the left for the icon. Longer text is cut with an ellipsis, and the tooltip shows
      // it in full.
      Label trialLabel = new Label();
      trialLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
      trialLabel.AutoSize = true;
      trialLabel.MaximumSize = new Size(pnlTrial.Width - 40, pnlTrial.Height);
      trialLabel.AutoEllipsis = true;
      trialLabel.Text = trialPeriodText;
      pnlTrial.Controls.Add(trialLabel);
      // Centres the label vertically. A panel 60 high and a label 26 high gives top 17.
      int top = (pnlTrial.Height - trialLabel.Height) / 2;
      trialLabel.Location = new Point(40, top);
      // The tooltip is registered in components, created here if null, so the Dispose override
      // releases it with the form.
      var tooltip = new ToolTip(components ?? (components = new Container()));
      tooltip.SetToolTip(trialLabel, trialPeriodText);
      // Centres the icon on the label's middle and within the 40 px strip; a 16 px wide icon gets
      // Left (40 - 16) / 2 = 12.
      pictureBox1.Top = trialLabel.Top + trialLabel.Height / 2 - pictureBox1.Height / 2;
      pictureBox1.Left = (trialLabel.Left - pictureBox1.Width) / 2;
    }

    private void AboutForm_Load(object sender, EventArgs e)
    {
      // Runs on Load, after the constructor, so featureController is already set.
      this.lblCopyright.Text = string.Format(Resources.CopyrightLableText, "2007 - 2025", featureController.ContactName);
    }

    void lblVersion_MouseMove(object sender, MouseEventArgs e)
    {
      // Offsets the tooltip 12 px from the cursor so the pointer does not cover it.
      Point mouseLocation = new Point (e.X + 12, e.Y + 12);
			ShowApplicationVersionToolTip(mouseLocation);
	}

    void lblVersion_MouseLeave(object sender, EventArgs e)
    {
      HideApplicationVersionToolTip();
    }

		void ShowApplicationVersionToolTip(Point position)
		{
			// With an offset of 1 and integer coordinates, the tooltip is shown again whenever X
			// or Y differs from the last shown point. For example, last (20,20) and new (21,20)
			// re-shows, while (20,20) does not.
			if ((toolTipApplicationVersionLoc.X - TOOL_TIP_APPLICATION_POSITION_OFFSET >= position.X)
				|| (toolTipApplicationVersionLoc.X + TOOL_TIP_APPLICATION_POSITION_OFFSET <= position.X)
				|| (toolTipApplicationVersionLoc.Y - TOOL_TIP_APPLICATION_POSITION_OFFSET >= position.Y)
				|| (toolTipApplicationVersionLoc.Y + TOOL_TIP_APPLICATION_POSITION_OFFSET <= position.Y))
			{
				toolTipApplicationVersion.Show(strApplicationVersion, lblVersion, position);
				toolTipApplicationVersionLoc = position;
			}
		}

		void HideApplicationVersionToolTip()
		{
			toolTipApplicationVersion.Hide(lblVersion);
		}

        private void lnkRegisterTestFlow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same condition as the constructor's purchase-text case: logged in with a null plan,
            // or a plan that is neither activated nor trial. A failure to start the URL is
            // swallowed and the dialog closes anyway.
            if(Settings.Default.TestFlow_IsLogIn && (TestFlowActivation.TestFlowUserPlan == null || (!TestFlowActivation.TestFlowUserPlan.isActivated && !TestFlowActivation.TestFlowUserPlan.isTrial)))
            {
                //Send user to the purchase website, then quit the about window
                try
                {
                    Process.Start(Settings.Default.TestFlow_PurchaseLicenseURL);
                }
                catch (Exception)
                {
                    //Do nothing
                }

                this.Close();
                this.Dispose();
            }
            else
            {
                // The dialog is closed first; the MainForm from the service locator then opens the
                // welcome screen in exchange mode or the login flow otherwise.
                this.Close();
                this.Dispose();

                if (Settings.Default.DORLEREX_Exchange_Mode)
                {
                    fastReporterHaServices.GetService<MainForm>().DisplayWelcomeScreen();
                }
                else
                {
                    fastReporterHaServices.GetService<MainForm>().TestFlowLogIn();
                }
            }
        }

        private void lblRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Errors from starting the register URL are ignored, so the dialog still closes.
                Process.Start(Settings.Default.TestFlow_RegisterURL);
            }
            catch (Exception)
            {
                //Do nothing
            }

            this.Dispose();
            this.Close();
        }

        private void LlWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's visible text is used as the process target.
            Process.Start(llWebsite.Text);
        }

        private void LlEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Prefixing mailto: makes the shell open the default mail client for the shown
            // address.
            Process.Start("mailto:" + llEmail.Text);
        }

    protected override void Dispose(bool disposing)
    {
      // components holds only what was registered in it, such as the status tooltip, and it may
      // still be null.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: ApplyResources loads localized text, sizes and positions from the form's
    /// resources. Layout stays suspended until every control is added, then it is resumed in one
    /// pass.
    /// </summary>
    void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
      this.OKButton = new Button();
      this.lblrightsinfo = new Label();
      this.lblCompanyName = new Label();
      this.lblCopyright = new Label();
      this.lblVersion = new Label();
      this.picboxlogo = new PictureBox();
      this.lstVersions = new ListBox();
      this.pnlTrial = new Panel();
      this.pictureBox1 = new PictureBox();
      this.lblTrialPeriod = new Label();
      this.lblRegister = new LinkLabel();
      this.lnkLoginTestFlow = new LinkLabel();
      this.groupBoxMeasurementTypes = new GroupBox();
      this.gbApplication = new GroupBox();
      this.llEmail = new LinkLabel();
      this.llWebsite = new LinkLabel();
      this.lblEmail = new Label();
      this.lblWebsite = new Label();
      this.pbExchangeLogo = new PictureBox();
      this.gbExchangeInfo = new GroupBox();
      this.lblRole = new Label();
      this.lblWorkspaceId = new Label();
      this.lblWorkspaceName = new Label();
      this.lblOrganizationId = new Label();
      this.lblOrganizationName = new Label();
      this.lblRoleCaption = new Label();
      this.lblWorkspaceIdCaption = new Label();
      this.lblWorkspaceNameCaption = new Label();
      this.lblOrganizationIdCaption = new Label();
      this.lblOrganizationNameCaption = new Label();
      ((ISupportInitialize)(this.picboxlogo)).BeginInit();
      this.pnlTrial.SuspendLayout();
      ((ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.gbApplication.SuspendLayout();
      ((ISupportInitialize)(this.pbExchangeLogo)).BeginInit();
      this.gbExchangeInfo.SuspendLayout();
      this.SuspendLayout();
      // 
      // OKButton
      // 
      this.OKButton.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(this.OKButton, "OKButton");
      this.OKButton.Name = "OKButton";
      this.OKButton.UseVisualStyleBackColor = true;
      // 
      // lblrightsinfo
      // 
      resources.ApplyResources(this.lblrightsinfo, "lblrightsinfo");
      this.lblrightsinfo.Name = "lblrightsinfo";
      // 
      // lblCompanyName
      // 
      resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
      this.lblCompanyName.Name = "lblCompanyName";
      // 
      // lblCopyright
      // 
      resources.ApplyResources(this.lblCopyright, "lblCopyright");
      this.lblCopyright.Name = "lblCopyright";
      // 
      // lblVersion
      // 
      resources.ApplyResources(this.lblVersion, "lblVersion");
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.MouseLeave += new EventHandler(this.lblVersion_MouseLeave);
      this.lblVersion.MouseMove += new MouseEventHandler(this.lblVersion_MouseMove);
      // 
      // picboxlogo
      // 
      resources.ApplyResources(this.picboxlogo, "picboxlogo");
      this.picboxlogo.Image = Resources.FastReporterAboutForm;
      this.picboxlogo.Name = "picboxlogo";
      this.picboxlogo.TabStop = false;
      // 
      // lstVersions
      // 
      this.lstVersions.BackColor = Color.White;
      this.lstVersions.FormattingEnabled = true;
      resources.ApplyResources(this.lstVersions, "lstVersions");
      this.lstVersions.Name = "lstVersions";
      this.lstVersions.SelectionMode = SelectionMode.None;
      // 
      // pnlTrial
      // 
      this.pnlTrial.BackColor = Color.LightYellow;
      this.pnlTrial.BorderStyle = BorderStyle.FixedSingle;
      this.pnlTrial.Controls.Add(this.pictureBox1);
      this.pnlTrial.Controls.Add(this.lblTrialPeriod);
      resources.ApplyResources(this.pnlTrial, "pnlTrial");
      this.pnlTrial.Name = "pnlTrial";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = Resources.Information;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // lblTrialPeriod
      // 
      resources.ApplyResources(this.lblTrialPeriod, "lblTrialPeriod");
      this.lblTrialPeriod.Name = "lblTrialPeriod";
      // 
      // lblRegister
      // 
      resources.ApplyResources(this.lblRegister, "lblRegister");
      this.lblRegister.Name = "lblRegister";
      this.lblRegister.TabStop = true;
      this.lblRegister.Tag = "google.com";
      this.lblRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblRegister_LinkClicked);
      // 
      // lnkLoginTestFlow
      // 
      resources.ApplyResources(this.lnkLoginTestFlow, "lnkLoginTestFlow");
      this.lnkLoginTestFlow.Name = "lnkLoginTestFlow";
      this.lnkLoginTestFlow.TabStop = true;
      this.lnkLoginTestFlow.Tag = "google.com";
      this.lnkLoginTestFlow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkRegisterTestFlow_LinkClicked);
      // 
      // groupBoxMeasurementTypes
      // 
      resources.ApplyResources(this.groupBoxMeasurementTypes, "groupBoxMeasurementTypes");
      this.groupBoxMeasurementTypes.Name = "groupBoxMeasurementTypes";
      this.groupBoxMeasurementTypes.TabStop = false;
      // 
      // gbApplication
      // 
      this.gbApplication.Controls.Add(this.llEmail);
      this.gbApplication.Controls.Add(this.llWebsite);
      this.gbApplication.Controls.Add(this.lblEmail);
      this.gbApplication.Controls.Add(this.lblWebsite);
      this.gbApplication.Controls.Add(this.lblVersion);
      this.gbApplication.Controls.Add(this.lblCopyright);
      this.gbApplication.Controls.Add(this.lblrightsinfo);
      this.gbApplication.Controls.Add(this.lstVersions);
      resources.ApplyResources(this.gbApplication, "gbApplication");
      this.gbApplication.Name = "gbApplication";
      this.gbApplication.TabStop = false;
      // 
      // llEmail
      // 
      resources.ApplyResources(this.llEmail, "llEmail");
      this.llEmail.Name = "llEmail";
      this.llEmail.TabStop = true;
      this.llEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LlEmail_LinkClicked);
      // 
      // llWebsite
      // 
      resources.ApplyResources(this.llWebsite, "llWebsite");
      this.llWebsite.Name = "llWebsite";
      this.llWebsite.TabStop = true;
      this.llWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LlWebsite_LinkClicked);
      // 
      // lblEmail
      // 
      resources.ApplyResources(this.lblEmail, "lblEmail");
      this.lblEmail.Name = "lblEmail";
      // 
      // lblWebsite
      // 
      resources.ApplyResources(this.lblWebsite, "lblWebsite");
      this.lblWebsite.Name = "lblWebsite";
      // 
      // pbExchangeLogo
      // 
      resources.ApplyResources(this.pbExchangeLogo, "pbExchangeLogo");
      this.pbExchangeLogo.Image = Resources.ExchangeAboutForm;
      this.pbExchangeLogo.Name = "pbExchangeLogo";
      this.pbExchangeLogo.TabStop = false;
      // 
      // gbExchangeInfo
      // 
      this.gbExchangeInfo.Controls.Add(this.lblRole);
      this.gbExchangeInfo.Controls.Add(this.lblWorkspaceId);
      this.gbExchangeInfo.Controls.Add(this.lblWorkspaceName);
      this.gbExchangeInfo.Controls.Add(this.lblOrganizationId);
      this.gbExchangeInfo.Controls.Add(this.lblOrganizationName);
      this.gbExchangeInfo.Controls.Add(this.lblRoleCaption);
      this.gbExchangeInfo.Controls.Add(this.lblWorkspaceIdCaption);
      this.gbExchangeInfo.Controls.Add(this.lblWorkspaceNameCaption);
      this.gbExchangeInfo.Controls.Add(this.lblOrganizationIdCaption);
      this.gbExchangeInfo.Controls.Add(this.lblOrganizationNameCaption);
      resources.ApplyResources(this.gbExchangeInfo, "gbExchangeInfo");
      this.gbExchangeInfo.Name = "gbExchangeInfo";
      this.gbExchangeInfo.TabStop = false;
      // 
      // lblRole
      // 
      this.lblRole.AutoEllipsis = true;
      resources.ApplyResources(this.lblRole, "lblRole");
      this.lblRole.Name = "lblRole";
      // 
      // lblWorkspaceId
      // 
      this.lblWorkspaceId.AutoEllipsis = true;
      resources.ApplyResources(this.lblWorkspaceId, "lblWorkspaceId");
      this.lblWorkspaceId.Name = "lblWorkspaceId";
      // 
      // lblWorkspaceName
      // 
      this.lblWorkspaceName.AutoEllipsis = true;
      resources.ApplyResources(this.lblWorkspaceName, "lblWorkspaceName");
      this.lblWorkspaceName.Name = "lblWorkspaceName";
      // 
      // lblOrganizationId
      // 
      this.lblOrganizationId.AutoEllipsis = true;
      resources.ApplyResources(this.lblOrganizationId, "lblOrganizationId");
      this.lblOrganizationId.Name = "lblOrganizationId";
      // 
      // lblOrganizationName
      // 
      this.lblOrganizationName.AutoEllipsis = true;
      resources.ApplyResources(this.lblOrganizationName, "lblOrganizationName");
      this.lblOrganizationName.Name = "lblOrganizationName";
      // 
      // lblRoleCaption
      // 
      resources.ApplyResources(this.lblRoleCaption, "lblRoleCaption");
      this.lblRoleCaption.ForeColor = SystemColors.ControlText;
      this.lblRoleCaption.Name = "lblRoleCaption";
      // 
      // lblWorkspaceIdCaption
      // 
      resources.ApplyResources(this.lblWorkspaceIdCaption, "lblWorkspaceIdCaption");
      this.lblWorkspaceIdCaption.ForeColor = SystemColors.ControlText;
      this.lblWorkspaceIdCaption.Name = "lblWorkspaceIdCaption";
      // 
      // lblWorkspaceNameCaption
      // 
      resources.ApplyResources(this.lblWorkspaceNameCaption, "lblWorkspaceNameCaption");
      this.lblWorkspaceNameCaption.ForeColor = SystemColors.ControlText;
      this.lblWorkspaceNameCaption.Name = "lblWorkspaceNameCaption";
      // 
      // lblOrganizationIdCaption
      // 
      resources.ApplyResources(this.lblOrganizationIdCaption, "lblOrganizationIdCaption");
      this.lblOrganizationIdCaption.ForeColor = SystemColors.ControlText;
      this.lblOrganizationIdCaption.Name = "lblOrganizationIdCaption";
      // 
      // lblOrganizationNameCaption
      // 
      resources.ApplyResources(this.lblOrganizationNameCaption, "lblOrganizationNameCaption");
      this.lblOrganizationNameCaption.ForeColor = SystemColors.ControlText;
      this.lblOrganizationNameCaption.Name = "lblOrganizationNameCaption";
      // 
      // AboutForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.BackColor = Color.White;
      this.Controls.Add(this.groupBoxMeasurementTypes);
      this.Controls.Add(this.pbExchangeLogo);
      this.Controls.Add(this.lblRegister);
      this.Controls.Add(this.lnkLoginTestFlow);
      this.Controls.Add(this.pnlTrial);
      this.Controls.Add(this.picboxlogo);
      this.Controls.Add(this.OKButton);
      this.Controls.Add(this.gbApplication);
      this.Controls.Add(this.gbExchangeInfo);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutForm";
      this.ShowInTaskbar = false;
      this.Load += new EventHandler(this.AboutForm_Load);
      ((ISupportInitialize)(this.picboxlogo)).EndInit();
      this.pnlTrial.ResumeLayout(false);
      this.pnlTrial.PerformLayout();
      ((ISupportInitialize)(this.pictureBox1)).EndInit();
      this.gbApplication.ResumeLayout(false);
      this.gbApplication.PerformLayout();
      ((ISupportInitialize)(this.pbExchangeLogo)).EndInit();
      this.gbExchangeInfo.ResumeLayout(false);
      this.gbExchangeInfo.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
