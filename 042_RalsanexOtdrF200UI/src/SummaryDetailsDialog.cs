/*
 * Shows the summary details of one trace file in a dialog with a Close button. The constructor
 * builds a deck workspace, sizes the dialog, puts the button in a 48-pixel navigable zone docked
 * at the bottom, and registers a SummaryDetailsPage as a navigable-zone page. On load it looks up
 * the summary-details presenter in the main work context's factory, gives it the trace file info
 * passed to the constructor and asks it to refresh. Only then is zone activation enabled and the
 * first zone activated. The workspace view is shortened by the zone's 48 pixels, so the page ends
 * where the button zone starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Otdr.F200.UI
{
    [System.CLSCompliant(false)]
    public class SummaryDetailsDialog : WorkspaceForm
    {
        #region Private Members

        private NavigableZone navigableZone = new NavigableZone();
        private XButton buttonClose = new XButton();
        private IWorkContext mainContext;
        private TraceFileInfo traceFileInfo;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Initialization
        /// <summary>
        /// InitializeDesigner runs after InitializeComponent, so its 551x232 client size replaces
        /// the 498x267 one set there. traceFileInfo is only read in OnLoad, which runs after
        /// construction.
        /// </summary>
        public SummaryDetailsDialog(IWorkContext workContext, TraceFileInfo traceFileInfo) : base(workContext, CreateWorkspace())
        {
            mainContext = workContext;

            InitializeComponent();
            InitializeDesigner();
            InitializeControl();

            ViewID summaryDetailsViewID = new ViewID(typeof(SummaryDetailsPage), new ViewContext("summaryDetailsViewId"));

            base.WorkspaceRoot.ViewRegistration.Add(new NavigableZonePageBuilder<SummaryDetailsPage>(workContext, summaryDetailsViewID, base.WorkspaceRoot.ZoneActivationManager), new ViewInfo());

            this.traceFileInfo = traceFileInfo;
        }

        /// <summary>
        /// This is static because it is called inside the base constructor argument, before the
        /// instance exists.
        /// </summary>
        private static WorkspaceBuilder CreateWorkspace()
        {
            return new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("summaryDetailsDialog")), false);
        }

        private void InitializeDesigner()
        {
            // Escape clicks this button, and since its DialogResult is OK, both Escape and a click
            // close the dialog with OK.
            this.CancelButton = buttonClose;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(551, 232);
        }

        protected override Rectangle InitializeWorkspaceViewBounds()
        {
            Size size = ClientSize;
            Rectangle rect = base.InitializeWorkspaceViewBounds();
            // The height is reduced by the 48-pixel bottom zone; for example, a 551x232 client
            // area gives a 551x184 view.
            rect.Size = new Size(size.Width, size.Height - 48);

            return rect;
        }

        private void InitializeControl()
        {
            buttonClose.TabIndex = 1;
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.Text = Resources.ButtonClose;

            this.Controls.Add(navigableZone);
            navigableZone.DisableProcessDialogKey = false;
            navigableZone.Dock = DockStyle.Bottom;
            navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);
            navigableZone.Left = 0;
            navigableZone.Height = 48;
            navigableZone.SupportDownKeyNavigation = true;
            navigableZone.SupportLeftKeyNavigation = true;
            navigableZone.SupportRightKeyNavigation = true;
            navigableZone.SupportUpKeyNavigation = true;
            navigableZone.TabIndex = 0;

            navigableZone.Controls.Add(buttonClose);

            navigableZone.ZoneActivationManager = base.WorkspaceRoot.ZoneActivationManager;

            // The button is 96x32, 8 pixels from the zone's right edge and top. Its position comes
            // from the zone's width at this moment.
            buttonClose.Bounds = new Rectangle(navigableZone.Width - 96 - 8, 8, 96, 32);
        }
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Get a reference to the trace manager from the current work context.
            TraceManager traceManager = mainContext.Services.GetService<TraceManager>(Service.Name.TraceManager);
            Factory presenterFactory = mainContext.Services.GetService<Factory>(Service.Name.PresenterFactory);

            // The lookup passes only the name. If no ISummaryDetailsPresenter comes back, the page
            // is not given the trace data.
            ISummaryDetailsPresenter detailsPresenter = presenterFactory.GetPresenter(Presenter.Name.SummaryDetails) as ISummaryDetailsPresenter;

            if (detailsPresenter != null)
            {
                detailsPresenter.TraceFileInfo = traceFileInfo;
                detailsPresenter.RefreshView();
            }

            // Zone activation is turned on only after the presenter has its data, and then focus
            // goes to the first zone.
            base.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            base.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }
        #endregion

        #region Dispose / Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(498, 267);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "SummaryDetailsDialog";
            this.Text = Resources.SummaryDetails;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
