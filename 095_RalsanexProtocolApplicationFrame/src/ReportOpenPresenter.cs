/*
 * Lists report files from the selected drive and opens the chosen one through DriveUtility. The
 * constructor builds a Reports folder path under the user's documents path and creates that folder
 * if it is missing. Drive detection updates fill the media selector and rebuild the file list.
 * User file management updates rebuild the list only when the changed drive is the one shown.
 * Picking a media entry passes the drive name to the drive detection controller. The open button
 * stays unavailable until a row is clicked, and it is reset after every rebuild.
 */
namespace Ralsanex.Protocol.Application.Framework {
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework.Properties;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using System.IO;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public class ReportOpenPresenter : DbModelApplicationViewPresenter {
        /// <summary>
        /// Builds "pdf|html|txt"; UpdateFilesView passes it to DriveUtility.GetFiles with '|' as
        /// the separator.
        /// </summary>
        private static readonly string m_fileTypeExtensions = string.Format("{0}|{1}|{2}", "pdf", "html", "txt");

        // File name column
        private const int FILE_NAME_COLUMN = 0;
        // File extension column
        private const int FILE_EXTENSION_COLUMN = 1;
        // Full path and file name column
        private const int FULL_FILE_NAME_COLUMN = 2;

        private  IStringListViewViewItemPresenter m_fileListViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_openButtonViewItemPresenter;

        /// <summary>
        /// UpdateOpenButtonState chooses between these two shared states: Unavailable before a row
        /// is clicked, and Editable after.
        /// </summary>
        private static readonly DbDataState m_unavailableState =
            new DbDataState { State = DataState.Unavailable };

        private static readonly DbDataState m_editableState =
            new DbDataState { State = DataState.Editable };

        private IReportOpenView View { get; set; }
        private IReportOpenModelProvider ModelProvider { get; set; }

        private IDbDriveDetailsModel m_currentSelectedMedia;

        private readonly string m_internalFlashReportsDirectoryPath;

        public ReportOpenPresenter(IReportOpenView view
                                , IReportOpenModelProvider modelProvider
                                , IModelDistributionManagerFactory modelDistributionManager
                                , IViewItemPresenterFactory viewItemPresenterFactory
                                , IClientApplicationInfo applicationInfo)
            : base(view, modelDistributionManager, viewItemPresenterFactory) {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");

            View = view;
            ModelProvider = modelProvider;
            // For example, a documents path of D:\Docs gives D:\Docs\Reports; if CreateDirectory
            // throws, the constructor fails with it.
            m_internalFlashReportsDirectoryPath = Path.Combine(applicationInfo.UserDocumentsPath, @"Reports");

            //Create Directory if Necessary
            if (!Directory.Exists(m_internalFlashReportsDirectoryPath))
            {
                Directory.CreateDirectory(m_internalFlashReportsDirectoryPath);
            }
        }

        protected sealed override void OnRegisterViewItemPresenter() {
            //Connect View item presenters
            m_fileListViewItemPresenter =
                ViewItemPresenterFactory.CreateStringListViewViewItemPresenter(View.FileListViewItem, OnFileListRowClicked);
            // UpdateFilesView and UpdateOpenButtonState use both presenter fields without null
            // checks, so the presenters must be created before those methods run.
            m_openButtonViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.OpenButtonViewItem, OnOpenButtonPressed);

            RegisterViewItemPresenter(m_fileListViewItemPresenter);
            RegisterViewItemPresenter(m_openButtonViewItemPresenter);
        }

