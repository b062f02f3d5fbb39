using System;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Renderers;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Model;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Resources;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public partial class PreferencesReportView : Page, IMvpViewPreferencesReport
    {        
        IMvpPresenterReport presenter;

        public PreferencesReportView()
        {
            InitializeComponent();
            
            //  Sets report view labels and buttons
            setReportViewLabels();

            //  reports view event registration
            reportViewEventRegistration();
        }

        /// <summary>
        /// Sets report view labels and buttons
        /// </summary>
        private void setReportViewLabels()
        {
            xchkOTDRGraphic.Text = Properties.Resources.SC_OTDR_GRAPHIC;
            xbtnRestoreDefault.Text = Properties.Resources.BTN_RESTORE_DEFAULT; 
        }

        /// <summary>
        /// report view event registration
        /// </summary>
        private void reportViewEventRegistration()
        {
            xbtnRestoreDefault.Click += new EventHandler(xbtnRestoreDefault_Click);
            xchkOTDRGraphic.Click += new EventHandler(xchkOTDRGraphic_Click);
            xchkOTDRGraphic.CheckedChanged += new EventHandler(xchkOTDRGraphic_CheckedChanged);
        }

        #region Page Member

        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            navigableZone.ZonePriority = 1;
            navigableZone.ZoneActivationManager = PreferencesDialogView.PreferenceDialogWorkspaceRoot.ZoneActivationManager;
        }

        #endregion

        #region Page Members

        public override void DestroyView()
        {
            // The presenter is null until it is assigned, or when the assigned value is not an
            // IMvpPresenterReport.
            if (presenter != null)
            {
                presenter.ViewUnloaded();
            }
            base.DestroyView();
        }
        #endregion

        /// <summary>
        /// Event that invoked when the OTDR graphic check box is clicked.
        /// The invoked handler checks the validity of the enable disable of
        /// OTDR graphic and update the same to the presenter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xchkOTDRGraphic_Click(object sender, EventArgs e)
        {
            VariableDataElement<bool> enableOtdrGraphic = xchkOTDRGraphic.Tag as VariableDataElement<bool>;
            string message = string.Empty;
            
            // Tag holds the element set in SetOTDRGraphic; before that it is null and the click is
            // ignored.
            if (enableOtdrGraphic != null)
            {
                bool check = xchkOTDRGraphic.Checked;
                // The validator both checks and stores the new checkbox state. On failure its
                // message is shown, and the checkbox is returned to its previous state.
                if (!enableOtdrGraphic.ValidateAndSaveData.Invoke(enableOtdrGraphic, check, out message))
                {                    
                    xchkOTDRGraphic.CheckedChanged -= new EventHandler(xchkOTDRGraphic_CheckedChanged);
                    xchkOTDRGraphic.Checked = !check;
                    xchkOTDRGraphic.CheckedChanged += new EventHandler(xchkOTDRGraphic_CheckedChanged);
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(message,
                      Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_TITLE,
                      Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);                    
                }
            }
        }

        /// <summary>
        /// Event that is invoked when the restore button is clicked.
        /// This calls the presenter to restore defaults.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
            presenter.RestoreDefaults();            
        }

        /// <summary>
        /// Event that is invoked when the check box is checked or untcheked.
        /// This calls the IsDirty method of presenter so that Apply button
        /// and Restore defaults button can be enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void xchkOTDRGraphic_CheckedChanged(object sender, EventArgs e)
        {
            // presenter must already be set, because any user change to Checked reaches this
            // handler.
            presenter.IsDirty(true);
        }

        #region IMvpView Members

        /// <summary>
        /// The reference to the presenter for this view
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get
            {
                return presenter;
            }
            set
            {
                presenter = value as IMvpPresenterReport;
            }
        }

        /// <summary>
        /// The associated Windows.Forms.Control of this view
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        #endregion

        #region IMvpViewPreferencesReport Members
       
        /// <summary>
        /// Sets the chart otdr option 
        /// </summary>
        /// <param name="enableOtdrGraphic"></param>
        public void SetOTDRGraphic(VariableDataElement<bool> enableOtdrGraphic)
        {            
            // Checked is set before Tag, with CheckedChanged detached so loading a value does not
            // mark the preferences dirty.
            xchkOTDRGraphic.CheckedChanged -= new EventHandler(xchkOTDRGraphic_CheckedChanged);
            xchkOTDRGraphic.Checked = enableOtdrGraphic.Value;               
            xchkOTDRGraphic.CheckedChanged += new EventHandler(xchkOTDRGraphic_CheckedChanged);
            xchkOTDRGraphic.Tag = enableOtdrGraphic;
        }

        #endregion

        /// <summary>
        /// Enables or Disables the apply button
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetEnableStateOfApply(bool isEnable)
        {
            try
            {
                //  Sets apply button enable state on the parent preferences dialog
                if (isEnable)
                {
                    // Only enabling is passed on to the dialog; a parent that is not a
                    // PreferencesDialogView falls into the empty catch.
                    if (this.ParentForm != null)
                        (this.ParentForm as PreferencesDialogView).SetApplyButton(isEnable);
                }
            }
            catch { }
        }
    }
}
