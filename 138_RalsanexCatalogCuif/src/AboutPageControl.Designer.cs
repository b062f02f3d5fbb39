using Ralsanex.Catalog.Cuif;

namespace Ralsanex.Catalog.Cuif
{

	/// <summary>This component displays the about page</summary>
public class AboutPageControl : global::System.Windows.Forms.UserControl, IPresenterFactory
	{
		#region Windows Form Designer generated code

        #region Class constructors

        /// <summary>This is the standard and default class constructor.</summary>
        public AboutPageControl()
		{
      // This call is required by the Windows.Forms designer.
      InitializeComponent();

      using(System.Drawing.Graphics g = this.CreateGraphics())
      {
        if (g.DpiX == 96)
        {
          PictureBoxNonStandardCaution.Image = Ralsanex.Catalog.Cuif.Properties.PlatformDependentResources.TrialWarning;
          PictureBoxTrial.Image = Ralsanex.Catalog.Cuif.Properties.PlatformDependentResources.TrialWarning;
        }
        else
        {
          PictureBoxNonStandardCaution.Image = Ralsanex.Catalog.Cuif.Properties.PlatformDependentResources125.TrialWarning;
          PictureBoxTrial.Image = Ralsanex.Catalog.Cuif.Properties.PlatformDependentResources125.TrialWarning;
        }
      }
    }
    #endregion

    #region Class properties
    /// <summary>This read-only property disable form automatic scaling</summary>
    protected override bool ScaleChildren
    {
      get { return false; }
    }
    #endregion

