/*
 * Keeps a list of storage drives the user can pick from, and the current pick, in a database
 * model. The list starts with an entry for the drive holding the user documents folder, followed
 * by each ready removable drive that the drive detector reports. The list is rebuilt at
 * initialisation and on each removable-drive added or removed event. A rebuild keeps the previous
 * pick by display name when that drive is still listed and otherwise falls back to the first
 * entry. SetCurrentSelectedDrive picks a drive by name, and on an exception it shows an error box
 * and rebuilds the model.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbDriveDetectionModelCtrl : DbObjectController<IDbDriveDetectionModel, DbDriveDetectionModel>, IDbDriveDetectionModelCtrl
    {
        #region Fields

        #region Attributes

        /// <summary>
        /// Source of the removable drives and of their add and remove events; OnUninitialize sets
        /// it to null once its handlers are detached.
        /// </summary>
        private IDriveDetector DriveDetector { get; set; }
        private IClientApplicationInfo ApplicationInfo { get; set; }

        #endregion

        #endregion

        #region Constructors

        public DbDriveDetectionModelCtrl(
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbDriveDetectionModel> binaryFormatter,
            IDbObjectTextFormatter<DbDriveDetectionModel> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager,
            IDriveDetector driveDetector,
            IClientApplicationInfo applicationInfo)
            : base(dbObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager)
        {
            Guard.ThrowIfParamNull(driveDetector, "driveDetector");
            Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");
            DriveDetector = driveDetector;
            ApplicationInfo = applicationInfo;
            // The detector's events keep a reference to this controller until OnUninitialize
            // removes both handlers.
            DriveDetector.RemovableDriveAdded += UsbDriveAdded;
            DriveDetector.RemovableDriveRemoved += UsbDriveRemoved;
        }

        #endregion Constructors

        #region Public Methods

        protected override void InitializeModelToDefault()
        {
            // Marks the drive list valid and rebuilds it. The catch block in
            // SetCurrentSelectedDrive also calls this to recover from a failure.
            Model.AvailableDrivesDetails.State = DataState.Readonly;
            Model.State = ObjectState.Readonly;
            InitializeMediaSelector();
        }

        private void InitializeMediaSelector()
        {
           AcquireAvailableDrives(); 
        }

        protected override void OnUninitialize()
        {
            DriveDetector.RemovableDriveAdded -= UsbDriveAdded;
            DriveDetector.RemovableDriveRemoved -= UsbDriveRemoved;
            DriveDetector = null;
        }

        /// <summary>
        /// Both drive events are handled alike: the event arguments are ignored, the whole list is
        /// rebuilt from the detector, and then observers are notified.
        /// </summary>
        private void UsbDriveAdded(object sender, DrivesChangedEventArgs eventArgs)
        {
            AcquireAvailableDrives();
            RaiseObjectChanged();
        }

        private void UsbDriveRemoved(object sender, DrivesChangedEventArgs eventArgs)
        {
            AcquireAvailableDrives();
            RaiseObjectChanged();
        }

        private void AcquireAvailableDrives()
        {
            // The previous pick is remembered by its display name because every list entry is
            // recreated below; if the picked entry was named X and a ready removable drive still
            // yields X, the new entry for it becomes the pick again.
            var currentSelectedMediaValue = string.Empty;
            if (Model.AvailableDrivesDetails.Value != null)
            {
                currentSelectedMediaValue = Model.AvailableDrivesDetails.Value.DriveName.Value;
            }            

            Model.AvailableDrivesDetails.AvailableList.Clear();
           
            // This entry is built outside the try block, so an exception from the documents drive
            // reaches the caller instead of the fallback below.
            var clientDataRootPath = Path.GetPathRoot(ApplicationInfo.UserDocumentsPath);
            Model.AvailableDrivesDetails.AvailableList.Add(GetDbDriveDetailsModel(Properties.LanguageResources.InternalFlash, DriveType.Fixed, new DriveInfo(clientDataRootPath)));

            try
            {
                var foundSelectedMedia = false;
                foreach (var drive in DriveDetector.RemovableDrive)
                {
                    // Drives that are not ready are skipped, so GetDbDriveDetailsModel never reads
                    // their root or free space.
                    if (drive.IsReady)
                    {
                        var driveModel = GetDbDriveDetailsModel(DriveUtility.GetRemovableDriveText(drive), DriveType.Removable, drive);
                        Model.AvailableDrivesDetails.AvailableList.Add(driveModel);
                        // Only removable entries are compared here, so when the internal flash
                        // entry was the pick, the flag stays false and index 0 re-selects it.
                        if (driveModel.DriveName.Value.Equals(currentSelectedMediaValue))
                        {
                            Model.AvailableDrivesDetails.Value = driveModel;
                            foundSelectedMedia = true;
                        }
                    }
                }
                // select the first available
                if (foundSelectedMedia == false)
                {
                    Model.AvailableDrivesDetails.Value = Model.AvailableDrivesDetails.AvailableList[0];
                }
            }
            catch (Exception exception)
            {
                Guard.Warn(exception);
                // On failure the internal flash entry, which is added before the removable
                // drives are read, is selected.
                Model.AvailableDrivesDetails.Value = Model.AvailableDrivesDetails.AvailableList[0];
                RaiseObjectChanged();
            }   
        }

        /// <summary>
        /// The free space is a snapshot taken when the entry is built, and it stays unchanged until
        /// the next rebuild.
        /// </summary>
        private static DbDriveDetailsModel GetDbDriveDetailsModel(string driveText, DriveType driveType, DriveInfo driveInfo)
        {
            var driveModel = new DbDriveDetailsModel
                        {
                            DriveName = {Value = driveText},
                            DriveType = {Value = driveType},
                            RootDirectoryFullName = {Value = driveInfo.RootDirectory.FullName},
                            AvailableFreeSpace = { Value = driveInfo.AvailableFreeSpace }
                        };
            return driveModel;
        }

        public void SetCurrentSelectedDrive(string currentSelectedDrive)
        {
            try 
	        {
                // The first entry whose name matches and whose root is ready becomes the pick; if
                // no entry qualifies, nothing changes and no change is raised.
                foreach (var drive in Model.AvailableDrivesDetails.AvailableList)
                {
                    // Readiness is checked again here because a drive that was listed at the last
                    // rebuild may have been removed since.
                    var driveInfo = new DriveInfo(drive.RootDirectoryFullName.Value);
                    if (driveInfo.IsReady && drive.DriveName.Value.Equals(currentSelectedDrive))
                    {
                        Model.AvailableDrivesDetails.Value = drive;
                        RaiseObjectChanged();
                        break;
                    }
                }		 
	        }
	        catch (Exception exception)
	        {
                Guard.Warn(exception);
                MessageBox.CloseAll();
                MessageBox.ShowWithKeypadNavigation(Properties.LanguageResources.ErrorSelectedDrive,
                                                    Properties.LanguageResources.ErrorOccurredTitle,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                // The reset rebuilds the list from the detector, which drops entries for drives
                // that are gone, and keeps the previous pick only if its name is still found.
                InitializeModelToDefault();
                RaiseObjectChanged();
	        }         
        }
        #endregion Public Methods
    }
}
