/*
 * A settings page for event options. Seven check boxes in two groups edit an Event configuration
 * object owned by the event-setup presenter, and a button asks for confirmation before reverting
 * to factory defaults. Construction builds the controls, replaces their placeholder texts with
 * resource strings, then positions them. OnCreateView gets the presenter from the factory, takes
 * its Event object and fills the check boxes from it, and only then attaches the change handlers.
 * Each handler writes its value straight into that shared object and marks the presenter dirty;
 * saving is left to the presenter.
 */
namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    
    using Ralsanex.Otdr.F200.UI.Configuration;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;

    using Properties;

    using AnchorStyles  = System.Windows.Forms.AnchorStyles;
    using PresenterName = Ralsanex.Otdr.F200.UI.Presenter.Name;
    using ServiceName   = Ralsanex.Otdr.F200.UI.Service.Name;
    using XButton   = Ralsanex.Kernos.Windows.Controls.XButton;
    using XCheckBox = Ralsanex.Kernos.Windows.Controls.XCheckBox;
    using XGroupBox = Ralsanex.Selnerix.Windows.Controls.XGroupBox;

    [CLSCompliant(false)]
    public class EventSetupPage : NavigableZonePage, IEventSetupView, IDirtyInformer
    {
        private Factory  presenterFactory;

        private IEventSetupPresenter presenter;
        /// <summary>
        /// Caption of the revert confirmation box; filled from the main form's text in
        /// OnCreateView.
        /// </summary>
        private string applicationTitle = string.Empty;

        /// <summary>
        /// Same object as presenter.Event, not a copy, so check box edits change the presenter's
        /// working configuration directly. It must be re-read through SetConfiguration whenever the
        /// presenter replaces that object.
        /// </summary>
        private Event eventConfig;

        private IContainer components;
        private XGroupBox groupBoxSpans;
        private XCheckBox checkBoxKeepSpanStart;
        private XCheckBox checkBoxKeepSpanEnd;
        private XCheckBox checkBoxIncludeSpanStartLoss;
        private XCheckBox checkBoxIncludeSpanEndLoss;
        private XButton buttonRevertFactorySettings;
        private XGroupBox groupBoxEventsTableDisplay;
        private XCheckBox checkBoxShowFiberSections;
        private XCheckBox checkBoxShowInjectionLevel;
        private XCheckBox checkBoxShowCommentToolTip; 

        public EventSetupPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets properties on the controls that
            // method creates; the placeholder texts set there are replaced here by resource
            // strings.
            InitializeControl();
            // Widens both group boxes from 395 to 405 and sets every Location, which
            // InitializeComponent leaves unset.
            InitializeDesigner();
        }

        private void InitializeControl()
        {
            // Layout is suspended while texts and colors change, and resumed without forcing a
            // layout pass.
            SuspendLayout();
            
            buttonRevertFactorySettings.BackColor = BackColor;
            buttonRevertFactorySettings.Text      = Resources.ButtonRevertToFactorySettings;

            groupBoxSpans.BackColor = BackColor;
            groupBoxSpans.Text      = Resources.GroupBoxSpans;

            checkBoxIncludeSpanEndLoss.BackColor = BackColor;
            checkBoxIncludeSpanEndLoss.Text      = Resources.CheckBoxIncludeSpanEndLoss;

            checkBoxIncludeSpanStartLoss.BackColor = BackColor;
            checkBoxIncludeSpanStartLoss.Text      = Resources.CheckBoxIncludeSpanStartLoss;

            checkBoxKeepSpanEnd.BackColor = BackColor;
            checkBoxKeepSpanEnd.Text      = Resources.CheckBoxKeepSpanEnd;

            checkBoxKeepSpanStart.BackColor = BackColor;
            checkBoxKeepSpanStart.Text      = Resources.CheckBoxKeepSpanStart;

            groupBoxEventsTableDisplay.BackColor = BackColor;
            groupBoxEventsTableDisplay.Text      = Resources.GroupBoxEventsTableDisplay;

            checkBoxShowFiberSections.BackColor = BackColor;
            checkBoxShowFiberSections.Text      = Resources.CheckBoxShowFiberSections;

            checkBoxShowInjectionLevel.BackColor = BackColor;
            checkBoxShowInjectionLevel.Text      = Resources.CheckBoxShowInjectionLevel;
            
            checkBoxShowCommentToolTip.BackColor = BackColor;
            checkBoxShowCommentToolTip.Text      = Resources.CheckBoxShowCommentToolTip;

            ResumeLayout(false);
        }

        #region View members

        public override void OnCreateView(ViewID ID, object tag)
        {
            // The main form's title is read once here; later title changes do not reach the
            // message box caption.
            applicationTitle = WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;
            
            presenterFactory = WorkContext.Services.GetService<Factory>(ServiceName.PresenterFactory);
            // The page passes itself as the presenter's view. The presenter must exist before
            // SetConfiguration and RefreshPage below, because both dereference it and its Event.
            presenter = presenterFactory.GetPresenter(PresenterName.EventSetup, this.WorkContext, this) as IEventSetupPresenter;

            SetConfiguration();

            RefreshPage();

            base.OnCreateView(ID, tag);

            // Handlers are attached only after RefreshPage, so the initial Checked assignments do
            // not call SetDirty and a freshly opened page starts clean.
            checkBoxIncludeSpanEndLoss.CheckStateChanged  += checkBoxIncludeSpanEndLoss_CheckStateChanged;
            checkBoxIncludeSpanStartLoss.CheckStateChanged += checkBoxIncludeSpanStartLoss_CheckStateChanged;
            checkBoxKeepSpanEnd.CheckStateChanged          += checkBoxKeepSpanEnd_CheckStateChanged;
            checkBoxKeepSpanStart.CheckStateChanged        += checkBoxKeepSpanStart_CheckStateChanged;
            checkBoxShowFiberSections.CheckStateChanged    += checkBoxShowFiberSections_CheckStateChanged;
            checkBoxShowInjectionLevel.CheckStateChanged   += checkBoxShowInjectionLevel_CheckStateChanged;
            checkBoxShowCommentToolTip.CheckStateChanged   += checkBoxShowCommentToolTip_CheckStateChanged;
        }

        public IEventSetupPresenter Presenter
        {
            get
            {
                return presenter;
            }

            // Replacing the presenter does not refresh eventConfig; call SetConfiguration
            // afterwards to edit the new presenter's Event.
            set
            {
                presenter = value;
            }
        }

        #endregion

        #region IEventSetupView Members

        /// <summary>
        /// Copies the seven flags into the check boxes. Once OnCreateView has attached the
        /// handlers, each assignment that changes a box raises CheckStateChanged, which writes the
        /// same value back and calls SetDirty.
        /// </summary>
        public void RefreshPage()
        {
            checkBoxIncludeSpanEndLoss.Checked  = eventConfig.IncludeSpanEndLoss;
            checkBoxIncludeSpanStartLoss.Checked = eventConfig.IncludeSpanStartLoss;
            checkBoxKeepSpanEnd.Checked          = eventConfig.KeepSpanEnd;
            checkBoxKeepSpanStart.Checked        = eventConfig.KeepSpanStart;
            checkBoxShowFiberSections.Checked    = eventConfig.ShowFiberSections;
            checkBoxShowInjectionLevel.Checked   = eventConfig.ShowInjectionLevel;
            checkBoxShowCommentToolTip.Checked   = eventConfig.ShowCommentToolTip;
        }

        /// <summary>
        /// Call this before RefreshPage whenever the presenter swaps its Event, as
        /// ReturnToFactorySettings does; otherwise the boxes would show and edit the old object.
        /// </summary>
        public void SetConfiguration()
        {
            eventConfig = presenter.Event;
        }

        public ViewID ViewIDPage
        {
            get
            {
                return ViewID;
            }
        }

        #endregion

        #region IDirtyInformer Members

        /// <summary>
        /// Dereferences the presenter, so it only works after OnCreateView has created it.
        /// </summary>
        public void SetDirtyObserver(IDirtyObserver observer)
        {
            presenter.DirtyObserver = observer;
        }

        #endregion

        /// <summary>
        /// Writes the new state into the shared configuration and notifies the presenter; SetDirty
        /// does nothing more if the page is already dirty. The six handlers below follow the same
        /// pattern.
        /// </summary>
        private void checkBoxIncludeSpanEndLoss_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.IncludeSpanEndLoss = checkBoxIncludeSpanEndLoss.Checked;
            presenter.SetDirty();
        }

        private void checkBoxIncludeSpanStartLoss_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.IncludeSpanStartLoss = checkBoxIncludeSpanStartLoss.Checked;
            presenter.SetDirty();
        }

        private void checkBoxKeepSpanEnd_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.KeepSpanEnd = checkBoxKeepSpanEnd.Checked;
            presenter.SetDirty();
        }

        private void checkBoxKeepSpanStart_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.KeepSpanStart = checkBoxKeepSpanStart.Checked;
            presenter.SetDirty();
        }

        private void checkBoxShowFiberSections_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.ShowFiberSections = checkBoxShowFiberSections.Checked;
            presenter.SetDirty();
        }

        private void checkBoxShowInjectionLevel_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.ShowInjectionLevel = checkBoxShowInjectionLevel.Checked;
            presenter.SetDirty();
        }

        private void checkBoxShowCommentToolTip_CheckStateChanged(object sender, EventArgs e)
        {
            eventConfig.ShowCommentToolTip = checkBoxShowCommentToolTip.Checked;
            presenter.SetDirty();
        }
 
        private void buttonRevertFactorySettings_Click(object sender, EventArgs e)
        {
            // Only a Yes answer reverts. The revert changes the working copy and marks it dirty,
            // but does not save it.
            if (MessageBox.ShowWithKeypadNavigation(Resources.MessageRevertEventSetupToFactorySettings, applicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                presenter.ReturnToFactorySettings();
            }
        }

        /// <summary>
        /// presenterFactory is set only in OnCreateView, so a page that was never shown skips
        /// removing the EventSetup presenter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (presenterFactory != null)
                {
                    presenterFactory.Remove(PresenterName.EventSetup);
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxSpans = new XGroupBox();
            this.checkBoxKeepSpanStart = new XCheckBox();
            this.checkBoxKeepSpanEnd = new XCheckBox();
            this.checkBoxIncludeSpanStartLoss = new XCheckBox();
            this.checkBoxIncludeSpanEndLoss = new XCheckBox();
            this.buttonRevertFactorySettings = new XButton();
            this.groupBoxEventsTableDisplay = new XGroupBox();
            this.checkBoxShowFiberSections = new XCheckBox();
            this.checkBoxShowCommentToolTip = new XCheckBox();
            this.checkBoxShowInjectionLevel = new XCheckBox();

            this.groupBoxSpans.SuspendLayout();
            this.groupBoxEventsTableDisplay.SuspendLayout();
            this.SuspendLayout();

            //
            // groupBoxSpans
            //
            this.groupBoxSpans.Controls.Add(this.checkBoxKeepSpanStart);
            this.groupBoxSpans.Controls.Add(this.checkBoxKeepSpanEnd);
            this.groupBoxSpans.Controls.Add(this.checkBoxIncludeSpanStartLoss);
            this.groupBoxSpans.Controls.Add(this.checkBoxIncludeSpanEndLoss);
            this.groupBoxSpans.Font = new Font("Tahoma", 9F);
            this.groupBoxSpans.Name = "groupBoxSpans";
            this.groupBoxSpans.Size = new System.Drawing.Size(395, 124);
            this.groupBoxSpans.TabIndex = 0;
            this.groupBoxSpans.Text = "!Spans";

            //
            // checkBoxKeepSpanStart
            //
            this.checkBoxKeepSpanStart.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxKeepSpanStart.Font = new Font("Tahoma", 9F); 
            this.checkBoxKeepSpanStart.Name = "checkBoxKeepSpanStart";
            this.checkBoxKeepSpanStart.Size = new System.Drawing.Size(380, 20);
            this.checkBoxKeepSpanStart.TabIndex = 3;
            this.checkBoxKeepSpanStart.Text = "!Keep span start original position";

            //
            // checkBoxKeepSpanEnd
            //
            this.checkBoxKeepSpanEnd.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxKeepSpanEnd.Font = new Font("Tahoma", 9F);
            this.checkBoxKeepSpanEnd.Name = "checkBoxKeepSpanEnd";
            this.checkBoxKeepSpanEnd.Size = new System.Drawing.Size(380, 20);
            this.checkBoxKeepSpanEnd.TabIndex = 4;
            this.checkBoxKeepSpanEnd.Text = "!Keep span end original position";

            //
            // checkBoxIncludeSpanStartLoss
            //
            this.checkBoxIncludeSpanStartLoss.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxIncludeSpanStartLoss.Font = new Font("Tahoma", 9F);
            this.checkBoxIncludeSpanStartLoss.Name = "checkBoxIncludeSpanStartLoss";
            this.checkBoxIncludeSpanStartLoss.Size = new System.Drawing.Size(380, 20);
            this.checkBoxIncludeSpanStartLoss.TabIndex = 1;
            this.checkBoxIncludeSpanStartLoss.Text = "!Include span start loss";

            //
            // checkBoxIncludeSpanEndLoss
            //
            this.checkBoxIncludeSpanEndLoss.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxIncludeSpanEndLoss.Font = new Font("Tahoma", 9F);
            this.checkBoxIncludeSpanEndLoss.Name = "checkBoxIncludeSpanEndLoss";
            this.checkBoxIncludeSpanEndLoss.Size = new System.Drawing.Size(380, 20);
            this.checkBoxIncludeSpanEndLoss.TabIndex = 2;
            this.checkBoxIncludeSpanEndLoss.Text = "!Include span end loss";

            //
            // buttonRevertFactorySettings
            //
            this.buttonRevertFactorySettings.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonRevertFactorySettings.BackgroundImage = null;
            this.buttonRevertFactorySettings.Name = "buttonRevertFactorySettings";
            this.buttonRevertFactorySettings.Size = new System.Drawing.Size(230, 32);
            this.buttonRevertFactorySettings.TabIndex = 9;
            this.buttonRevertFactorySettings.Text = "!Revert Factory Settings";
            this.buttonRevertFactorySettings.Click += new EventHandler(buttonRevertFactorySettings_Click);

            //
            // groupBoxEventsTableDisplay
            //
            this.groupBoxEventsTableDisplay.Controls.Add(this.checkBoxShowFiberSections);
            this.groupBoxEventsTableDisplay.Controls.Add(this.checkBoxShowCommentToolTip);
            this.groupBoxEventsTableDisplay.Controls.Add(this.checkBoxShowInjectionLevel);
            this.groupBoxEventsTableDisplay.Font = new Font("Tahoma", 9F);
            this.groupBoxEventsTableDisplay.Name = "groupBoxEventsTableDisplay";
            this.groupBoxEventsTableDisplay.Size = new System.Drawing.Size(395, 98);
            this.groupBoxEventsTableDisplay.TabIndex = 5;
            this.groupBoxEventsTableDisplay.Text = "!Events Table Display";

            //
            // checkBoxShowFiberSections
            //
            this.checkBoxShowFiberSections.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxShowFiberSections.Font = new Font("Tahoma", 9F);
            this.checkBoxShowFiberSections.Name = "checkBoxShowFiberSections";
            this.checkBoxShowFiberSections.Size = new System.Drawing.Size(380, 20);
            this.checkBoxShowFiberSections.TabIndex = 6;
            this.checkBoxShowFiberSections.Text = "!Fiber Sections";

            //
            // checkBoxShowCommentToolTip
            //
            this.checkBoxShowCommentToolTip.Anchor = ((AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right));
            this.checkBoxShowCommentToolTip.Font = new Font("Tahoma", 9F);
            this.checkBoxShowCommentToolTip.Name = "checkBoxShowCommentToolTip";
            this.checkBoxShowCommentToolTip.Size = new System.Drawing.Size(380, 20);
            this.checkBoxShowCommentToolTip.TabIndex = 8;
            this.checkBoxShowCommentToolTip.Text = "!Comment in tool tip";

            //
            // checkBoxShowInjectionLevel
            //
            this.checkBoxShowInjectionLevel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxShowInjectionLevel.Font = new Font("Tahoma", 9F);
            this.checkBoxShowInjectionLevel.Name = "checkBoxShowInjectionLevel";
            this.checkBoxShowInjectionLevel.Size = new System.Drawing.Size(380, 20);
            this.checkBoxShowInjectionLevel.TabIndex = 7;
            this.checkBoxShowInjectionLevel.Text = "!Injection Level";

            //
            // EventSetupPage
            //
            this.Controls.Add(this.groupBoxEventsTableDisplay);
            this.Controls.Add(this.buttonRevertFactorySettings);
            this.Controls.Add(this.groupBoxSpans);
            this.Font = new Font("Tahoma", 9F);  

            this.Name = "EventSetupPage";
            this.Size = new System.Drawing.Size(423, 283);

            this.groupBoxSpans.ResumeLayout(false);
            this.groupBoxEventsTableDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The first group spans y 5 to 129 (5 + 124) and the second starts at 133. Inside each
        /// group the boxes sit 26 pixels apart starting at y 21, ordered by TabIndex (1 to 4, then
        /// 6 to 8) rather than creation order. The button at (188, 246), sized 230 by 32, ends at x
        /// 418 and y 278, inside the 423 by 283 page.
        /// </summary>
        private void InitializeDesigner()
        {
            this.groupBoxSpans.Size                   = new Size(405, 124);
            this.groupBoxEventsTableDisplay.Size      = new Size(405, 98);

            this.groupBoxSpans.Location              = new Point(5, 5);
            this.checkBoxKeepSpanStart.Location       = new Point(8, 73);
            this.checkBoxKeepSpanEnd.Location         = new Point(8, 99);
            this.checkBoxIncludeSpanStartLoss.Location = new Point(8, 21);
            this.checkBoxIncludeSpanEndLoss.Location   = new Point(8, 47);

            this.groupBoxEventsTableDisplay.Location  = new Point(5, 133);
            this.checkBoxShowFiberSections.Location    = new Point(8, 21);
            this.checkBoxShowCommentToolTip.Location   = new Point(8, 73);
            this.checkBoxShowInjectionLevel.Location   = new Point(8, 47);

            this.buttonRevertFactorySettings.Location = new Point(188, 246);
        }
    }
}