    #region Class methods
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// <see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Create a new presenter for a specific content control
    /// </summary>
    /// <param name="content">Parent content control of the presenter</param>
    public IPresenter CreatePresenter(object content)
    {
      return new AboutPagePresenter(this);
    }
    #endregion

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.NavigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
      this.PanelControls = new Ralsanex.Kernos.Windows.Controls.XPanel();
      this.ButtonViewLicense = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.ButtonViewOpenSourceLicense = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.PanelNonStandardCaution = new Ralsanex.Kernos.Windows.Controls.XPanel();
      this.TextBoxNonStandardCaution = new Ralsanex.Kernos.Windows.Controls.XTextBox();
      this.PictureBoxNonStandardCaution = new Ralsanex.Kernos.Windows.Controls.XPictureBox();
      this.LabelAppName = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.ListBoxVersionDetails = new Ralsanex.Kernos.Windows.Controls.XListBox();
      this.ButtonOk = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.PictureBoxProductLogo = new Ralsanex.Kernos.Windows.Controls.XPictureBox();
      this.PanelMoveable = new global::System.Windows.Forms.Panel();
      this.PanelTrialMode = new Ralsanex.Kernos.Windows.Controls.XPanel();
      this.ButtonStartTrial = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.LabelTrialStatus = new global::System.Windows.Forms.Label();
      this.PictureBoxTrial = new Ralsanex.Kernos.Windows.Controls.XPictureBox();
      this.LabelCopyright = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelRightsReserved = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.GroupBoxTechnicalSupport = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
      this.LinkLabelEmail = new global::System.Windows.Forms.LinkLabel();
      this.LinkLabelWebSite = new global::System.Windows.Forms.LinkLabel();
      this.LabelPhoneCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelPhone1Caption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelPhone1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelPhone2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelPhone2Caption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelFaxCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelEmailCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelFax = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelWebSiteCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelVersionDetailsCaption = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.LabelAppVersion = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.NavigableZone.SuspendLayout();
      this.PanelControls.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonViewLicense)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonViewOpenSourceLicense)).BeginInit();
      this.PanelNonStandardCaution.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxNonStandardCaution)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelAppName)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonOk)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxProductLogo)).BeginInit();
      this.PanelMoveable.SuspendLayout();
      this.PanelTrialMode.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonStartTrial)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxTrial)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelCopyright)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelRightsReserved)).BeginInit();
      this.GroupBoxTechnicalSupport.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhoneCaption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone1Caption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone1)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone2)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone2Caption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelFaxCaption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelEmailCaption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelFax)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelWebSiteCaption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelVersionDetailsCaption)).BeginInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelAppVersion)).BeginInit();
      this.SuspendLayout();
      //
      // NavigableZone
      //
      this.NavigableZone.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.NavigableZone.Controls.Add(this.PanelControls);
      this.NavigableZone.DisableProcessDialogKey = false;
      this.NavigableZone.Dock = global::System.Windows.Forms.DockStyle.Fill;
      this.NavigableZone.HighlightColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
      this.NavigableZone.Location = new global::System.Drawing.Point(0, 0);
      this.NavigableZone.Name = "NavigableZone";
      this.NavigableZone.Size = new global::System.Drawing.Size(607, 446);
      this.NavigableZone.SupportDownKeyNavigation = false;
      this.NavigableZone.SupportLeftKeyNavigation = false;
      this.NavigableZone.SupportRightKeyNavigation = false;
      this.NavigableZone.SupportUpKeyNavigation = false;
      this.NavigableZone.TabIndex = 0;
      this.NavigableZone.ZoneNavigationEnabled = false;
      //
      // PanelControls
      //
      this.PanelControls.Controls.Add(this.ButtonViewLicense);
      this.PanelControls.Controls.Add(this.ButtonViewOpenSourceLicense);
      this.PanelControls.Controls.Add(this.PanelNonStandardCaution);
      this.PanelControls.Controls.Add(this.LabelAppName);
      this.PanelControls.Controls.Add(this.ListBoxVersionDetails);
      this.PanelControls.Controls.Add(this.ButtonOk);
      this.PanelControls.Controls.Add(this.PictureBoxProductLogo);
      this.PanelControls.Controls.Add(this.PanelMoveable);
      this.PanelControls.Controls.Add(this.LabelVersionDetailsCaption);
      this.PanelControls.Controls.Add(this.LabelAppVersion);
      this.PanelControls.Dock = global::System.Windows.Forms.DockStyle.Fill;
      this.PanelControls.Location = new global::System.Drawing.Point(0, 0);
      this.PanelControls.Name = "PanelControls";
      this.PanelControls.Size = new global::System.Drawing.Size(607, 446);
      this.PanelControls.TabIndex = 25;
      //
      // ButtonViewLicense
      //
      this.ButtonViewLicense.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonViewLicense.AnimationColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.ButtonViewLicense.AnimationFrameDuration = 100;
      this.ButtonViewLicense.AnimationOnClick = false;
      this.ButtonViewLicense.AvsRegistrationName = null;
      this.ButtonViewLicense.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ButtonViewLicense.Location = new global::System.Drawing.Point(346, 407);
      this.ButtonViewLicense.Name = "ButtonViewLicense";
      this.ButtonViewLicense.NumberOfAnimationFrames = 10;
      this.ButtonViewLicense.RepeatKeyboardClick = false;
      this.ButtonViewLicense.RepeatMouseClick = false;
      this.ButtonViewLicense.Size = new global::System.Drawing.Size(166, 32);
      this.ButtonViewLicense.TabIndex = 30;
      this.ButtonViewLicense.Text = "[EULA]";
      this.ButtonViewLicense.UseVisualStyleBackColor = true;
      //
      // ButtonViewOpenSourceLicense
      //
      this.ButtonViewOpenSourceLicense.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonViewOpenSourceLicense.AnimationColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.ButtonViewOpenSourceLicense.AnimationFrameDuration = 100;
      this.ButtonViewOpenSourceLicense.AnimationOnClick = false;
      this.ButtonViewOpenSourceLicense.AvsRegistrationName = null;
      this.ButtonViewOpenSourceLicense.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ButtonViewOpenSourceLicense.Location = new global::System.Drawing.Point(173, 407);
      this.ButtonViewOpenSourceLicense.Name = "ButtonViewOpenSourceLicense";
      this.ButtonViewOpenSourceLicense.NumberOfAnimationFrames = 10;
      this.ButtonViewOpenSourceLicense.RepeatKeyboardClick = false;
      this.ButtonViewOpenSourceLicense.RepeatMouseClick = false;
      this.ButtonViewOpenSourceLicense.Size = new global::System.Drawing.Size(166, 32);
      this.ButtonViewOpenSourceLicense.TabIndex = 29;
      this.ButtonViewOpenSourceLicense.Text = "[OSLA]";
      this.ButtonViewOpenSourceLicense.UseVisualStyleBackColor = true;
      //
      // PanelNonStandardCaution
      //
      this.PanelNonStandardCaution.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
      this.PanelNonStandardCaution.BackColor = global::System.Drawing.SystemColors.Info;
      this.PanelNonStandardCaution.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
      this.PanelNonStandardCaution.Controls.Add(this.TextBoxNonStandardCaution);
      this.PanelNonStandardCaution.Controls.Add(this.PictureBoxNonStandardCaution);
      this.PanelNonStandardCaution.Location = new global::System.Drawing.Point(-1, 155);
      this.PanelNonStandardCaution.Name = "PanelNonStandardCaution";
      this.PanelNonStandardCaution.Size = new global::System.Drawing.Size(601, 62);
      this.PanelNonStandardCaution.TabIndex = 32;
      //
      // TextBoxNonStandardCaution
      //
      this.TextBoxNonStandardCaution.AvsRegistrationName = null;
      this.TextBoxNonStandardCaution.BackColor = global::System.Drawing.SystemColors.Info;
      this.TextBoxNonStandardCaution.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
      this.TextBoxNonStandardCaution.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TextBoxNonStandardCaution.Location = new global::System.Drawing.Point(42, 1);
      this.TextBoxNonStandardCaution.Multiline = true;
      this.TextBoxNonStandardCaution.Name = "TextBoxNonStandardCaution";
      this.TextBoxNonStandardCaution.ReadOnly = true;
      this.TextBoxNonStandardCaution.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
      this.TextBoxNonStandardCaution.Size = new global::System.Drawing.Size(557, 56);
      this.TextBoxNonStandardCaution.TabIndex = 2;
      this.TextBoxNonStandardCaution.Text = "NS or CS caution ...";
      this.TextBoxNonStandardCaution.TextInputManager = null;
      //
      // PictureBoxNonStandardCaution
      //
      this.PictureBoxNonStandardCaution.BackColor = global::System.Drawing.Color.Transparent;
      this.PictureBoxNonStandardCaution.Location = new global::System.Drawing.Point(2, 13);
      this.PictureBoxNonStandardCaution.Margin = new global::System.Windows.Forms.Padding(2);
      this.PictureBoxNonStandardCaution.Name = "PictureBoxNonStandardCaution";
      this.PictureBoxNonStandardCaution.Size = new global::System.Drawing.Size(28, 28);
      this.PictureBoxNonStandardCaution.TabIndex = 0;
      this.PictureBoxNonStandardCaution.TabStop = false;
      //
      // LabelAppName
      //
      this.LabelAppName.AvsRegistrationName = null;
      this.LabelAppName.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelAppName.Font = new global::System.Drawing.Font("Tahoma", 15.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelAppName.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelAppName.Location = new global::System.Drawing.Point(141, 0);
      this.LabelAppName.Name = "LabelAppName";
      this.LabelAppName.Size = new global::System.Drawing.Size(458, 53);
      this.LabelAppName.TabIndex = 23;
      this.LabelAppName.Text = "[Application Name]";
      this.LabelAppName.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      //
      // ListBoxVersionDetails
      //
      this.ListBoxVersionDetails.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                  | global::System.Windows.Forms.AnchorStyles.Right)));
      this.ListBoxVersionDetails.AvsRegistrationName = null;
      this.ListBoxVersionDetails.Font = new global::System.Drawing.Font("Tahoma", 8F);
      this.ListBoxVersionDetails.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ListBoxVersionDetails.FormattingEnabled = true;
      this.ListBoxVersionDetails.ItemHeight = 16;
      this.ListBoxVersionDetails.Location = new global::System.Drawing.Point(6, 98);
      this.ListBoxVersionDetails.Margin = new global::System.Windows.Forms.Padding(4);
      this.ListBoxVersionDetails.Name = "ListBoxVersionDetails";
      this.ListBoxVersionDetails.Size = new global::System.Drawing.Size(594, 52);
      this.ListBoxVersionDetails.TabIndex = 28;
      //
      // ButtonOk
      //
      this.ButtonOk.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonOk.AnimationColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.ButtonOk.AnimationFrameDuration = 100;
      this.ButtonOk.AnimationOnClick = false;
      this.ButtonOk.AvsRegistrationName = null;
      this.ButtonOk.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
      this.ButtonOk.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ButtonOk.Location = new global::System.Drawing.Point(519, 407);
      this.ButtonOk.Name = "ButtonOk";
      this.ButtonOk.NumberOfAnimationFrames = 10;
      this.ButtonOk.RepeatKeyboardClick = false;
      this.ButtonOk.RepeatMouseClick = false;
      this.ButtonOk.Size = new global::System.Drawing.Size(81, 32);
      this.ButtonOk.TabIndex = 1;
      this.ButtonOk.Text = "[OK]";
      this.ButtonOk.UseVisualStyleBackColor = true;
      //
      // PictureBoxProductLogo
      //
      this.PictureBoxProductLogo.BackColor = global::System.Drawing.Color.Transparent;
      this.PictureBoxProductLogo.Location = new global::System.Drawing.Point(6, 4);
      this.PictureBoxProductLogo.Name = "PictureBoxProductLogo";
      this.PictureBoxProductLogo.Size = new global::System.Drawing.Size(135, 53);
      this.PictureBoxProductLogo.TabIndex = 29;
      this.PictureBoxProductLogo.TabStop = false;
      //
      // PanelMoveable
      //
      this.PanelMoveable.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                  | global::System.Windows.Forms.AnchorStyles.Right)));
      this.PanelMoveable.Controls.Add(this.PanelTrialMode);
      this.PanelMoveable.Controls.Add(this.LabelCopyright);
      this.PanelMoveable.Controls.Add(this.LabelRightsReserved);
      this.PanelMoveable.Controls.Add(this.GroupBoxTechnicalSupport);
      this.PanelMoveable.Location = new global::System.Drawing.Point(0, 216);
      this.PanelMoveable.Name = "PanelMoveable";
      this.PanelMoveable.Size = new global::System.Drawing.Size(606, 180);
      this.PanelMoveable.TabIndex = 10;
      //
      // PanelTrialMode
      //
      this.PanelTrialMode.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
      this.PanelTrialMode.BackColor = global::System.Drawing.SystemColors.Info;
      this.PanelTrialMode.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
      this.PanelTrialMode.Controls.Add(this.ButtonStartTrial);
      this.PanelTrialMode.Controls.Add(this.LabelTrialStatus);
      this.PanelTrialMode.Controls.Add(this.PictureBoxTrial);
      this.PanelTrialMode.Location = new global::System.Drawing.Point(273, 7);
      this.PanelTrialMode.Name = "PanelTrialMode";
      this.PanelTrialMode.Size = new global::System.Drawing.Size(329, 63);
      this.PanelTrialMode.TabIndex = 11;
      //
      // ButtonStartTrial
      //
      this.ButtonStartTrial.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
      this.ButtonStartTrial.AnimationColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.ButtonStartTrial.AnimationFrameDuration = 100;
      this.ButtonStartTrial.AnimationOnClick = false;
      this.ButtonStartTrial.AvsRegistrationName = null;
      this.ButtonStartTrial.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ButtonStartTrial.Location = new global::System.Drawing.Point(246, 15);
      this.ButtonStartTrial.Name = "ButtonStartTrial";
      this.ButtonStartTrial.NumberOfAnimationFrames = 10;
      this.ButtonStartTrial.RepeatKeyboardClick = false;
      this.ButtonStartTrial.RepeatMouseClick = false;
      this.ButtonStartTrial.Size = new global::System.Drawing.Size(77, 32);
      this.ButtonStartTrial.TabIndex = 12;
      this.ButtonStartTrial.Text = "Start Trial";
      this.ButtonStartTrial.UseVisualStyleBackColor = true;
      //
      // LabelTrialStatus
      //
      this.LabelTrialStatus.Font = new global::System.Drawing.Font("Tahoma", 9F);
      this.LabelTrialStatus.Location = new global::System.Drawing.Point(37, 3);
      this.LabelTrialStatus.Name = "LabelTrialStatus";
      this.LabelTrialStatus.Size = new global::System.Drawing.Size(195, 55);
      this.LabelTrialStatus.TabIndex = 1;
      this.LabelTrialStatus.Text = "Trial: ...";
      this.LabelTrialStatus.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      //
      // PictureBoxTrial
      //
      this.PictureBoxTrial.BackColor = global::System.Drawing.Color.Transparent;
      this.PictureBoxTrial.Location = new global::System.Drawing.Point(2, 11);
      this.PictureBoxTrial.Margin = new global::System.Windows.Forms.Padding(2);
      this.PictureBoxTrial.Name = "PictureBoxTrial";
      this.PictureBoxTrial.Size = new global::System.Drawing.Size(28, 28);
      this.PictureBoxTrial.TabIndex = 0;
      this.PictureBoxTrial.TabStop = false;
      //
      // LabelCopyright
      //
      this.LabelCopyright.AvsRegistrationName = null;
      this.LabelCopyright.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelCopyright.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelCopyright.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelCopyright.Location = new global::System.Drawing.Point(8, 10);
      this.LabelCopyright.Name = "LabelCopyright";
      this.LabelCopyright.Size = new global::System.Drawing.Size(255, 20);
      this.LabelCopyright.TabIndex = 3;
      this.LabelCopyright.Text = "[Copyright]";
      //
      // LabelRightsReserved
      //
      this.LabelRightsReserved.AvsRegistrationName = null;
      this.LabelRightsReserved.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelRightsReserved.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelRightsReserved.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelRightsReserved.Location = new global::System.Drawing.Point(8, 33);
      this.LabelRightsReserved.Name = "LabelRightsReserved";
      this.LabelRightsReserved.Size = new global::System.Drawing.Size(255, 20);
      this.LabelRightsReserved.TabIndex = 21;
      this.LabelRightsReserved.Text = "[All right reserved]";
      //
      // GroupBoxTechnicalSupport
      //
      this.GroupBoxTechnicalSupport.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                  | global::System.Windows.Forms.AnchorStyles.Right)));
      this.GroupBoxTechnicalSupport.AvsRegistrationName = null;
      this.GroupBoxTechnicalSupport.Controls.Add(this.LinkLabelEmail);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LinkLabelWebSite);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelPhoneCaption);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelPhone1Caption);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelPhone1);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelPhone2);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelPhone2Caption);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelFaxCaption);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelEmailCaption);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelFax);
      this.GroupBoxTechnicalSupport.Controls.Add(this.LabelWebSiteCaption);
      this.GroupBoxTechnicalSupport.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.GroupBoxTechnicalSupport.Location = new global::System.Drawing.Point(8, 68);
      this.GroupBoxTechnicalSupport.Name = "GroupBoxTechnicalSupport";
      this.GroupBoxTechnicalSupport.Size = new global::System.Drawing.Size(592, 101);
      this.GroupBoxTechnicalSupport.TabIndex = 13;
      this.GroupBoxTechnicalSupport.TabStop = false;
      this.GroupBoxTechnicalSupport.Text = "[Technical Support]";
      //
      // LinkLabelEmail
      //
      this.LinkLabelEmail.ActiveLinkColor = global::System.Drawing.Color.Blue;
      this.LinkLabelEmail.AutoEllipsis = true;
      this.LinkLabelEmail.CausesValidation = false;
      this.LinkLabelEmail.Cursor = global::System.Windows.Forms.Cursors.Hand;
      this.LinkLabelEmail.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LinkLabelEmail.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.LinkLabelEmail.Location = new global::System.Drawing.Point(416, 36);
      this.LinkLabelEmail.Name = "LinkLabelEmail";
      this.LinkLabelEmail.Size = new global::System.Drawing.Size(171, 19);
      this.LinkLabelEmail.TabIndex = 21;
      this.LinkLabelEmail.TabStop = true;
      this.LinkLabelEmail.Text = "[email]";
      this.LinkLabelEmail.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      this.LinkLabelEmail.VisitedLinkColor = global::System.Drawing.Color.Blue;
      //
      // LinkLabelWebSite
      //
      this.LinkLabelWebSite.ActiveLinkColor = global::System.Drawing.Color.Blue;
      this.LinkLabelWebSite.AutoEllipsis = true;
      this.LinkLabelWebSite.CausesValidation = false;
      this.LinkLabelWebSite.Cursor = global::System.Windows.Forms.Cursors.Hand;
      this.LinkLabelWebSite.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LinkLabelWebSite.LinkBehavior = global::System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.LinkLabelWebSite.Location = new global::System.Drawing.Point(416, 16);
      this.LinkLabelWebSite.Name = "LinkLabelWebSite";
      this.LinkLabelWebSite.Size = new global::System.Drawing.Size(171, 19);
      this.LinkLabelWebSite.TabIndex = 20;
      this.LinkLabelWebSite.TabStop = true;
      this.LinkLabelWebSite.Text = "[www]";
      this.LinkLabelWebSite.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
      this.LinkLabelWebSite.VisitedLinkColor = global::System.Drawing.Color.Blue;
      //
      // LabelPhoneCaption
      //
      this.LabelPhoneCaption.AvsRegistrationName = null;
      this.LabelPhoneCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelPhoneCaption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelPhoneCaption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelPhoneCaption.Location = new global::System.Drawing.Point(6, 18);
      this.LabelPhoneCaption.Name = "LabelPhoneCaption";
      this.LabelPhoneCaption.Size = new global::System.Drawing.Size(174, 20);
      this.LabelPhoneCaption.TabIndex = 6;
      this.LabelPhoneCaption.Text = "[Phone:]";
      //
      // LabelPhone1Caption
      //
      this.LabelPhone1Caption.AvsRegistrationName = null;
      this.LabelPhone1Caption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelPhone1Caption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelPhone1Caption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelPhone1Caption.Location = new global::System.Drawing.Point(32, 38);
      this.LabelPhone1Caption.Name = "LabelPhone1Caption";
      this.LabelPhone1Caption.Size = new global::System.Drawing.Size(174, 20);
      this.LabelPhone1Caption.TabIndex = 13;
      this.LabelPhone1Caption.Text = "[Canada and United States:]";
      //
      // LabelPhone1
      //
      this.LabelPhone1.AvsRegistrationName = null;
      this.LabelPhone1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelPhone1.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelPhone1.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelPhone1.Location = new global::System.Drawing.Point(208, 38);
      this.LabelPhone1.Name = "LabelPhone1";
      this.LabelPhone1.Size = new global::System.Drawing.Size(111, 20);
      this.LabelPhone1.TabIndex = 11;
      this.LabelPhone1.Text = "[1-800-555-0100]";
      //
      // LabelPhone2
      //
      this.LabelPhone2.AvsRegistrationName = null;
      this.LabelPhone2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelPhone2.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelPhone2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelPhone2.Location = new global::System.Drawing.Point(208, 59);
      this.LabelPhone2.Name = "LabelPhone2";
      this.LabelPhone2.Size = new global::System.Drawing.Size(111, 20);
      this.LabelPhone2.TabIndex = 10;
      this.LabelPhone2.Text = "[1-555-555-0101]";
      //
      // LabelPhone2Caption
      //
      this.LabelPhone2Caption.AvsRegistrationName = null;
      this.LabelPhone2Caption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelPhone2Caption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelPhone2Caption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelPhone2Caption.Location = new global::System.Drawing.Point(32, 59);
      this.LabelPhone2Caption.Name = "LabelPhone2Caption";
      this.LabelPhone2Caption.Size = new global::System.Drawing.Size(174, 20);
      this.LabelPhone2Caption.TabIndex = 12;
      this.LabelPhone2Caption.Text = "[International:]";
      //
      // LabelFaxCaption
      //
      this.LabelFaxCaption.AvsRegistrationName = null;
      this.LabelFaxCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelFaxCaption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelFaxCaption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelFaxCaption.Location = new global::System.Drawing.Point(6, 80);
      this.LabelFaxCaption.Name = "LabelFaxCaption";
      this.LabelFaxCaption.Size = new global::System.Drawing.Size(174, 20);
      this.LabelFaxCaption.TabIndex = 5;
      this.LabelFaxCaption.Text = "[Fax:]";
      //
      // LabelEmailCaption
      //
      this.LabelEmailCaption.AvsRegistrationName = null;
      this.LabelEmailCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelEmailCaption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelEmailCaption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelEmailCaption.Location = new global::System.Drawing.Point(318, 38);
      this.LabelEmailCaption.Name = "LabelEmailCaption";
      this.LabelEmailCaption.Size = new global::System.Drawing.Size(105, 20);
      this.LabelEmailCaption.TabIndex = 16;
      this.LabelEmailCaption.Text = "[E-Mail:]";
      //
      // LabelFax
      //
      this.LabelFax.AvsRegistrationName = null;
      this.LabelFax.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelFax.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelFax.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelFax.Location = new global::System.Drawing.Point(208, 80);
      this.LabelFax.Name = "LabelFax";
      this.LabelFax.Size = new global::System.Drawing.Size(111, 20);
      this.LabelFax.TabIndex = 9;
      this.LabelFax.Text = "[1-555-555-0102]";
      //
      // LabelWebSiteCaption
      //
      this.LabelWebSiteCaption.AvsRegistrationName = null;
      this.LabelWebSiteCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelWebSiteCaption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelWebSiteCaption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelWebSiteCaption.Location = new global::System.Drawing.Point(318, 18);
      this.LabelWebSiteCaption.Name = "LabelWebSiteCaption";
      this.LabelWebSiteCaption.Size = new global::System.Drawing.Size(105, 20);
      this.LabelWebSiteCaption.TabIndex = 4;
      this.LabelWebSiteCaption.Text = "[Website:]";
      //
      // LabelVersionDetailsCaption
      //
      this.LabelVersionDetailsCaption.AvsRegistrationName = null;
      this.LabelVersionDetailsCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelVersionDetailsCaption.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelVersionDetailsCaption.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelVersionDetailsCaption.Location = new global::System.Drawing.Point(6, 77);
      this.LabelVersionDetailsCaption.Name = "LabelVersionDetailsCaption";
      this.LabelVersionDetailsCaption.Size = new global::System.Drawing.Size(593, 16);
      this.LabelVersionDetailsCaption.TabIndex = 25;
      this.LabelVersionDetailsCaption.Text = "[Product version details:]";
      //
      // LabelAppVersion
      //
      this.LabelAppVersion.AvsRegistrationName = null;
      this.LabelAppVersion.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.LabelAppVersion.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelAppVersion.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.LabelAppVersion.Location = new global::System.Drawing.Point(6, 59);
      this.LabelAppVersion.Name = "LabelAppVersion";
      this.LabelAppVersion.Size = new global::System.Drawing.Size(594, 16);
      this.LabelAppVersion.TabIndex = 26;
      this.LabelAppVersion.Text = "[Version:]";
      //
      // AboutPageControl
      //
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
      this.CausesValidation = false;
      this.Controls.Add(this.NavigableZone);
      this.Name = "AboutPageControl";
      this.Size = new global::System.Drawing.Size(607, 446);
      this.NavigableZone.ResumeLayout(false);
      this.PanelControls.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonViewLicense)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonViewOpenSourceLicense)).EndInit();
      this.PanelNonStandardCaution.ResumeLayout(false);
      this.PanelNonStandardCaution.PerformLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxNonStandardCaution)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelAppName)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonOk)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxProductLogo)).EndInit();
      this.PanelMoveable.ResumeLayout(false);
      this.PanelTrialMode.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.ButtonStartTrial)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.PictureBoxTrial)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelCopyright)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelRightsReserved)).EndInit();
      this.GroupBoxTechnicalSupport.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhoneCaption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone1Caption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone1)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone2)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelPhone2Caption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelFaxCaption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelEmailCaption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelFax)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelWebSiteCaption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelVersionDetailsCaption)).EndInit();
      ((global::System.ComponentModel.ISupportInitialize)(this.LabelAppVersion)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Class attributes
    /// <summary>This is a required designer attribute.</summary>
    private global::System.ComponentModel.IContainer components = null;

    /// <summary>This is a required designer attribute.</summary>
    private Ralsanex.Kernos.Windows.Controls.NavigableZone NavigableZone;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPanel PanelControls;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XButton ButtonViewLicense;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XButton ButtonViewOpenSourceLicense;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelAppName;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XListBox ListBoxVersionDetails;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XButton ButtonOk;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPictureBox PictureBoxProductLogo;
    /// <summary>This is a required designer attribute.</summary>
    internal global::System.Windows.Forms.Panel PanelMoveable;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPanel PanelTrialMode;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XButton ButtonStartTrial;
    /// <summary>This is a required designer attribute.</summary>
    internal global::System.Windows.Forms.Label LabelTrialStatus;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPictureBox PictureBoxTrial;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelCopyright;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelRightsReserved;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Selnerix.Windows.Controls.XGroupBox GroupBoxTechnicalSupport;
    /// <summary>This is a required designer attribute.</summary>
    internal global::System.Windows.Forms.LinkLabel LinkLabelEmail;
    /// <summary>This is a required designer attribute.</summary>
    internal global::System.Windows.Forms.LinkLabel LinkLabelWebSite;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelPhoneCaption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelPhone1Caption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelPhone1;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelPhone2;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelPhone2Caption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelFaxCaption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelEmailCaption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelFax;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelWebSiteCaption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelVersionDetailsCaption;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XLabel LabelAppVersion;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPanel PanelNonStandardCaution;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XTextBox TextBoxNonStandardCaution;
    /// <summary>This is a required designer attribute.</summary>
    internal Ralsanex.Kernos.Windows.Controls.XPictureBox PictureBoxNonStandardCaution;
    #endregion

	}
}
