/*
 * Controls the report generation settings model: file name, format, full output path, logo choice
 * and the view, prompt and logo flags. Drive detection events store the current drive and rebuild
 * the full path. User file management events reload the logo list when the changed drive is the
 * internal flash. The full path combines the save directory (a removable drive's root, otherwise a
 * fixed Reports folder) with the name and the extension mapped from the format. Each public setter
 * requires an editable model, writes only on change and raises ObjectChanged; changing the format
 * also switches whether the logo fields can be edited.
 */
using System;
using System.Collections.Generic;
using System.IO;


using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbReportGenerationInfoModelCtrl
        : DbModelObjectController<IDbDriveDetectionModelProvider, IDbReportGenerationInfoModel, DbReportGenerationInfoModel>, IDbReportGenerationInfoModelCtrl
    {
        #region Private Fields and Properties

        private IDbDriveDetailsModel m_currentSelectedDrive;
        /// <summary>
        /// Covers Pdf, Html and Text only; the drive handler falls back to the enum name for any
        /// other format.
        /// </summary>
        private readonly Dictionary<ReportFileFormat, string> m_reportFileFormatDictionary;

        private IClientApplicationInfo ApplicationInfo { get; set; }
        private string FixedReportsImagesDriveFilePathDirectory { get; set; }
        private string FixedReportsFilePathDirectory { get; set; }

        #endregion

        #region Constructor

        public DbReportGenerationInfoModelCtrl(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<DbReportGenerationInfoModel> binaryFormatter,
            IDbObjectTextFormatter<DbReportGenerationInfoModel> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager,
            IClientApplicationInfo applicationInfo)
            : base(modelDistributionManagerFactory, modelID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager)
        {
            Guard.ThrowIfParamNull(applicationInfo, "applicationInfo");
            ApplicationInfo = applicationInfo;
            // The fixed Reports folder under the user's documents is the save target whenever no
            // removable drive is selected.
            FixedReportsFilePathDirectory = Path.Combine(ApplicationInfo.UserDocumentsPath, "Reports");

            FixedReportsImagesDriveFilePathDirectory = Path.Combine(FixedReportsFilePathDirectory, "Images");
            if (!Directory.Exists(FixedReportsImagesDriveFilePathDirectory))
            {
                // Directory.CreateDirectory also creates the missing Reports parent, so both
                // folders exist after construction.
                Directory.CreateDirectory(FixedReportsImagesDriveFilePathDirectory);
            }
            // Iteration order here also sets the order of FileFormat.AvailableList in
            // InitializeModelToDefault.
            m_reportFileFormatDictionary = new Dictionary<ReportFileFormat, string>
                {
                    {ReportFileFormat.Pdf, Properties.LanguageResources.PdfExtension},
                    {ReportFileFormat.Html, Properties.LanguageResources.HtmlExtension},
                    {ReportFileFormat.Text, Properties.LanguageResources.TextExtension}
                };
        }

        #endregion

        #region Diactivatable Model Implementation

        protected override void OnApplicationConnectModels(IDbDriveDetectionModelProvider modelProvider)
        {
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.DriveDetectionModelID).To(OnDriveDetectionModelHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.UserFileManagementModelID).To(OnUserFileManagementModelHandler).At(DeliveryRate.Instant));
        }

        private void OnUserFileManagementModelHandler(IModelID modelID, IDbObject dataModel)
        {
            var userFileManagementModel = (IDbUserFileManagementModel)dataModel;

            // Compares against the localized InternalFlash resource string, so the check depends
            // on the drive name matching that text.
            if (userFileManagementModel.DetailsOfChangedDrive.Value.DriveName.Value.Equals(Properties.LanguageResources.InternalFlash))
            {
                LoadLogosFromTheInternalFlash();
            }
        }

        private void OnDriveDetectionModelHandler(IModelID modelID, IDbObject dataModel)
        {
            var model = (IDbDriveDetectionModel)dataModel;

            // Stored for GetSaveReportsPath; a removable drive makes its root the save directory.
            m_currentSelectedDrive = model.AvailableDrivesDetails.Value;

            string extension;
            // Example: FileName "run1" with Pdf gives "run1." followed by the Pdf extension
            // resource, combined with the save directory.
            if (!m_reportFileFormatDictionary.TryGetValue(Model.FileFormat.Value, out extension))
            {
                extension = Model.FileFormat.Value.ToString();
            }

            string fullFileName = string.Format("{0}.{1}", Model.FileName.Value, extension);
            // Raises ObjectChanged only if the path actually differs, and throws if the model is
            // not editable.
            FullFileName = Path.Combine(GetSaveReportsPath(), fullFileName);
        }

        protected override void InitializeModelToDefault()
        {
            // States are made editable first because the property setters further down refuse to
            // write otherwise.
            Model.FileName.State = DataState.Editable;
            Model.FullFileName.State = DataState.Editable;
            Model.FileFormat.State = DataState.Editable;
            Model.ReportLogoPath.State = DataState.Editable;
            Model.AvailableLogos.State = DataState.Editable;
            Model.ViewReport.State = DataState.Editable;
            Model.ReportPrompt.State = DataState.Editable;
            Model.LogoEnable.State = DataState.Editable;

            Model.State = ObjectState.Editable;

            Model.FileName.Value = string.Empty;
            Model.FullFileName.Value = string.Empty;
            Model.ReportLogoPath.Value = string.Empty;
            Model.ViewReport.Value = true;
            Model.ReportPrompt.Value = true;
            Model.LogoEnable.Value = true;

            foreach (var keyValuePair in m_reportFileFormatDictionary)
            {
                Model.FileFormat.AvailableList.Add(keyValuePair.Key);
            }
            // Pdf is the default, so logos start editable once UpdateLogoStates runs on load.
            Model.FileFormat.Value = ReportFileFormat.Pdf;

            // With no drive, paths resolve to the fixed Reports folder until a drive detection
            // event arrives.
            m_currentSelectedDrive = null;
        }

        protected override void OnLoadModel()
        {
            // Reapplies logo field states from the stored format, since those states depend on the
            // format.
            UpdateLogoStates(Model.FileFormat.Value);
        }

        #endregion

        #region Public Interface

        public string FileName
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.FileName.Value != value)
                {
                    Model.FileName.Value = value;

                    // Rebuilds the full path from the new name and the current format.
                    string fullFileName = string.Format("{0}.{1}", value, m_reportFileFormatDictionary[Model.FileFormat.Value]);
                    FullFileName = Path.Combine(GetSaveReportsPath(), fullFileName);

                    RaiseObjectChanged();
                }
            }
        }

        public void SetCurrenctSelectedLogo(string currentSelectedLogo)
        {
            Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

            // When OemId is not -1, index 0 is the built-in entry added by
            // LoadLogosFromTheInternalFlash, so picking it clears the logo path. Example: list
            // [built-in, "a.png"], picking "a.png" gives Images/a.png.
            ReportLogoPath = ApplicationInfo.ProductManifest.ManufacturerInformation.OemId != -1
                             && Model.AvailableLogos.AvailableList.IndexOf(currentSelectedLogo) == 0
                                ? string.Empty
                                : Path.Combine(FixedReportsImagesDriveFilePathDirectory, currentSelectedLogo);

            // ReportLogoPath above raises its own change event, so up to two events can fire for
            // one selection.
            if (Model.AvailableLogos.Value != currentSelectedLogo)
            {
                Model.AvailableLogos.Value = currentSelectedLogo;
                RaiseObjectChanged();
            }
        }

        public ReportFileFormat FileFormat
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.FileFormat.Value != value)
                {
                    Model.FileFormat.Value = value;

                    // The extension comes from the new format, combined with the unchanged file
                    // name.
                    string fullFileName = string.Format("{0}.{1}", Model.FileName.Value, m_reportFileFormatDictionary[value]);
                    FullFileName = Path.Combine(GetSaveReportsPath(), fullFileName);

                    // Update logo states base on the file format
                    UpdateLogoStates(value);

                    RaiseObjectChanged();
                }
            }
        }

        public bool ViewReport
        {
            set
            {
                // Like the other flag setters, it writes and notifies only when the value differs.
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.ViewReport.Value != value)
                {
                    Model.ViewReport.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public bool ReportPrompt
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.ReportPrompt.Value != value)
                {
                    Model.ReportPrompt.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        public bool LogoEnable
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.LogoEnable.Value != value)
                {
                    Model.LogoEnable.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
        #endregion

        #region Private Methods

        private void LoadLogosFromTheInternalFlash()
        {
            var logosDirectory = new DirectoryInfo(FixedReportsImagesDriveFilePathDirectory);
            // The extensions are passed as one pipe-separated string together with '|' as the
            // separator.
            var avaialbleLogosFiles = DriveUtility.GetFiles(logosDirectory, GetFileTypeExtensions(), '|');

            // Cleared first so repeated internal flash events do not duplicate entries.
            Model.AvailableLogos.AvailableList.Clear();

            // An OemId of -1 adds no built-in entry, so index 0 then is a real file and selecting
            // it sets the logo path to that file.
            if (ApplicationInfo.ProductManifest.ManufacturerInformation.OemId != -1)
            {
                // OemId 0 gets the DORLEREX resource entry and any other non -1 value gets the
                // Default entry; either one becomes the selected value.
                if (ApplicationInfo.ProductManifest.ManufacturerInformation.OemId == 0)
                {
                    Model.AvailableLogos.AvailableList.Add(Properties.LanguageResources.DORLEREX);
                    Model.AvailableLogos.Value = Properties.LanguageResources.DORLEREX;
                }
                else
                {
                    Model.AvailableLogos.AvailableList.Add(Properties.LanguageResources.Default);
                    Model.AvailableLogos.Value = Properties.LanguageResources.Default;
                }
            }
            
            // Files are appended after any built-in entry, keeping that entry at index 0 for
            // SetCurrenctSelectedLogo.
            foreach (var avaialbleLogosFile in avaialbleLogosFiles)
            {
                Model.AvailableLogos.AvailableList.Add(Path.GetFileName(avaialbleLogosFile.FullName));
            }
        }

        private void UpdateLogoStates(ReportFileFormat value)
        {
            // Text and Xml reports carry no logo, so both logo fields become read-only.
            if (value == ReportFileFormat.Text || value == ReportFileFormat.Xml)
            {
                Model.LogoEnable.State = DataState.Readonly;
                Model.AvailableLogos.State = DataState.Readonly;
            }
            else
            {
                Model.LogoEnable.State = DataState.Editable;
                Model.AvailableLogos.State = DataState.Editable;
            }
        }

        private string GetSaveReportsPath()
        {
            // Example: a null or non-removable drive gives the fixed Reports folder; a removable
            // drive gives its root directory.
            return (m_currentSelectedDrive == null) || (m_currentSelectedDrive.DriveType.Value != DriveType.Removable)
                ? FixedReportsFilePathDirectory : m_currentSelectedDrive.RootDirectoryFullName.Value;
        }

        /// <summary>
        /// Write-only; set by the drive handler and by the FileName and FileFormat setters.
        /// </summary>
        private string FullFileName
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.FullFileName.Value != value)
                {
                    Model.FullFileName.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        private string ReportLogoPath
        {
            set
            {
                Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new ApplicationException("Model is not currently editable !!"));

                if (Model.ReportLogoPath.Value != value)
                {
                    Model.ReportLogoPath.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        private static string GetFileTypeExtensions()
        {
            // Produces "jpg|gif|bmp|png", matching the '|' separator passed to
            // DriveUtility.GetFiles.
            return string.Format("{0}|{1}|{2}|{3}", "jpg", "gif", "bmp", "png");
        }
        #endregion
    }
}
