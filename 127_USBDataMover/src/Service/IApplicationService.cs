namespace USBDataMover.Service
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service of the application: the source folder lists (data folders and user preference
    /// folders), the removable media list and the events that refresh or close the views.
    /// Registered by USBDataMoverInitializer under ServiceNames.ApplicationServiceName.
    /// </summary>
    public interface IApplicationService
    {
        List<Folders> UserPreferenceFolderList { get; }

        int UserPreferenceFolderListCount { get; }

        int UserPreferenceDataGridRowIndex { get; set; }

        int DestinationMediaGrideRowIndex { get; set; }

        List<Folders> DataFolders { get; }

        int DataFoldersCount { get; }

        List<RemovableMedia> RemovableMediaList { get; }

        event EventHandler RefreshUserPreferenceView;

        event EventHandler RefreshUsbDataMoverMainView;

        event EventHandler UserPreferenceClose;

        event EventHandler AboutClose;

        void AddFolderToUserPreferenceList(Folders folder);

        void RemoveFolderFromUserPreferenceList(int rowIndex);

        void Fire_RefreshUserPreferenceView();

        void Fire_RefreshUsbDataMoverMainView();

        void Fire_UserPreferenceClose();

        void Fire_AboutClose();

        void MakeUniqueList();

        void MakeDataAnduserPreferenceFolderUniqueList();

        void MakeExistingUserFolderList();

        void CreateDataFolderList();

        void FolderWatch();

        void AddRemovableMediaToList(string removableMediaName, string formatedRemovableMediaName, double availalbeFreeSpace);

        void RemoveRemovableMediaFromList(string removableMediaName);

        string GetSharedFolderPath();

        string TruncatePath(string path, int length);
    }
}
