/*
 * Shows and edits general preference settings: distance unit, file save path, file functionality,
 * report saving, SOR export and sound notifications. The presenter loads each setting through a
 * Set* method, which writes the control's value and stores the data element in that control's Tag.
 * User edits then take the element back from Tag and call ValidateAndSaveData, and a message box
 * shows any error. The Set* calls must come first, because every handler does nothing while its
 * Tag is null. Edits to the path text mark the presenter dirty, Restore Default is passed to the
 * presenter, and DestroyView tells the presenter the view is unloaded.
 */
#region Usings

using Convert = System.Convert;
using System;
using Ralsanex.Kernos.UI.Framework;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Kernos;
using Ralsanex.Olm.Cuif.MvpBase;
using System.IO;
using Ralsanex.Kernos.UI.Framework.Controls;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

#endregion

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// This is a class definition for the General View.
    /// </summary>
    public partial class GeneralView : Page, IMvpViewGeneral
    {
        #region Private variables

        /// <summary>
        /// Set only through the MvpPresenter setter; if the assigned object does not implement
        /// IMvpPresenterGeneral, the as-cast leaves this null.
        /// </summary>
        private IMvpPresenterGeneral presenter;

        #endregion

        #region Constructor

        public GeneralView()
        {
            // Must run first, since the label and event setup below use controls that it creates.
            InitializeComponent();

            setControlLabels();

            registerEvents();

            // GeneralView_Validating has an empty body, so this subscription has no effect on
            // validation.
            Validating += new CancelEventHandler(GeneralView_Validating);

            // Any change to the path text, whether typed or browsed, marks the settings as
            // modified.
            xtxtFileSavePath.TextChanged += new EventHandler(xtxtFileSavePath_TextChanged);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Label texts get a colon suffix, and the distance unit text is trimmed first so that no
        /// whitespace sits before the colon.
        /// </summary>
        private void setControlLabels()
        {
            xlblDistanceUnit.Text = Convert.ToString(Properties.Resources.SC_LBLDistanceUnit).Trim() + Properties.Resources.SYMBOL_COLON;
            xbtnRestoreDefault.Text = Properties.Resources.BTN_RESTORE_DEFAULT;

            xlblFileSavePath.Text = Properties.Resources.FILE_SAVE_PATH + Properties.Resources.SYMBOL_COLON;
            xbtnBrowserDialog.Text = Properties.Resources.SYMBOL_THREE_DOTS;

            xchkFileFunctionality.Text = Properties.Resources.SC_ENABLE_FILE_FNCTIONALITY;
            xchkExportSOR.Text = Properties.Resources.SC_ENABLE_EXPORT_SOR;
            xchkSaveReport.Text = Properties.Resources.SC_ENABLE_REPORT_SAVING;
            xchkSoundNotifications.Text = Properties.Resources.SC_ENABLE_SOUND_NOTIFICATIONS;
        }

        /// <summary>
        /// The checkbox handlers also run when a Set* method assigns Checked, but they only save
        /// once Tag holds a data element.
        /// </summary>
        private void registerEvents()
        {
            xcmbDistanceUnit.SelectionChangeCommitted += new EventHandler(xcmbDistanceUnit_SelectionChangeCommitted);
            
            xbtnBrowserDialog.Click += new EventHandler(xbtnBrowserDialog_Click);
            
            xbtnRestoreDefault.Click += new EventHandler(xbtnRestoreDefault_Click);
            
            xtxtFileSavePath.Validating += new CancelEventHandler(xtxtFileSavePath_Validating);
            
            xchkFileFunctionality.CheckedChanged += new EventHandler(xchkFileFunctionality_CheckedChanged);

            xchkExportSOR.CheckedChanged += new EventHandler(xchkExportSOR_CheckedChanged);

            xchkSaveReport.CheckedChanged += new EventHandler(xchkSaveReport_CheckedChanged);
            
            xchkSoundNotifications.CheckedChanged += new EventHandler(xchkSoundNotifications_CheckedChanged);
        }

        /// <summary>
        /// Asks the parent PreferencesDialogView whether to close. If there is no parent form it
        /// returns false, and any exception (including a parent of another type, where the as-cast
        /// yields null) is caught and also gives false.
        /// </summary>
        private bool cancelValidation()
        {
            bool result = false;
            try
            {
                if (ParentForm != null)
                {
                    result = (ParentForm as PreferencesDialogView).CloseForCancelValidation();
                }
            }
            catch { }
            return result;
        }

       /// <summary>
       /// In this class it is reached only from the path box's TextChanged handler.
       /// </summary>
       private void setModifiedFlag()
        {
            presenter.IsDirty(true);
        }

        #endregion

        #region EventHandlers

        private void xcmbDistanceUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Tag is set by SetDistanceUnit; before that it is null and nothing is saved.
            FixedDataElement<Unit> distanceUnit = xcmbDistanceUnit.Tag as FixedDataElement<Unit>;

            string errorMessage = null;

            if (distanceUnit != null && xcmbDistanceUnit.SelectedItem != null)
            {
                // The displayed option text (a value from OptionsWithKeyValue), not its key, is
                // what gets validated and saved.
                string value =  xcmbDistanceUnit.SelectedItem.ToString();

                // On failure a warning is shown and the combo keeps the user's selection.
                if (!distanceUnit.ValidateAndSaveData(distanceUnit, value, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }           
        }

        private void xbtnBrowserDialog_Click(object sender, EventArgs e)
        {
             openFolderDialog();
        }

        private void openFolderDialog()
        {
            using (FolderBrowserDialog fileBrowsingDlg = new FolderBrowserDialog())
            {
                //To get default dialog box "New Folder" button
                fileBrowsingDlg.ShowNewFolderButton = true;

                // Set current directory

                if (Directory.Exists(xtxtFileSavePath.Text))
                {
                    // Browsing starts from the typed folder when it exists; Directory.Exists is
                    // false for empty or invalid text, which falls back to the default data path.
                    fileBrowsingDlg.SelectedPath = xtxtFileSavePath.Text;
                }
                else
                {
                    IAppModel _appModel = base.WorkContext.Services.GetService<IAppModel>() as IAppModel;
                    fileBrowsingDlg.SelectedPath = _appModel.GetDefaultDataPath();
                }

                if (fileBrowsingDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Setting Text raises TextChanged, which marks the presenter dirty, and the
                    // browsed path is then validated at once rather than waiting for Validating.
                    xtxtFileSavePath.Text = fileBrowsingDlg.SelectedPath;

                    // Push validation
                    VariableDataElement<string> fileSavePath = xtxtFileSavePath.Tag as VariableDataElement<string>;

                    string errorMessage;

                    if (fileSavePath != null && !fileSavePath.ValidateAndSaveData(fileSavePath, xtxtFileSavePath.Text, out errorMessage))
                    {
                        MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        //Re-publish the stored value
                        fileSavePath.Value = fileSavePath.Value;

                        // Focus returns to the path box so the user can correct the rejected path.
                        xtxtFileSavePath.Focus();

                    }
                }
            }
        }

        private void xtxtFileSavePath_TextChanged(object sender, EventArgs e)
        {
            setModifiedFlag();
        }

        private void xchkFileFunctionality_CheckedChanged(object sender, EventArgs e)
        {
            VariableDataElement<bool> enableFileFunctionality = xchkFileFunctionality.Tag as VariableDataElement<bool>;
            string errorMessage = string.Empty;

            if (enableFileFunctionality != null)
            {
                // Toggling here only saves the flag; the path, browse, report and SOR controls are
                // enabled or disabled only in SetFileFunctionality.
                bool toggleState = xchkFileFunctionality.Checked;

                if (!enableFileFunctionality.ValidateAndSaveData(enableFileFunctionality, toggleState, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void xchkSaveReport_CheckedChanged(object sender, EventArgs e)
        {
            VariableDataElement<bool> enableReportSaving = xchkSaveReport.Tag as VariableDataElement<bool>;
            string errorMessage = string.Empty;

            if (enableReportSaving != null)
            {
                bool toggleState = xchkSaveReport.Checked;

                if (!enableReportSaving.ValidateAndSaveData(enableReportSaving, toggleState, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void xchkSoundNotifications_CheckedChanged(object sender, EventArgs e)
        {
            VariableDataElement<bool> enableSoundNotifications = xchkSoundNotifications.Tag as VariableDataElement<bool>;
            string errorMessage = string.Empty;

            if (enableSoundNotifications != null)
            {
                bool toggleState = xchkSoundNotifications.Checked;

                if (!enableSoundNotifications.ValidateAndSaveData(enableSoundNotifications, toggleState, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs when focus leaves the path box; e.Cancel is never set, so focus moves on even when
        /// validation fails.
        /// </summary>
        private void xtxtFileSavePath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VariableDataElement<string> fileSavePath = xtxtFileSavePath.Tag as VariableDataElement<string>;
            string errorMessage = string.Empty;

            if (fileSavePath != null)
            {
                string value = xtxtFileSavePath.Text;
                                
                if (!fileSavePath.ValidateAndSaveData(fileSavePath, value, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void xbtnRestoreDefault_Click(object sender, EventArgs e)
        {
             // No view state is changed here; restoring defaults is handled entirely by the
             // presenter.
             presenter.RestoreDefaults();
        }

        private void GeneralView_Validating(object sender, CancelEventArgs e)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// After base setup, the zone gets priority 1 and the zone activation manager of the
        /// preferences dialog's workspace root.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            navigableZone.ZonePriority = 1;
            navigableZone.ZoneActivationManager = PreferencesDialogView.PreferenceDialogWorkspaceRoot.ZoneActivationManager;
        }

        /// <summary>
        /// Escape in the path box reloads the stored value through SetFileSavePath, which drops the
        /// typed text without marking the presenter dirty. For any active TextBox, Escape returns
        /// false and skips base.ProcessCmdKey, so the parent's command-key handling never sees it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && ActiveControl is TextBox)
            {
                TextBox tb = ActiveControl as TextBox;
                if (tb.Name == "xtxtFileSavePath")
                {
                    SetFileSavePath(tb.Tag as VariableDataElement<string>);
                }
                return false;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Function to attempt complete close this page . 
        /// Objective is to stop further possible validation
        /// after the confirmation of closing of the closing
        /// the current page .
        /// </summary>
        public override void DestroyView()
        {
            // Null check because MvpPresenter may never have been set with a matching presenter.
            if (presenter != null)
            {
                presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        /// <summary>
        /// Rebuilds the list from OptionsWithKeyValue values; the handler is detached first and
        /// re-attached in finally. A new delegate for the same method and target matches the
        /// subscribed one, so the -= removes it.
        /// </summary>
        public void SetDistanceUnit(FixedDataElement<Unit> distanceUnit)
        {
            xcmbDistanceUnit.SelectionChangeCommitted -= new EventHandler(xcmbDistanceUnit_SelectionChangeCommitted);

            xcmbDistanceUnit.Items.Clear();

            // WinForms accepts MaxDropDownItems only from 1 to 100, so the option count must fall
            // in that range.
            xcmbDistanceUnit.MaxDropDownItems = distanceUnit.OptionsWithKeyValue.Count;

            try
            {
                foreach (string item in distanceUnit.OptionsWithKeyValue.Values)
                {
                    xcmbDistanceUnit.Items.Add(item);
                }

                // Selects by display text: if Value's key maps to the text "m", the item "m" is
                // selected. A Value missing from the dictionary throws before Tag is updated.
                xcmbDistanceUnit.SelectedItem = distanceUnit.OptionsWithKeyValue[distanceUnit.Value].ToString();
                                
                xcmbDistanceUnit.Tag = distanceUnit;
            }
            finally
            {
                xcmbDistanceUnit.SelectionChangeCommitted += new EventHandler(xcmbDistanceUnit_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Only true is passed on to the dialog; false does nothing, and any exception, such as a
        /// parent that is not a PreferencesDialogView, is swallowed.
        /// </summary>
        public void SetEnableStateOfApply(bool isEnable)
        {
            try
            {
                if (isEnable && ParentForm != null)
                {
                    (ParentForm as PreferencesDialogView).SetApplyButton(isEnable);
                }
            }
            catch { }
        }

        public void SetFileSavePath(VariableDataElement<string> fileSavePath)
        {
            // The TextChanged handler is detached while the stored value is loaded, so a load or
            // an Escape reset does not mark the presenter dirty.
            xtxtFileSavePath.TextChanged -= new EventHandler(xtxtFileSavePath_TextChanged);
            try
            {
                // Text is assigned before Tag, so ProcessCmdKey and the Validating handler only
                // see the new element after the text is in place.
                xtxtFileSavePath.Text = fileSavePath.Value;
                xtxtFileSavePath.Tag = fileSavePath;
            }
            finally
            {
                xtxtFileSavePath.TextChanged += new EventHandler(xtxtFileSavePath_TextChanged);
            }
        }

        public void SetFileFunctionality(VariableDataElement<bool> enableFileFunctionality)
        {
            // Checked is assigned before Tag. On the first load Tag is still null, so a
            // CheckedChanged raised here saves nothing; on a later load a changed value is saved
            // into the previous element.
            xchkFileFunctionality.Checked = enableFileFunctionality.Value;
            xchkFileFunctionality.Tag = enableFileFunctionality;

            // Path, browse, report and SOR controls follow the stored value, so clearing it
            // disables all four.
            xtxtFileSavePath.Enabled = enableFileFunctionality.Value;
            xbtnBrowserDialog.Enabled = enableFileFunctionality.Value;
            xchkSaveReport.Enabled = enableFileFunctionality.Value;
            xchkExportSOR.Enabled = enableFileFunctionality.Value;
        }

        public void SetReportSaving(VariableDataElement<bool> enableReportSaving)
        {
            // As in SetFileFunctionality, Checked is written before Tag, so the handler sees the
            // previous element, if any.
            xchkSaveReport.Checked = enableReportSaving.Value;
            xchkSaveReport.Tag = enableReportSaving;
        }

        public void SetSoundNotifications(VariableDataElement<bool> enableSoundNotifications)
        {
            xchkSoundNotifications.Checked = enableSoundNotifications.Value;
            xchkSoundNotifications.Tag = enableSoundNotifications;
        }

        /// <summary>
        /// Only the exact name "File Save Path" is handled; any other name is ignored.
        /// </summary>
        public void SetFocusToElement(string element)
        {
            switch (element)
            {
                case "File Save Path":
                    xtxtFileSavePath.Focus();
                    break;
            }
        }

        #endregion

        #region Public Properties

        #region IMvpView members
        public IMvpPresenter MvpPresenter
        {
            get { return presenter; }
            // Stored with an as-cast, so a presenter of another type is kept as null.
            set { presenter = value as IMvpPresenterGeneral; }
        }

        public Control Control
        {
            // Returns the view itself as the control to host.
            get { return this; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Same Tag-based save pattern as the other checkboxes; errors are shown with an error
        /// icon.
        /// </summary>
        private void xchkExportSOR_CheckedChanged(object sender, EventArgs e)
        {
            VariableDataElement<bool> exportSOR = xchkExportSOR.Tag as VariableDataElement<bool>;
            string errorMessage = string.Empty;

            if (exportSOR != null)
            {
                bool toggleState = xchkExportSOR.Checked;

                if (!exportSOR.ValidateAndSaveData(exportSOR, toggleState, out errorMessage))
                {
                    MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enabled is not set here; SetFileFunctionality controls it.
        /// </summary>
        public void SetExportSOR(VariableDataElement<bool> exportSOR)
        {
            xchkExportSOR.Checked = exportSOR.Value;
            xchkExportSOR.Tag = exportSOR;
        }
    }
}
