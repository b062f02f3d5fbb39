/*
 * Drives a screen that saves the current configuration to a file, loads it back, and restores
 * factory defaults on request. Model deliveries fill the drive list, the file list and a default
 * file name. The active-unit monitor and the selection-unit info are each handled once and then
 * unsubscribed. Button handlers, the file-name validator and the file-list click all update the
 * Save and Load buttons through shared Editable and Unavailable state objects. Save and Load build
 * their path from the selected drive's directory plus the name shown in the text box, so both
 * depend on what the view currently shows.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using System.Diagnostics.CodeAnalysis;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Framework.Properties;
    using Ralsanex.Kernos.Windows.Controls;
    using ApplicationCorePropertiesStrings = Ralsanex.Protocol.Application.Core.Properties.LanguageResources;
    using ClientFrameworkTypes = Ralsanex.Protocol.Client.Framework.Types;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Presenter for the save/load/restore screen; the view item presenters it creates in
    /// OnRegisterViewItemPresenter are needed by every later handler that touches the buttons or
    /// file list.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Software is in development")]
    public class SaveAndLoadConfigurationPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Extension without the dot; used for the default name, the validity check in
        /// FileNameChanged and the file search pattern.
        /// </summary>
        private const string ToolboxConfigurationFileType = "cfgt";
        /// <summary>
        /// Passed to the text input manager as the maximum length of the entered name.
        /// </summary>
        private const int MaxFileNameLength = 128;

        /// <summary>
        /// Shared state objects handed to both button presenters; Editable enables a button and
        /// Unavailable disables it.
        /// </summary>
        private static readonly DbDataState UnavailableState = new DbDataState { State = DataState.Unavailable };
        private static readonly DbDataState EditableState = new DbDataState { State = DataState.Editable };
        /// <summary>
        /// Last default name built from the selection unit's name; OnSaveButtonPressed compares
        /// against it to decide whether to advance the suffix.
        /// </summary>
        private string m_defaultFileName;
        /// <summary>
        /// Static, so the counter is shared by every instance of this presenter; it starts at 1 and
        /// only OnSaveButtonPressed increases it.
        /// </summary>
        private static uint DefaultFileSuffix = 1;
        /// <summary>
        /// Model id looked up from the active scenario manager; kept so the one-shot subscription
        /// can be removed by id once delivered.
        /// </summary>
        private IModelID m_dbSelectionUnitInfoId;
        /// <summary>
        /// Drive chosen in the last delivered drive detection model; it changes only when that
        /// model is delivered, not when the selector changes.
        /// </summary>
        private IDbDriveDetailsModel m_currentSelectedMedia;

        private string FixedDriveFilePathDirectory { get; set; }
        private ISaveAndLoadConfigurationView View { get; set; }
        private ISaveAndLoadModelProvider ModelProvider { get; set; }
        private ISaveAndLoadLayoutParam LayoutParam { get; set; }

        private IDbDataBoolBooleanViewItemPresenter RestoreFactoryDefaultCheckboxViewItemPresenter { get; set; }
        private IDbDataButtonViewItemPresenter RestoreFactoryDefaultButtonViewItemPresenter { get; set; }
        private IDbDataButtonViewItemPresenter SaveButtonViewItemPresenter { get; set; }
        private IDbDataButtonViewItemPresenter LoadButtonViewItemPresenter { get; set; }
        private IStringListViewViewItemPresenter FileListViewItemPresenter { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SaveAndLoadConfigurationPresenter(
            ISaveAndLoadConfigurationView view,
            ISaveAndLoadModelProvider modelProvider, 
            ISaveAndLoadLayoutParam layoutParam, 
            IModelDistributionManagerFactory modelDistributionManagerFactory, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IClientApplicationInfo applicationInfo
            )
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only these two are null-checked here; view and factories go to the base constructor.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            // The "Configuration" folder under the user's documents path; it is combined with the
            // selected drive when building file paths.
            FixedDriveFilePathDirectory = Path.Combine(applicationInfo.UserDocumentsPath, "Configuration");
            if (!(Directory.Exists(FixedDriveFilePathDirectory)))
            {
                // Creates the folder on first use so later directory lookups find it.
                Directory.CreateDirectory(FixedDriveFilePathDirectory);
            }
        }


        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each view item is paired with the handler that runs when the user acts on it.
            RestoreFactoryDefaultCheckboxViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.RestoreFactoryDefaultCheckBoxViewItem, OnRestoreFactoryDefaultCheckChanged);
            RestoreFactoryDefaultButtonViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.RestoreFactoryDefaultButtonViewItem, OnRestoreFactoryDefaultButtonPressed);
            SaveButtonViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.SaveButtonViewItem, OnSaveButtonPressed);
            LoadButtonViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.LoadButtonViewItem, OnLoadButtonPressed);
            FileListViewItemPresenter = this.ViewItemPresenterFactory.CreateStringListViewViewItemPresenter(View.FileListViewItem, OnFileListRowClicked);

            // Registration hands each item presenter to the base presenter.
            RegisterViewItemPresenter(RestoreFactoryDefaultCheckboxViewItemPresenter);
            RegisterViewItemPresenter(RestoreFactoryDefaultButtonViewItemPresenter);
            RegisterViewItemPresenter(SaveButtonViewItemPresenter);
            RegisterViewItemPresenter(LoadButtonViewItemPresenter);
            RegisterViewItemPresenter(FileListViewItemPresenter);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected override void OnApplicationConnectView()
        {
            var keyboardFactory = new VirtualKeyboardFactory();
            // Attaches a virtual keyboard to the name box with the given pattern string, the
            // 128-character limit and FileNameChanged as the validation callback.
            View.FileNameTextViewItem.SetInputManager(keyboardFactory.CreateStringTextInputManager("X123{[*]}(\\.cfgt)", MaxFileNameLength, LanguageResources.FileName, FileNameChanged, KeypadMap.FullKeyboardNumpad));
            // Detached again in OnApplicationDisconnectView.
            View.MediaSelectorListViewItem.SelectionChanged += MediaSelectorListViewItem_SelectionChanged;

            // Both buttons start disabled until a default name arrives, a valid name is typed or a
            // file is picked; this needs the button presenters already created.
            UpdateSaveButtonStates(false);
            UpdateLoadButtonStates(false);
        }

        protected override void OnApplicationDisconnectView()
        {
            // Unhooking the event stops drive changes from reaching this presenter after the view
            // disconnects.
            View.MediaSelectorListViewItem.SelectionChanged -= MediaSelectorListViewItem_SelectionChanged;
            RestoreFactoryDefaultCheckboxViewItemPresenter = null;
            RestoreFactoryDefaultButtonViewItemPresenter = null;
            SaveButtonViewItemPresenter = null;
            LoadButtonViewItemPresenter = null;
            FileListViewItemPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // All three models are delivered instantly; only the active-unit monitor subscription
            // is later replaced by one for selection-unit info.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DbShellInitializationSettingsID).To(OnFactoryDefaultSettingsReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DbActiveUnitMonitorID).To(OnActiveUnitMonitorReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DriveDetectionModelID).To(OnDriveDetectionModelReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Rebuilds the drive selector and the file list each time drive detection data arrives.
        /// </summary>
        private void OnDriveDetectionModelReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDriveDetectionModel driveDetectionModel = (IDbDriveDetectionModel)dataModel;

            IList<string> driveNameList = new List<string>();
            foreach (IDbDriveDetailsModel detailsModel in driveDetectionModel.AvailableDrivesDetails.AvailableList)
            {
                driveNameList.Add(detailsModel.DriveName.Value);
            }
            
            // Set before UpdateMediaSelectorList, which reads its drive name to select the entry,
            // and before UpdateFilesView, which lists that drive's files.
            m_currentSelectedMedia = driveDetectionModel.AvailableDrivesDetails.Value;

            UpdateMediaSelectorList(driveNameList);

            UpdateFilesView();
        }

        /// <summary>
        /// One-shot handler: it finds the selection-unit info for the active scenario manager,
        /// subscribes to it and removes its own subscription.
        /// </summary>
        private void OnActiveUnitMonitorReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbActiveUnitMonitor activeUnitMonitor = dataModel as IDbActiveUnitMonitor;
            Guard.ThrowIfTrue(activeUnitMonitor == null, new ApplicationException("dataModel must be of type IDbActiveUnitMonitor"));

            IDbData<ClientFrameworkTypes.OrganizationID> currentlyActivatedScenarioManager = activeUnitMonitor.CurrentlyActivatedScenarioManager;
            m_dbSelectionUnitInfoId = ModelProvider.SelectionUnitInfoProviderOperation.GetSelectionUnitInfoModelID(currentlyActivatedScenarioManager.Value);
            ModelDistributionOrder.Add(Distribution.Of(m_dbSelectionUnitInfoId).To(OnSelectionUnitInfoReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Remove(ModelProvider.DbActiveUnitMonitorID);
            // Add and Remove only take effect once ApplyOrderModifications is called.
            ModelDistributionOrder.ApplyOrderModifications();
        }

        /// <summary>
        /// Fills in a default name only when the name box is still empty, so a name the user
        /// already typed or picked is kept; then it unsubscribes itself.
        /// </summary>
        private void OnSelectionUnitInfoReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbSelectionUnitInfo dbSelectionUnitInfo = dataModel as IDbSelectionUnitInfo;
            Guard.ThrowIfTrue(dbSelectionUnitInfo == null, new ApplicationException("dataModel must be of type IDbSelectionUnitInfo"));

            if (View.FileNameTextViewItem.Text == string.Empty)
            {
                m_defaultFileName = BuildDefaultFileName(dbSelectionUnitInfo.Name.Value);
                View.FileNameTextViewItem.Text = m_defaultFileName;
                // A built default name always passes the length rule in FileNameChanged, so Save
                // can be enabled directly.
                UpdateSaveButtonStates(true);
            }

            ModelDistributionOrder.Remove(m_dbSelectionUnitInfoId);
            ModelDistributionOrder.ApplyOrderModifications();
        }

        /// <summary>
        /// Replaces backslashes, slashes and spaces with underscores, then appends "_", the shared
        /// suffix and ".cfgt"; for example "Unit A/B" with suffix 1 gives "Unit_A_B_1.cfgt".
        /// </summary>
        private static string BuildDefaultFileName(string testApplicationName)
        {
            StringBuilder defaultFileName = new StringBuilder(testApplicationName);
            defaultFileName = defaultFileName.Replace('\\', '_');
            defaultFileName = defaultFileName.Replace('/', '_');
            defaultFileName = defaultFileName.Replace(' ', '_');
            defaultFileName.Append("_");
            defaultFileName.Append(DefaultFileSuffix);
            defaultFileName.Append(".");
            defaultFileName.Append(ToolboxConfigurationFileType);
            return defaultFileName.ToString();
        }

        /// <summary>
        /// Binds the checkbox to the stored ConfirmationRequiredBeforeRestore value.
        /// </summary>
        private void OnFactoryDefaultSettingsReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbShellInitializationSettings dbFactoryDefaultSettings = dataModel as IDbShellInitializationSettings;
            Guard.ThrowIfTrue(dbFactoryDefaultSettings == null, new ApplicationException("dataModel must be of type IDbFactoryDefaultSettings"));
            RestoreFactoryDefaultCheckboxViewItemPresenter.SetDbData(dbFactoryDefaultSettings.ConfirmationRequiredBeforeRestore);
        }

        private void UpdateMediaSelectorList(IList<string> driveNameList)
        {
            View.MediaSelectorListViewItem.SetEntryList(driveNameList);
            View.MediaSelectorListViewItem.SelectedEntryText = m_currentSelectedMedia.DriveName.Value;
        }

        /// <summary>
        /// Shows a marquee wait form while saving; the finally block closes and disposes it even if
        /// Save throws.
        /// </summary>
        private void OnSaveButtonPressed()
        {
            var progress = new WaitProgressMessageBoxForm(LanguageResources.SavingConfiguration, 0, 100);
            progress.Style = ProgressBarStyle.Marquee;
            progress.Show();

            try
            {
                string filePath = GetCurrentFilePath();
                if (ModelProvider.SaveAndLoadOperation.Save(filePath) == true)
                {
                    var fileName = Path.GetFileName(filePath);

                    // Refreshes and selects the row only for a new file; overwriting an existing
                    // file leaves the list as it is.
                    if (!FileListViewItemPresenter.ContainsRow(fileName))
                    {
                        UpdateFilesView();
                        FileListViewItemPresenter.SelectRow(fileName);
                        UpdateLoadButtonStates(true);
                    }

                    // The suffix advances only when the saved name equals the default name built
                    // earlier, so the next default name built gets a new number.
                    if (fileName == m_defaultFileName)
                    {
                        DefaultFileSuffix++;
                    }
                }
            }
            finally
            {
                progress.Close();
                progress.Dispose();
            }
        }

        /// <summary>
        /// On a successful load the default layout is reloaded, and the wait form is closed before
        /// the modal success message so it is not left showing behind it.
        /// </summary>
        private void OnLoadButtonPressed()
        {
            var progress = new WaitProgressMessageBoxForm(LanguageResources.LoadingConfiguration, 0, 100);
            progress.Style = ProgressBarStyle.Marquee;
            progress.Show();

            try
            {
                if (ModelProvider.SaveAndLoadOperation.Load(GetCurrentFilePath()) == true)
                {
                    LayoutParam.LoadDefaultView();
                    progress.Close();
                    progress.Dispose();

                    MessageBox.ShowWithKeypadNavigation(LanguageResources.LoadSuccessful, LanguageResources.LoadSuccessfulTitle, LanguageResources.SaveAndLoad, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                progress.Close();
                progress.Dispose();
            }
        }

        /// <summary>
        /// Nothing changes unless the user answers Yes; then settings, user snapshots and the
        /// current test template are reset in that order.
        /// </summary>
        private void OnRestoreFactoryDefaultButtonPressed()
        {
            DialogResult result = MessageBox.ShowWithKeypadNavigation(ApplicationCorePropertiesStrings.RestoreDefaultQuestion, ApplicationCorePropertiesStrings.RestoreDefault, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                ModelProvider.RestoreDefaultOperation.RestoreAllSettings();
                ModelProvider.TestOperation.DeleteAllUserSnapshots();
                ModelProvider.TestPortalSetupOperation.ResetCurrentTestTemplateToFactoryDefault();
            }
        }

        /// <summary>
        /// Writes the checkbox value back to the shell initialization settings.
        /// </summary>
        private void OnRestoreFactoryDefaultCheckChanged(bool checkedValue)
        {
            ModelProvider.DbShellInitializationSettingsOperation.ConfirmationRequiredBeforeRestore = checkedValue;
        }

        /// <summary>
        /// Validation callback for the name box: a name is valid only when longer than five
        /// characters (4 for "cfgt" plus 1), so "a.cfgt" (6) passes and ".cfgt" (5) fails.
        /// </summary>
        private void FileNameChanged(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > ToolboxConfigurationFileType.Length + 1;
            UpdateSaveButtonStates(args.IsValid);

            // An exact match with an existing row selects that row and enables Load; any other
            // text clears the selection and disables Load.
            if (FileListViewItemPresenter.ContainsRow(args.EnteredValue) == true)
            {
                FileListViewItemPresenter.SelectRow(args.EnteredValue);
                UpdateLoadButtonStates(true);
            }
            else
            {
                FileListViewItemPresenter.UnselectRow();
                UpdateLoadButtonStates(false);
            }
        }

        /// <summary>
        /// Picking a listed file copies its name into the box and enables both buttons, since the
        /// name is known to exist.
        /// </summary>
        private void OnFileListRowClicked(string fileName)
        {
            View.FileNameTextViewItem.Text = fileName;
            UpdateSaveButtonStates(true);
            UpdateLoadButtonStates(true);
        }

        /// <summary>
        /// Tells the drive controller which drive was chosen, then relists files using
        /// m_currentSelectedMedia.
        /// </summary>
        private void MediaSelectorListViewItem_SelectionChanged(object sender, EventArgs e)
        {
            ModelProvider.DriveDetectionModelCtrl.SetCurrentSelectedDrive(View.MediaSelectorListViewItem.SelectedEntryText);
            UpdateFilesView();
        }

        /// <summary>
        /// Clears the list first, so on failure it stays empty and the user sees a warning instead
        /// of an exception.
        /// </summary>
        private void UpdateFilesView()
        {
            FileListViewItemPresenter.Clear();

            try
            {
                DirectoryInfo currentDirectory = DriveUtility.GetCurrentDriveDirectoryInfo(m_currentSelectedMedia, FixedDriveFilePathDirectory);
                // Only .cfgt files directly in that directory are listed; subfolders are not
                // searched.
                FileInfo[] fileList = currentDirectory.GetFiles("*.cfgt", SearchOption.TopDirectoryOnly);
                foreach (FileInfo file in fileList)
                {
                    FileListViewItemPresenter.AddRow(file.Name);
                }
            }
            catch (Exception ex)
            {
                Guard.Warn(ex);
                MessageBox.ShowWithKeypadNavigation(LanguageResources.ErrorWhileGettingFile, LanguageResources.ErrorOccurredTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void UpdateSaveButtonStates(bool isEditable)
        {
            SaveButtonViewItemPresenter.SetDbData(isEditable ? EditableState : UnavailableState);
        }

        private void UpdateLoadButtonStates(bool isEditable)
        {
            LoadButtonViewItemPresenter.SetDbData(isEditable ? EditableState : UnavailableState);
        }

        /// <summary>
        /// Uses whatever text the name box holds, without re-checking it here.
        /// </summary>
        private string GetCurrentFilePath()
        {
            DirectoryInfo currentDirectory = DriveUtility.GetCurrentDriveDirectoryInfo(m_currentSelectedMedia, FixedDriveFilePathDirectory);
            return Path.Combine(currentDirectory.FullName, View.FileNameTextViewItem.Text);
        }
    }
}