        private void OnOpenButtonPressed() {
            // An index of -1 means no row is selected, so pressing the button then does nothing.
            if (View.FileListViewItem.SelectedIndex != -1) {
                try {
                    // Reads the full path stored in the selected row's third sub-item by
                    // UpdateFilesView, not the displayed name.
                    DriveUtility.OpenFile(View.FileListViewItem[View.FileListViewItem.SelectedIndex][FULL_FILE_NAME_COLUMN].Text);
                } catch (Exception ex) {
                    // The guard's actions run (it is logged), then the user is told.
                    Guard.Warn(ex);
                    // The failure message shows the same full path, and the exception is not
                    // rethrown, so the page stays usable.
                    MessageBox.ShowWithKeypadNavigation(
                        string.Format(LanguageResources.OpenFileFailed,
                        View.FileListViewItem[View.FileListViewItem.SelectedIndex][FULL_FILE_NAME_COLUMN].Text),
                        LanguageResources.OpenFileFailedTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        #region View & Model Connectors

        protected sealed override void OnApplicationConnectModels() {
            // Both models are delivered instantly, each to its own handler.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DriveDetectionModelID).At(DeliveryRate.Instant).To(OnDriveDetectionModelHandler));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.UserFileManagementModelID).At(DeliveryRate.Instant).To(OnUserFileManagementModelHandler));
        }

        protected override void OnApplicationConnectView() {
            View.MediaSelectorListViewItem.SelectionChanged += MediaSelectorListViewItemSelectionChanged;
            // The button starts unavailable until a file row is clicked.
            UpdateOpenButtonState(false);
        }

        protected override void OnApplicationDisconnectView() {
            View.MediaSelectorListViewItem.SelectionChanged -= MediaSelectorListViewItemSelectionChanged;
            m_fileListViewItemPresenter = null;

        }

        #endregion

        #region View Event Handling

        private void OnFileListRowClicked(string fileName) {
            // Any row click enables the button. The clicked file name is unused, because opening
            // reads the current selection instead.
            UpdateOpenButtonState(true);
        }

        private void MediaSelectorListViewItemSelectionChanged(object sender, EventArgs e) {
            // Only forwards the chosen drive name; the file list is rebuilt by the model handlers,
            // not here.
            ModelProvider.DriveDetectionModelCtrl.SetCurrentSelectedDrive(View.MediaSelectorListViewItem.SelectedEntryText);
        }

        #endregion

        #region Model Event Handling

        private void OnDriveDetectionModelHandler(IModelID modelID, IDbObject dataModel) {
            IDbDriveDetectionModel model = (IDbDriveDetectionModel)dataModel;

            System.Collections.Generic.IList<string> driveNameList = new System.Collections.Generic.List<string>();

            // Collects the names of every available drive, in model order, for the media selector.
            foreach (IDbDriveDetailsModel driveDetailsModel in model.AvailableDrivesDetails.AvailableList)
            {
                driveNameList.Add(driveDetailsModel.DriveName.Value);
            }

            // The model's current drive replaces the cached one when nothing is cached yet or the
            // names differ; for example, a cached drive A and a model drive B switch the cache to
            // B.
            if (m_currentSelectedMedia == null || !m_currentSelectedMedia.DriveName.Value.Equals(model.AvailableDrivesDetails.Value.DriveName.Value))
            {
                m_currentSelectedMedia = model.AvailableDrivesDetails.Value;
                UpdateFilesView();
            }

            // Must follow the cache update, because UpdateMediaSelector selects the entry that
            // matches m_currentSelectedMedia's name.
            UpdateMediaSelector(driveNameList);
            // Rebuilt after the selector update, so the SelectedEntryIndex check in
            // UpdateFilesView sees the newly selected entry.
            UpdateFilesView();
        }

        private void OnUserFileManagementModelHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbUserFileManagementModel model = (IDbUserFileManagementModel)dataModel;
            // Before any drive model has arrived the cache is null and the update is ignored;
            // otherwise only a change on the shown drive triggers a rebuild.
            if (m_currentSelectedMedia != null && m_currentSelectedMedia.DriveName.Value.Equals(model.DetailsOfChangedDrive.Value.DriveName.Value))
            {
                UpdateFilesView();
            }
        }

        #endregion

        #region View Updating
        private void UpdateMediaSelector(System.Collections.Generic.IList<string> driveNameList)
        {
            View.MediaSelectorListViewItem.SetEntryList(driveNameList);
            // Selects the entry by its text, so m_currentSelectedMedia must already be set when
            // this runs.
            View.MediaSelectorListViewItem.SelectedEntryText = m_currentSelectedMedia.DriveName.Value;
            
        }

        private void UpdateFilesView()
        {
            // The list is always cleared first, so with no media entry selected (index -1) it
            // stays empty.
            m_fileListViewItemPresenter.Clear();

            if (View.MediaSelectorListViewItem.SelectedEntryIndex != -1)
            {
                // Resolves the folder to list from the current drive and the Reports path built in
                // the constructor.
                DirectoryInfo directoryInfo = DriveUtility.GetCurrentDriveDirectoryInfo(m_currentSelectedMedia, m_internalFlashReportsDirectoryPath);
                FileInfo[] fileInfos = DriveUtility.GetFiles(directoryInfo, m_fileTypeExtensions, new[] { '|' });

                foreach (var file in fileInfos)
                {
                    // There is one sub-item for each column constant; the third holds the full
                    // path that OnOpenButtonPressed opens, although the page defines only two
                    // headers.
                    XListViewSubItem[] xlistViewItemSubItems = new XListViewSubItem[3];
                    
                    #region File naming
                    // For example, D:\Reports\run1.pdf is shown as run1.
                    xlistViewItemSubItems[FILE_NAME_COLUMN] = new XListViewSubItem
                    {
                        Text = Path.GetFileNameWithoutExtension(file.FullName)
                    };
                    #endregion File naming

                    #region Filetype naming
                    // FileInfo.Extension keeps the leading dot, so the Format column shows ".pdf".
                    xlistViewItemSubItems[FILE_EXTENSION_COLUMN] = new XListViewSubItem
                    {
                        Text = file.Extension
                    };
                    #endregion Filetype naming

                    #region Full Filename
                    xlistViewItemSubItems[FULL_FILE_NAME_COLUMN] = new XListViewSubItem
                    {
                        Text = file.FullName
                    };
                    #endregion Full Filename

                    m_fileListViewItemPresenter.AddRow(new XListViewItem(xlistViewItemSubItems));
                }
            }
            // Runs after every rebuild, including one that leaves the list empty, so a new row
            // click is needed to enable opening.
            UpdateOpenButtonState(false);
        }

        private void UpdateOpenButtonState(bool isEditable) {
            if (isEditable) {
                m_openButtonViewItemPresenter.SetDbData(m_editableState);
            } else {
                m_openButtonViewItemPresenter.SetDbData(m_unavailableState);
            }
        }
        #endregion
    }
}
