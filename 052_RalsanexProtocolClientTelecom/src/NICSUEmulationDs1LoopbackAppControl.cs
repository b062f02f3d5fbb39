/*
 * A Windows Forms panel for DS1 loopback emulation with combo boxes for mode, type, loop code and
 * status, loop-up and loop-down text boxes, four buttons and a status picture. The constructor
 * builds the controls and sets localized captions. The framework then wraps the combo boxes, text
 * boxes and buttons in view items, which the public properties expose. SetMode shows or hides
 * buttons and enables inputs for the chosen mode, and SetLoopbackActive refines the enabled states
 * using the mode that SetMode stored.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements the view interface by handing out view items instead of the raw controls, and by
    /// offering mode, activity and icon setters.
    /// </summary>
    public class NICSUEmulationDs1LoopbackAppControl : ApplicationControl, INICSUEmulationDs1LoopbackAppControlView, IApplicationViewContent

    {
        /// <summary>
        /// Wrappers for the matching controls: null before OnWrapControlsInViewItems runs and after
        /// OnUnwrapControlsFromViewItems runs.
        /// </summary>
        private IListViewItem m_modeListViewItem;
        private IListViewItem m_typeListViewItem;
        private IListViewItem m_loopCodeListViewItem;
        private IListViewItem m_statusListViewItem;

        private ITextViewItem m_loopUpTextViewItem;
        private ITextViewItem m_loopDownTextViewItem;

        private IButtonViewItem m_forceReleaseButtonViewItem;
        private IButtonViewItem m_modifyLoopCodesButtonViewItem;
        private IButtonViewItem m_activateButtonViewItem;
        private IButtonViewItem m_releaseButtonViewItem;

        /// <summary>
        /// Set only by SetMode and read by SetLoopbackActive; until SetMode runs it holds the
        /// enum's default value.
        /// </summary>
        private Ds1LoopbackMode m_mode;

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private XGroupBox m_grbDs1Loopback;
        private XLabel m_lblMode;
        private XLabel m_lblType;
        private XLabel m_lblStatus;
        private XLabel m_lblLoopCode;
        private XLabel m_lblLoopUp;
        private XLabel m_lblLoopDown;
        private XTouchComboBox m_cbxMode;
        private XTouchComboBox m_cbxType;
        private XTouchComboBox m_cbxLoopCode;
        private XTouchComboBox m_cbxStatus;
        private XTextBox m_txtLoopUp;
        private XTextBox m_txtLoopDown;
        private XButton m_btnForceRelease;
        private XButton m_btnModifyLoopCodes;
        private XButton m_btnActivate;
        private XButton m_btnRelease;
        private System.Windows.Forms.PictureBox m_ptbStatus;

        public NICSUEmulationDs1LoopbackAppControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent because the labels and buttons have to exist; it
            // overwrites the literal captions set there.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each view item wraps exactly one control. The labels, group box and status picture
            // are not wrapped, so the icon changes only through SetStatusIcon.
            m_modeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxMode);
            m_typeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxType);
            m_loopCodeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxLoopCode);
            m_statusListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbxStatus);
            m_loopUpTextViewItem = applicationUIFactory.CreateTextViewItem(m_txtLoopUp);
            m_loopDownTextViewItem = applicationUIFactory.CreateTextViewItem(m_txtLoopDown);
            m_forceReleaseButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnForceRelease);
            m_modifyLoopCodesButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnModifyLoopCodes);
            m_activateButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnActivate);
            m_releaseButtonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRelease);

        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Once this runs, every view-item property returns null until the controls are wrapped
            // again.
            m_modeListViewItem = null;
            m_typeListViewItem = null;
            m_loopCodeListViewItem = null;
            m_statusListViewItem = null;
            m_loopUpTextViewItem = null;
            m_loopDownTextViewItem = null;
            m_forceReleaseButtonViewItem = null;
            m_modifyLoopCodesButtonViewItem = null;
            m_activateButtonViewItem = null;
            m_releaseButtonViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblMode.Text = LanguageResources.ModeCaption;
            m_lblType.Text = LanguageResources.TypeCaption;
            m_lblStatus.Text = LanguageResources.StatusCaption;
            m_btnForceRelease.Text = LanguageResources.ForceReleaseCaption;
            
            m_lblLoopCode.Text = LanguageResources.LoopCodeCaption;
            m_lblLoopUp.Text = LanguageResources.LoopUpCaption;
            m_lblLoopDown.Text = LanguageResources.LoopDownCaption;
            m_btnModifyLoopCodes.Text = LanguageResources.ModifyLoopCodesCaption;

            m_btnActivate.Text = LanguageResources.ActivateCaption;
            m_btnRelease.Text = LanguageResources.ReleaseCaption;

            m_grbDs1Loopback.Text = LanguageResources.Ds1LoopbackCaption;
        }

        public void SetMode(Ds1LoopbackMode mode)
        {
            m_mode = mode;
            // Force Release shares its location with Activate, so each mode shows only one set.
            // AutoResponse shows Force Release and enables the loop code inputs; Manual shows
            // Activate and Release. Any other mode hides all three buttons and disables everything
            // set here.
            m_btnForceRelease.Visible = mode == Ds1LoopbackMode.AutoResponse;
            m_btnRelease.Visible = mode == Ds1LoopbackMode.Manual;
            m_btnActivate.Visible = mode == Ds1LoopbackMode.Manual;
            m_btnModifyLoopCodes.Enabled = mode == Ds1LoopbackMode.AutoResponse;
            m_btnForceRelease.Enabled = mode == Ds1LoopbackMode.AutoResponse;
            m_btnActivate.Enabled = mode == Ds1LoopbackMode.Manual;
            m_btnRelease.Enabled = mode == Ds1LoopbackMode.Manual;
            m_cbxLoopCode.Enabled = mode == Ds1LoopbackMode.AutoResponse;
            m_txtLoopUp.Enabled = mode == Ds1LoopbackMode.AutoResponse;
            m_txtLoopDown.Enabled = mode == Ds1LoopbackMode.AutoResponse;

        }

        public void SetLoopbackActive(bool loopbackActive)
        {
            // With loopbackActive true in Manual mode, Activate is disabled and Release enabled;
            // false reverses this. Modify Loop Codes is enabled only when inactive and the stored
            // mode is AutoResponse. A later SetMode call overwrites these states, so call SetMode
            // first.
            m_btnActivate.Enabled = !loopbackActive;
            m_btnForceRelease.Enabled = loopbackActive;
            m_btnRelease.Enabled = loopbackActive;
            m_btnModifyLoopCodes.Enabled = !loopbackActive && m_mode == Ds1LoopbackMode.AutoResponse;
        }
        /// <summary>
        /// Write-only: the image is assigned directly to the status picture box.
        /// </summary>
        public Image SetStatusIcon
        {
            set
            {
                m_ptbStatus.Image = value;
            }
        }

        /// <summary>
        /// Returns null until OnWrapControlsInViewItems has run.
        /// </summary>
        public IListViewItem Mode
        {
            get { return m_modeListViewItem; }
        }

        public IListViewItem Type
        {
            get { return m_typeListViewItem; }
        }

        public IListViewItem Status
        {
            get { return m_statusListViewItem; }
        }

        public IButtonViewItem ForceRelease
        {
            get { return m_forceReleaseButtonViewItem; }
        }


        public IListViewItem LoopCode
        {
            get { return m_loopCodeListViewItem; }
        }

        public ITextViewItem LoopUp
        {
            get { return m_loopUpTextViewItem; }
        }

        public ITextViewItem LoopDown
        {
            get { return m_loopDownTextViewItem; }
        }

        public IButtonViewItem ModifyLoopCodes
        {
            get { return m_modifyLoopCodesButtonViewItem; }
        }

        public IButtonViewItem Activate
        {
            get { return m_activateButtonViewItem; }
        }

        public IButtonViewItem Release
        {
            get { return m_releaseButtonViewItem; }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a non-null container is disposed; the base call always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The mode, type and loop code combo boxes and both text boxes start
        /// disabled, and SetMode later enables the loop code inputs in AutoResponse mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_grbDs1Loopback = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnActivate = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblType = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblStatus = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLoopCode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLoopUp = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLoopDown = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbxMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbxType = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbxLoopCode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbxStatus = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_ptbStatus = new System.Windows.Forms.PictureBox();
            this.m_txtLoopUp = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnForceRelease = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnModifyLoopCodes = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnRelease = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_grbDs1Loopback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ptbStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grbDs1Loopback
            // 
            this.m_grbDs1Loopback.AvsRegistrationName = "m_grbDs1Loopback";
            this.m_grbDs1Loopback.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblMode);
            this.m_grbDs1Loopback.Controls.Add(this.m_btnActivate);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblType);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblStatus);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblLoopCode);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblLoopUp);
            this.m_grbDs1Loopback.Controls.Add(this.m_lblLoopDown);
            this.m_grbDs1Loopback.Controls.Add(this.m_cbxMode);
            this.m_grbDs1Loopback.Controls.Add(this.m_cbxType);
            this.m_grbDs1Loopback.Controls.Add(this.m_cbxLoopCode);
            this.m_grbDs1Loopback.Controls.Add(this.m_cbxStatus);
            this.m_grbDs1Loopback.Controls.Add(this.m_ptbStatus);
            this.m_grbDs1Loopback.Controls.Add(this.m_txtLoopUp);
            this.m_grbDs1Loopback.Controls.Add(this.m_txtLoopDown);
            this.m_grbDs1Loopback.Controls.Add(this.m_btnForceRelease);
            this.m_grbDs1Loopback.Controls.Add(this.m_btnModifyLoopCodes);
            this.m_grbDs1Loopback.Controls.Add(this.m_btnRelease);
            this.m_grbDs1Loopback.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbDs1Loopback.Location = new System.Drawing.Point(3, 3);
            this.m_grbDs1Loopback.Name = "m_grbDs1Loopback";
            this.m_grbDs1Loopback.Size = new System.Drawing.Size(642, 99);
            this.m_grbDs1Loopback.TabIndex = 6;
            this.m_grbDs1Loopback.TabStop = false;
            this.m_grbDs1Loopback.Text = LanguageResources.Ds1LoopbackCaption;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = "m_lblMode";
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMode.Location = new System.Drawing.Point(6, 13);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(47, 24);
            this.m_lblMode.TabIndex = 0;
            this.m_lblMode.Text = "Mode";
            this.m_lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_btnActivate
            // 
            this.m_btnActivate.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnActivate.AnimationFrameDuration = 100;
            this.m_btnActivate.AnimationOnClick = false;
            this.m_btnActivate.AvsRegistrationName = "m_btnActivate";
            this.m_btnActivate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnActivate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnActivate.Location = new System.Drawing.Point(217, 67);
            this.m_btnActivate.Name = "m_btnActivate";
            this.m_btnActivate.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_btnActivate.NumberOfAnimationFrames = 10;
            this.m_btnActivate.RepeatKeyboardClick = false;
            this.m_btnActivate.RepeatMouseClick = false;
            this.m_btnActivate.Size = new System.Drawing.Size(95, 25);
            this.m_btnActivate.TabIndex = 13;
            this.m_btnActivate.Text = "Activate";
            // 
            // m_lblType
            // 
            this.m_lblType.AvsRegistrationName = "m_lblType";
            this.m_lblType.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblType.Location = new System.Drawing.Point(6, 40);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(47, 24);
            this.m_lblType.TabIndex = 0;
            this.m_lblType.Text = "Type";
            this.m_lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AvsRegistrationName = "m_lblStatus";
            this.m_lblStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStatus.Location = new System.Drawing.Point(6, 68);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(47, 24);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Status";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLoopCode
            // 
            this.m_lblLoopCode.AutoSize = true;
            this.m_lblLoopCode.AvsRegistrationName = "m_lblLoopCode";
            this.m_lblLoopCode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLoopCode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblLoopCode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLoopCode.Location = new System.Drawing.Point(214, 18);
            this.m_lblLoopCode.Name = "m_lblLoopCode";
            this.m_lblLoopCode.Size = new System.Drawing.Size(66, 14);
            this.m_lblLoopCode.TabIndex = 0;
            this.m_lblLoopCode.Text = "Loop Code";
            this.m_lblLoopCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLoopUp
            // 
            this.m_lblLoopUp.AvsRegistrationName = "m_lblLoopUp";
            this.m_lblLoopUp.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLoopUp.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblLoopUp.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLoopUp.Location = new System.Drawing.Point(433, 13);
            this.m_lblLoopUp.Name = "m_lblLoopUp";
            this.m_lblLoopUp.Size = new System.Drawing.Size(71, 24);
            this.m_lblLoopUp.TabIndex = 0;
            this.m_lblLoopUp.Text = "Loop Up";
            this.m_lblLoopUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLoopDown
            // 
            this.m_lblLoopDown.AvsRegistrationName = "m_lblLoopDown";
            this.m_lblLoopDown.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLoopDown.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblLoopDown.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLoopDown.Location = new System.Drawing.Point(433, 40);
            this.m_lblLoopDown.Name = "m_lblLoopDown";
            this.m_lblLoopDown.Size = new System.Drawing.Size(71, 24);
            this.m_lblLoopDown.TabIndex = 0;
            this.m_lblLoopDown.Text = "Loop Down";
            this.m_lblLoopDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbxMode
            // 
            this.m_cbxMode.AvsRegistrationName = "m_cbxMode";
            this.m_cbxMode.DropDownHeight = 243;
            this.m_cbxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxMode.DropDownWidth = 300;
            this.m_cbxMode.Enabled = false;
            this.m_cbxMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbxMode.Location = new System.Drawing.Point(53, 15);
            this.m_cbxMode.Name = "m_cbxMode";
            this.m_cbxMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxMode.ReadOnly = false;
            this.m_cbxMode.Size = new System.Drawing.Size(144, 23);
            this.m_cbxMode.TabIndex = 13;
            // 
            // m_cbxType
            // 
            this.m_cbxType.AvsRegistrationName = "m_cbxType";
            this.m_cbxType.DropDownHeight = 243;
            this.m_cbxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxType.DropDownWidth = 300;
            this.m_cbxType.Enabled = false;
            this.m_cbxType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbxType.Location = new System.Drawing.Point(53, 42);
            this.m_cbxType.Name = "m_cbxType";
            this.m_cbxType.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxType.ReadOnly = false;
            this.m_cbxType.Size = new System.Drawing.Size(144, 23);
            this.m_cbxType.TabIndex = 13;
            // 
            // m_cbxLoopCode
            // 
            this.m_cbxLoopCode.AvsRegistrationName = "m_cbxLoopCode";
            this.m_cbxLoopCode.DropDownHeight = 243;
            this.m_cbxLoopCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxLoopCode.DropDownWidth = 300;
            this.m_cbxLoopCode.Enabled = false;
            this.m_cbxLoopCode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbxLoopCode.Location = new System.Drawing.Point(286, 15);
            this.m_cbxLoopCode.Name = "m_cbxLoopCode";
            this.m_cbxLoopCode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxLoopCode.ReadOnly = false;
            this.m_cbxLoopCode.Size = new System.Drawing.Size(131, 23);
            this.m_cbxLoopCode.TabIndex = 13;
            // 
            // m_cbxStatus
            // 
            this.m_cbxStatus.AvsRegistrationName = null;
            this.m_cbxStatus.DropDownHeight = 243;
            this.m_cbxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbxStatus.Location = new System.Drawing.Point(53, 70);
            this.m_cbxStatus.Name = "m_cbxStatus";
            this.m_cbxStatus.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxStatus.ReadOnly = false;
            this.m_cbxStatus.Size = new System.Drawing.Size(106, 23);
            this.m_cbxStatus.TabIndex = 14;
            // 
            // m_ptbStatus
            // 
            this.m_ptbStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ptbStatus.Location = new System.Drawing.Point(172, 67);
            this.m_ptbStatus.Name = "m_ptbStatus";
            this.m_ptbStatus.Size = new System.Drawing.Size(25, 25);
            this.m_ptbStatus.TabIndex = 54;
            this.m_ptbStatus.TabStop = false;
            // 
            // m_txtLoopUp
            // 
            this.m_txtLoopUp.AvsRegistrationName = "m_txtLoopUp";
            this.m_txtLoopUp.Enabled = false;
            this.m_txtLoopUp.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_txtLoopUp.Location = new System.Drawing.Point(510, 13);
            this.m_txtLoopUp.Name = "m_txtLoopUp";
            this.m_txtLoopUp.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_txtLoopUp.Size = new System.Drawing.Size(126, 22);
            this.m_txtLoopUp.TabIndex = 13;
            this.m_txtLoopUp.TextInputManager = null;
            // 
            // m_txtLoopDown
            // 
            this.m_txtLoopDown.AvsRegistrationName = "m_txtLoopDown";
            this.m_txtLoopDown.Enabled = false;
            this.m_txtLoopDown.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_txtLoopDown.Location = new System.Drawing.Point(510, 42);
            this.m_txtLoopDown.Name = "m_txtLoopDown";
            this.m_txtLoopDown.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_txtLoopDown.Size = new System.Drawing.Size(126, 22);
            this.m_txtLoopDown.TabIndex = 13;
            this.m_txtLoopDown.TextInputManager = null;
            // 
            // m_btnForceRelease
            // 
            this.m_btnForceRelease.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnForceRelease.AnimationFrameDuration = 100;
            this.m_btnForceRelease.AnimationOnClick = false;
            this.m_btnForceRelease.AvsRegistrationName = "m_btnForceRelease";
            this.m_btnForceRelease.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnForceRelease.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnForceRelease.Location = new System.Drawing.Point(217, 67);
            this.m_btnForceRelease.Name = "m_btnForceRelease";
            this.m_btnForceRelease.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_btnForceRelease.NumberOfAnimationFrames = 10;
            this.m_btnForceRelease.RepeatKeyboardClick = false;
            this.m_btnForceRelease.RepeatMouseClick = false;
            this.m_btnForceRelease.Size = new System.Drawing.Size(200, 25);
            this.m_btnForceRelease.TabIndex = 13;
            this.m_btnForceRelease.Text = "Force Release";
            // 
            // m_btnModifyLoopCodes
            // 
            this.m_btnModifyLoopCodes.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnModifyLoopCodes.AnimationFrameDuration = 100;
            this.m_btnModifyLoopCodes.AnimationOnClick = false;
            this.m_btnModifyLoopCodes.AvsRegistrationName = "m_btnModifyLoopCodes";
            this.m_btnModifyLoopCodes.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnModifyLoopCodes.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnModifyLoopCodes.Location = new System.Drawing.Point(436, 67);
            this.m_btnModifyLoopCodes.Name = "m_btnModifyLoopCodes";
            this.m_btnModifyLoopCodes.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_btnModifyLoopCodes.NumberOfAnimationFrames = 10;
            this.m_btnModifyLoopCodes.RepeatKeyboardClick = false;
            this.m_btnModifyLoopCodes.RepeatMouseClick = false;
            this.m_btnModifyLoopCodes.Size = new System.Drawing.Size(200, 25);
            this.m_btnModifyLoopCodes.TabIndex = 13;
            this.m_btnModifyLoopCodes.Text = "Modify Loop Codes";
            // 
            // m_btnRelease
            // 
            this.m_btnRelease.AnimationColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_btnRelease.AnimationFrameDuration = 100;
            this.m_btnRelease.AnimationOnClick = false;
            this.m_btnRelease.AvsRegistrationName = "m_btnRelease";
            this.m_btnRelease.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnRelease.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnRelease.Location = new System.Drawing.Point(322, 67);
            this.m_btnRelease.Name = "m_btnRelease";
            this.m_btnRelease.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_btnRelease.NumberOfAnimationFrames = 10;
            this.m_btnRelease.RepeatKeyboardClick = false;
            this.m_btnRelease.RepeatMouseClick = false;
            this.m_btnRelease.Size = new System.Drawing.Size(95, 25);
            this.m_btnRelease.TabIndex = 13;
            this.m_btnRelease.Text = "Release";
            // 
            // NICSUEmulationDs1LoopbackAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_grbDs1Loopback);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "NICSUEmulationDs1LoopbackAppControl";
            this.Size = new System.Drawing.Size(650, 105);
            this.m_grbDs1Loopback.ResumeLayout(false);
            this.m_grbDs1Loopback.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ptbStatus)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
