/*
 * Runs an import/export page that lists the user files of one chosen type on one chosen drive, and
 * lets the user check rows to copy them to another drive or delete them. Drive detection and file
 * management models arrive through instant distributions. Those handlers track the current drive,
 * refresh the file list and rebuild both drive selectors. The file type selector sets a folder, an
 * extension filter and progress messages, which the list refresh and the copy and delete handlers
 * then read. The button states follow the checked-row count and the copy destinations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ImportAndExportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Constants

        /// <summary>
        /// Sub-item indexes of each file row; column 2 holds the full path, which is what the copy
        /// and delete requests are given.
        /// </summary>
        private const int FILE_NAME_COLUMN = 0;
        private const int FILE_EXTENSION_COLUMN = 1;
        private const int FULL_FILE_NAME_COLUMN = 2;

        /// <summary>
        /// Shared static state objects; the button presenters are switched between them through
        /// SetDbData rather than being given new instances each time.
        /// </summary>
        private static readonly DbDataState m_unavailableState =
            new DbDataState {State = DataState.Unavailable};

        private static readonly DbDataState m_editableState =
            new DbDataState {State = DataState.Editable};

        #endregion

        #region Private Fields

        private IDbDataButtonViewItemPresenter m_selectUnselectAllButtonViewItemPresenter;
        private IStringListViewViewItemPresenter m_fileListViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_copyButtonViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_deleteButtonViewItemPresenter;
        /// <summary>
        /// Select-all toggle flag: true means the next press unchecks every row; it is reset when
        /// the user picks another drive.
        /// </summary>
        private bool m_allRowChecked;
        private readonly IImportAndExportLayoutParam m_layoutParam;
        /// <summary>
        /// Folder under the user documents path for the current file type; it is used both to list
        /// files on a non-removable drive and as the copy destination for one.
        /// </summary>
        private string m_currentFixedDirectoryPath;
        private readonly IClientApplicationInfo m_applicationInfo;
        /// <summary>
        /// Extensions without dots joined by '|', such as "pdf|html|txt", later split on '|' when
        /// files are gathered.
        /// </summary>
        private string m_currentFileTypeExtensions;
        private string m_msgWhenEngagingACopy;
        private string m_msgWhenEngagingADelete;
        /// <summary>
        /// Drive whose files are shown; it stays null until the first drive detection model
        /// arrives.
        /// </summary>
        private IDbDriveDetailsModel m_currentSelectedMedia;
        /// <summary>
        /// Last detected drive list, searched by name to resolve the copy destination.
        /// </summary>
        private IList<IDbDriveDetailsModel> m_drives;

        #endregion

        #region Constructor and Properties

        private IImportAndExportView View { get; set; }
        private IImportAndExportModelProvider ModelProvider { get; set; }

        public ImportAndExportPresenter(IImportAndExportView view,
                                        IImportAndExportModelProvider modelProvider,
                                        IImportAndExportLayoutParam layoutParam,
                                        IModelDistributionManagerFactory modelDistributionManager,
                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                        IClientApplicationInfo applicationInfo)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");

            View = view;
            ModelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_applicationInfo = applicationInfo;

            // Creates the Configuration folder and the Reports\Images folder up front, because
            // these are the fixed folders the file type selector points at. CreateDirectory also
            // creates the missing Reports parent.
            if (!Directory.Exists(Path.Combine(m_applicationInfo.UserDocumentsPath, "Configuration")))
            {
                Directory.CreateDirectory(Path.Combine(m_applicationInfo.UserDocumentsPath, "Configuration"));
            }

            if (!Directory.Exists(Path.Combine(Path.Combine(m_applicationInfo.UserDocumentsPath, "Reports"), "Images")))
            {
                Directory.CreateDirectory(Path.Combine(Path.Combine(m_applicationInfo.UserDocumentsPath, "Reports"), "Images"));
            }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Wraps the four view items in presenters. The file list reports check changes to
        /// OnFileListCheckEvents, and each button routes its press to its handler.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            //Button
            m_selectUnselectAllButtonViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.SelectUnselectAllButtonViewItem,
                                                                             OnSelectUnselectAllButtonPressed);

            m_fileListViewItemPresenter =
                ViewItemPresenterFactory.CreateStringListViewViewItemPresenter(View.FileListViewItem,
                                                                               OnFileListCheckEvents);

            m_copyButtonViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.CopyButtonViewItem,
                                                                             OnCopyButtonPressed);

            m_deleteButtonViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.DeleteButtonViewItem,
                                                                             OnDeleteButtonPressed);
            
            //Register View Item Presenters
            RegisterViewItemPresenter(m_selectUnselectAllButtonViewItemPresenter);
            RegisterViewItemPresenter(m_fileListViewItemPresenter);
            RegisterViewItemPresenter(m_copyButtonViewItemPresenter);
            RegisterViewItemPresenter(m_deleteButtonViewItemPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            // The two selectors are hooked as raw events rather than through view item presenters,
            // so they are unhooked by hand on disconnect.
            View.MediaSelectorListViewItem.SelectionChanged += MediaSelectorListViewItemSelectionChanged;
            View.FileTypeListViewItem.SelectionChanged += FileTypeListViewItemSelectionChanged;
        }

        protected override void OnApplicationDisconnectView()
        {
            View.MediaSelectorListViewItem.SelectionChanged -= MediaSelectorListViewItemSelectionChanged;
            View.FileTypeListViewItem.SelectionChanged -= FileTypeListViewItemSelectionChanged;
          
            // Drops the presenter references along with the event handlers once the view is
            // disconnected.
            m_selectUnselectAllButtonViewItemPresenter = null;
            m_fileListViewItemPresenter = null;
            m_copyButtonViewItemPresenter = null;
            m_deleteButtonViewItemPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Both models are delivered instantly to their handlers. The file type selector is
            // initialised here so the folder and extension fields are set before UpdateFilesView
            // reads them.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.DriveDetectionModelID)
                                                   .At(DeliveryRate.Instant)
                                                   .To(OnDriveDetectionModelHandler));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.UserFileManagementModelID)
                                                   .At(DeliveryRate.Instant)
                                                   .To(OnUserFileManagementModelHandler));         

            InitializeFileTypeSelector();
        }

        #endregion

        #region Model Events Handler

        /// <summary>
        /// The drive list is rebuilt on every delivery, but the file list is reloaded only when the
        /// model's current drive differs by name from the one shown. The first delivery, with no
        /// drive shown yet, always reloads.
        /// </summary>
        private void OnDriveDetectionModelHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDriveDetectionModel model = (IDbDriveDetectionModel)dataModel;

            m_drives = model.AvailableDrivesDetails.AvailableList;

            IList<string> driveList = new List<string>();
            foreach (IDbDriveDetailsModel drive in m_drives)
            {
                driveList.Add(drive.DriveName.Value);
            }

            // For example, if "E:" is shown and the model's current drive is still "E:", the file
            // list and its check marks are left as they are.
            if (m_currentSelectedMedia == null || !m_currentSelectedMedia.DriveName.Value.Equals(
                model.AvailableDrivesDetails.Value.DriveName.Value))
            {
                m_currentSelectedMedia = model.AvailableDrivesDetails.Value;
                UpdateFilesView();
            }

            // The media selector is updated first because the copy-to list is built by removing
            // whatever that selector now shows.
            UpdateMediaSelector(driveList);
            UpdateCopyToMediaSelector(driveList);
        }

        /// <summary>
        /// Only a change on the drive currently shown forces a reload; changes reported for other
        /// drives are ignored.
        /// </summary>
        private void OnUserFileManagementModelHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbUserFileManagementModel model = (IDbUserFileManagementModel)dataModel;

            if (m_currentSelectedMedia != null && m_currentSelectedMedia.DriveName.Value.Equals(model.DetailsOfChangedDrive.Value.DriveName.Value))
            {
                UpdateFilesView();
            }
        }

        #endregion

        #region View Events Handler

        /// <summary>
        /// Each check change re-derives both button states. Copy additionally needs a destination
        /// drive to be available.
        /// </summary>
        private void OnFileListCheckEvents()
        {
            if (m_fileListViewItemPresenter.NbCheckedItems > 0)
            {
                CopyButtonState(true);
                DeleteButtonState(true);
            }
            else
            {
                CopyButtonState(false);
                DeleteButtonState(false);
            }
        }

        private void OnDeleteButtonPressed()
        {
            IList<string> deletingFiles = new List<string>();

            // Collects the full paths from column 2 of every checked row and hands them to the
            // controller with the message chosen for the current file type.
            foreach (ITableRowViewItem viewContentItem in m_fileListViewItemPresenter.CheckedItems)
            {
                deletingFiles.Add(viewContentItem[FULL_FILE_NAME_COLUMN].Text);
            }
            ModelProvider.UserFileManagementModelCtrl.Delete(deletingFiles, m_msgWhenEngagingADelete);
        }

        private void OnCopyButtonPressed()
        {
            // A copy needs a destination entry selected; an index of -1 means none is selected,
            // and Guard is handed an exception for that case.
            Guard.ThrowIfTrue(View.CopyToMediaSelectorListViewItem.SelectedEntryIndex == -1, 
                new Exception("Copy button should not be enabled if no destination drive is selected."));

            IDbDriveDetailsModel destinationDrive = null;
            // Resolves the selected destination name back to its drive details from the last
            // detected list. If the drive is no longer in that list, an error message box is shown
            // instead of copying.
            foreach (IDbDriveDetailsModel drive in m_drives)
            {
                if (drive.DriveName.Value.Equals(View.CopyToMediaSelectorListViewItem.SelectedEntryText))
                {
                    destinationDrive = drive;
                    break;
                }
            }

            if (destinationDrive != null)
            {
                IList<string> copyingFiles = new List<string>();

                foreach (ITableRowViewItem viewContentItem in m_fileListViewItemPresenter.CheckedItems)
                {
                    copyingFiles.Add(viewContentItem[FULL_FILE_NAME_COLUMN].Text);
                }

                String destinationDirectoryPath;
                // A removable drive receives the files at its root directory. Any other drive
                // receives them in the fixed folder of the current file type.
                if (destinationDrive.DriveType.Value == DriveType.Removable)
                {
                    destinationDirectoryPath = destinationDrive.RootDirectoryFullName.Value;
                }
                else
                {
                    destinationDirectoryPath = m_currentFixedDirectoryPath;
                }
                ModelProvider.UserFileManagementModelCtrl.Copy(copyingFiles, destinationDirectoryPath, m_msgWhenEngagingACopy, destinationDrive);
            }
            else
            {
                MessageBox.ShowWithKeypadNavigation(LanguageResources.UsbNotDetected,
                                                LanguageResources.UsbNotDetectedTitle, LanguageResources.ImportAndExport,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles between checking and unchecking every row. Passing the new flag to the state
        /// helpers enables the buttons only after a check-all, and those helpers still require
        /// checked rows.
        /// </summary>
        private void OnSelectUnselectAllButtonPressed()
        {
            if (m_allRowChecked)
            {
                // Unchecked all check box here
                m_fileListViewItemPresenter.UncheckAll();
                m_allRowChecked = false;
            }
            else
            {
                // Checked all check box here
                m_fileListViewItemPresenter.CheckAll();
                m_allRowChecked = true;
            }
            CopyButtonState(m_allRowChecked);
            DeleteButtonState(m_allRowChecked);
        }

        private void MediaSelectorListViewItemSelectionChanged(object sender, EventArgs e)
        {
            // A drive change starts the toggle over at "check all". The drive itself is only sent
            // to the controller, and the file list is refreshed when the drive model comes back.
            m_allRowChecked = false;
            ModelProvider.DriveDetectionModelCtrl.SetCurrentSelectedDrive(View.MediaSelectorListViewItem.SelectedEntryText);
        }

        private void FileTypeListViewItemSelectionChanged(object sender, EventArgs e)
        {
            // The folder and filter must be updated before the list is reloaded, because
            // UpdateFilesView reads both.
            SetCurrentDirectoryPathAndFileTypeExtensions();
            UpdateFilesView();
        }

        #endregion

        #region Private Helper Methods

        private void UpdateMediaSelector(IList<string> driveNameList)
        {
            View.MediaSelectorListViewItem.SetEntryList(driveNameList);
            // m_currentSelectedMedia is non-null here because the drive handler assigns it before
            // calling this method.
            View.MediaSelectorListViewItem.SelectedEntryText = m_currentSelectedMedia.DriveName.Value;
        }

        /// <summary>
        /// Offers every detected drive except the one being browsed as a copy destination. It keeps
        /// the previous destination if it is still present, and otherwise falls back to the first
        /// entry. For example, with ["C:", "E:", "F:"] and "C:" browsed, the list becomes ["E:",
        /// "F:"]. A previous "F:" stays selected, while a previous "G:" gives way to "E:". This
        /// method removes entries from the list it is given.
        /// </summary>
        private void UpdateCopyToMediaSelector(IList<string> driveNameList)
        {
            if (driveNameList.Contains(View.MediaSelectorListViewItem.SelectedEntryText))
            {
                driveNameList.Remove(View.MediaSelectorListViewItem.SelectedEntryText);
            }

            String currentSelectedEntryText = View.CopyToMediaSelectorListViewItem.SelectedEntryText;
            View.CopyToMediaSelectorListViewItem.SetEntryList(driveNameList);

            if (driveNameList.Contains(currentSelectedEntryText))
            {
                View.CopyToMediaSelectorListViewItem.SelectedEntryText = currentSelectedEntryText;
            }
            else if (driveNameList.Count > 0)
            {
                View.CopyToMediaSelectorListViewItem.SelectedEntryIndex = 0;
            }

            // With no destination left, the selector is disabled and Copy is made unavailable
            // whatever rows are checked.
            if (View.CopyToMediaSelectorListViewItem.Count > 0)
            {
                View.CopyToMediaSelectorListViewItem.Enabled = true;
                CopyButtonState(true);
            }
            else
            {
                View.CopyToMediaSelectorListViewItem.Enabled = false;
                CopyButtonState(false);
            }
        }

        private void InitializeFileTypeSelector()
        {
            List<string> fileTypeEntryList = new List<string>();
            // The SaveAndLoad page offers only configuration files. Any other page type offers
            // reports and images. The first entry is preselected, so the folder and filter fields
            // get values immediately.
            if (m_layoutParam.ImportAndExportPageType == ImportAndExportPageType.SaveAndLoad)
            {
                fileTypeEntryList.Add(LanguageResources.Config);
            }
            else
            {
                fileTypeEntryList.Add(LanguageResources.Report);
                fileTypeEntryList.Add(LanguageResources.Image);
            }
            View.FileTypeListViewItem.SetEntryList(fileTypeEntryList);
            View.FileTypeListViewItem.SelectedEntryIndex = 0;

            SetCurrentDirectoryPathAndFileTypeExtensions();
        }

        /// <summary>
        /// Clears and refills the file table from the current drive, folder and filter. Each file
        /// becomes a row of bare name, extension (FileInfo.Extension keeps the leading dot) and
        /// full path.
        /// </summary>
        private void UpdateFilesView()
        {
            m_fileListViewItemPresenter.Clear();

            DirectoryInfo currentDirectoryInfo = DriveUtility.GetCurrentDriveDirectoryInfo(m_currentSelectedMedia, m_currentFixedDirectoryPath);
            FileInfo[] foundFiles = DriveUtility.GetFiles(currentDirectoryInfo, m_currentFileTypeExtensions, new[] { '|' });

            foreach (FileInfo foundFile in foundFiles)
            {
                XListViewSubItem[] subItemList = new XListViewSubItem[3];
                subItemList[FILE_NAME_COLUMN] = new XListViewSubItem{Text = Path.GetFileNameWithoutExtension(foundFile.FullName)};
                subItemList[FILE_EXTENSION_COLUMN] = new XListViewSubItem { Text = foundFile.Extension };
                subItemList[FULL_FILE_NAME_COLUMN] = new XListViewSubItem{Text = foundFile.FullName};
                m_fileListViewItemPresenter.AddRow(new XListViewItem(subItemList));
            }

            // An empty list disables all three buttons. Otherwise true is passed, which only
            // permits Copy and Delete; they still stay unavailable until rows are checked.
            if (m_fileListViewItemPresenter.Count == 0)
            {
                CopyButtonState(false);
                DeleteButtonState(false);
                SelectUnselectAllButtonState(false);
            }
            else
            {
                CopyButtonState(true);
                DeleteButtonState(true);
                SelectUnselectAllButtonState(true);
            }
        }

        /// <summary>
        /// Matches the selected entry against the same localized strings used to fill the selector.
        /// If the text matches none of them, the fields keep their previous values.
        /// </summary>
        private void SetCurrentDirectoryPathAndFileTypeExtensions()
        {
            if (View.FileTypeListViewItem.SelectedEntryText.Equals(LanguageResources.Config))
            {
                m_currentFixedDirectoryPath = Path.Combine(m_applicationInfo.UserDocumentsPath, "Configuration");
                m_currentFileTypeExtensions = "cfgt";
                m_msgWhenEngagingACopy = LanguageResources.CopyingConfiguration;
                m_msgWhenEngagingADelete = LanguageResources.DeletingConfiguration;
            }
            else if (View.FileTypeListViewItem.SelectedEntryText.Equals(LanguageResources.Report))
            {
                m_currentFixedDirectoryPath = Path.Combine(m_applicationInfo.UserDocumentsPath, "Reports");
                m_currentFileTypeExtensions =
                    string.Format("{0}|{1}|{2}", "pdf", "html", "txt");
                m_msgWhenEngagingACopy = LanguageResources.CopyingReport;
                m_msgWhenEngagingADelete = LanguageResources.DeletingReport;
            }
            else if (View.FileTypeListViewItem.SelectedEntryText.Equals(LanguageResources.Image))
            {
                m_currentFixedDirectoryPath = Path.Combine(Path.Combine(m_applicationInfo.UserDocumentsPath, "Reports"), "Images");
                m_currentFileTypeExtensions =
                    string.Format("{0}|{1}|{2}|{3}", "jpg", "gif", "bmp", "png");    
                m_msgWhenEngagingACopy = LanguageResources.CopyingImage;
                m_msgWhenEngagingADelete = LanguageResources.DeletingImage;
            }
        }

        private void CopyButtonState(bool isEditable)
        {
            // Passing true is not enough to enable Copy. At least one row must be checked and at
            // least one destination drive must be listed.
            if (isEditable && m_fileListViewItemPresenter.NbCheckedItems > 0 && View.CopyToMediaSelectorListViewItem.Count > 0)
                m_copyButtonViewItemPresenter.SetDbData(m_editableState);
            else
                m_copyButtonViewItemPresenter.SetDbData(m_unavailableState);
        }

        private void DeleteButtonState(bool isEditable)
        {
            if (isEditable && m_fileListViewItemPresenter.NbCheckedItems > 0)
                m_deleteButtonViewItemPresenter.SetDbData(m_editableState);
            else
                m_deleteButtonViewItemPresenter.SetDbData(m_unavailableState);
        }

        private void SelectUnselectAllButtonState(bool isEditable)
        {               
           // Select-all depends only on the flag, so it is enabled whenever the list has rows,
           // even if none is checked.
           m_selectUnselectAllButtonViewItemPresenter.SetDbData(isEditable ? m_editableState : m_unavailableState);
        }
        #endregion
    }
}
