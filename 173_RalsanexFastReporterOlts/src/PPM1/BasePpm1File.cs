/*
 * Implements a test file whose single data model is an OpticalMeasurement held in
 * DataReaderObject. Saving writes that model as JSON, either to FileName or to a Save As path.
 * Field edits are written into the model and mirrored into every measurement's identification data
 * and window fields. Measurement verdicts are folded into the file Status, which is then written
 * back as the model's global verdict. A derived type fills FileName, DataReaderObject and
 * Measurements, then calls the protected helpers InitFileWindowInfo and UpdateSaveAsSupported to
 * build file window and Save As support.
 */
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.Olts.PPM1
{
    public abstract class BasePpm1File : ITestFile
    {

        #region Constructor/Destructor
        /// <summary>
        /// Does no initialisation; every property starts at its declared default until a derived
        /// type assigns it.
        /// </summary>
        protected BasePpm1File()
        {
        }
        #endregion Constructor/Destructor

        #region Properties

        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        public string FileName { get; set; }

        public object DataReaderObject { get; set; }

        public string FileType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public bool IsModified { get; set; }

        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public MeasurementDirection Direction { get; set; }

        public bool IsUploadToExchangeSupported { get; set; } = true;

        public bool IsExportToJsonSupported { get; set; } = true;

        public bool IsSaveAsSupported { get; set; }

        public bool IsTextExportSupported { get; set; }

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public bool ModifiedForCheckIn { get; set; }

        public int FiberCount { get; set; }

        public bool IsDirectionChangeSupported { get; set; }

        public ServerState EcState { get; set; }

        /// <summary>
        /// Upload to Exchange defaults to at most 10 parallel operations.
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        public bool IsSaveSupported { get; } = true;

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// Starts as NotTested until InitFileWindowInfo or SetFileWindowStatus assigns a verdict.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.NotTested;

        public MatchingPriority MatchingPriority { get; set; }

        public List<string> MatchingInformation { get; set; } = new List<string>();

        public string InstanceId { get; set; }

        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public IPlugService PrimaryPlugService { get; set; }

        #endregion Properties

        /// <summary>
        /// Reports success without removing any measurement and leaves the message unchanged.
        /// </summary>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true; // Not supported
        }

        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // The returned list holds only the target path. FileName and IsModified are left
            // unchanged, so the in-memory file still points to its original location.
            saveAsFilesList = new List<string>();
            if (!saveAsFilesList.Contains(strNewFilePath))
            {
                saveAsFilesList.Add(strNewFilePath);
            }
            // Serializes the current model as it is; the selected filter and the OK-to-all and
            // No-to-all flags are not consulted.
            OpmFileOperations.ToJsonFile((DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)!, strNewFilePath);
            return true;
        }

        /// <summary>
        /// Update properties related to Save As
        /// </summary>
        protected void UpdateSaveAsSupported()
        {
            // Safe to call repeatedly: the "description(*.opm)|*.opm" filter, in file-dialog
            // filter format, is added only when it is not already present.
            IsSaveAsSupported = true;

            string exportJsonFilter = $"{Resource.OPMFiles}(*.opm)|*.opm";
            if (!SaveAsSupportedExtensions.Contains(exportJsonFilter))
            {
                SaveAsSupportedExtensions.Add(exportJsonFilter);
            }
        }

        public void UpdateFileDirection()
        {
            // NA for current ITestFiles
        }

        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // Returns one entry keyed by the model's JSON text. Its list holds a single complement
            // built from the short file name and the full path.
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                [OpmFileOperations.ToOpticalJson(DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)] = new List<DorlerexExchangeComplementsInfo> { new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null) }
            };
        }

        /// <summary>
        /// Custom identifier fields are forwarded to every measurement, which rebuilds its own
        /// identifiers. Any other field is written into the model first and then mirrored into the
        /// measurements' displayed data. IsModified is set even when the list is empty.
        /// </summary>
        public virtual void UpdateTestFile(List<Field> fields)
        {
            var opmFile = DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement;
            foreach (var field in fields)
            {
                if (field is CustomIdentifierField)
                {
                    foreach (var measurement in Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
                else
                {
                    OpmGeneralIdentification.UpdateGeneralIdentifiers(field, opmFile);
                    UpdateDocumentation(field);
                }
            }
            this.IsModified = true;
        }

        /// <summary>
        /// Field names other than the six handled here are ignored. Each handled name requires the
        /// matching entry to already exist in every measurement's window info and Identification
        /// groups.
        /// </summary>
        private void UpdateDocumentation(Field field)
        {
            foreach (IMeasurement iMeasurement in this.Measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        // Job ID, Customer and Company appear in two places, the window id fields
                        // and general identification, so both are kept in step.
                        iMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
                        break;

                    case "Customer":
                        iMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
                        break;

                    case "Company":
                        iMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
                        break;

                    case "Operator A":
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
                        // The combined Operators window field is rebuilt from the measurement
                        // after the single operator value is stored, so it picks up the new name.
                        iMeasurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(iMeasurement);
                        break;

                    case "Operator B":
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Operator B"].Value = field.Value;
                        iMeasurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(iMeasurement);
                        break;

                    case "Comments":
                        // Comments are stored only in the AdditionalInformation group and have no
                        // measurement window field.
                        iMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                        break;
                }
            }
        }


        /// <summary>
        /// Initial File Window Information
        /// </summary>
        [SuppressMessage("Design", "CA1311:Specify a culture or use an invariant version", Justification = "<Pending>")]
        protected void InitFileWindowInfo(IApplicationSetting applicationSetting)
        {
            var opmFile = DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement;
            // The filter list is added only the first time, so calling this again does not
            // duplicate it.
            if (!FilterInfo.ContainsKey(Common.Properties.Resources.AllTypes))
            {
                List<string> filters = Olts.OPM.OpmFileProcessing.BuildFileWindowFilterStrings();
                FilterInfo.Add(Common.Properties.Resources.AllTypes, filters);
            }

            // Without a model, Status keeps its current value, which is NotTested unless something
            // else has already assigned it.
            if (opmFile is not null)
            {
                Status = Ppm1StatusCalculation.ConvertVerdict(opmFile.GlobalVerdict);
            }

            Field statusField = new Field("Status", Common.Properties.Resources.Status, OpmFileProcessing.GetStatus(Status));
            Field typeField = new Field("Type", Common.Properties.Resources.Type, FileType);
            Field directionField = new Field("Direction", Common.Properties.Resources.Direction, Common.Utilities.GetDirectionString(Direction));
            // FileName must be set before this call, since FileInfo is built from it to get the
            // short name, folder and last write time.
            FileInfo fileInfo = new FileInfo(FileName);
            Field fileNameField = new Field("FileName", Common.Properties.Resources.FileName, fileInfo.Name);
            Field fullFileNameField = new Field("FullFileName", "FullFileName", FileName);
            Field fileFolderField = new Field("Folder", Common.Properties.Resources.Folder, fileInfo.DirectoryName);
            Field dateModifiedField = new Field("Date Modified", Common.Properties.Resources.DateModified,
                Common.Utilities.GetTime(fileInfo.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));
            FieldCollection allCustomIdentifierFields = new FieldCollection();
            var buildCustomIdentifiers = String.Empty;
            // Identifiers come from the first measurement only, and are an empty string when no
            // measurement has been added yet. Because of this, the helper should run after
            // Measurements is filled.
            if (Measurements is { Count: > 0 })
            {
                buildCustomIdentifiers = Common.Utilities.GetIdentifiers(Measurements[0]);
            }
            Field identifiersField = new Field("Identifiers", Common.Properties.Resources.Identifiers, buildCustomIdentifiers);
            allCustomIdentifierFields.Add(identifiersField);

            FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField, allCustomIdentifierFields, fileNameField, dateModifiedField, fileFolderField);
        }

        public bool SaveFile()
        {
            // Overwrites FileName with the model's JSON and then clears IsModified; the method
            // reports true without any check of its own.
            OpmFileOperations.ToJsonFile((DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)!, FileName);
            IsModified = false;
            return true;
        }

        public void SetFileWindowStatus()
        {
            // Starting from Pass, the fold yields Fail if any measurement failed and Pass
            // otherwise. For example, Pass, NotTested, Fail gives Pass, Pass, Fail. A file with no
            // measurements ends as Pass.
            Status = Verdict.Pass;
            // Condition to validate at file level all the measurements and set verdict
            foreach (IMeasurement measurement in Measurements)
            {
                SetFileStatus(measurement.Status);
            }

            (DataReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)!.GlobalVerdict = OpmFileProcessing.GetGlobalVerdict(Status);
        }

        /// <summary>
        /// Fail can never be replaced once set. Pass replaces any status other than Fail. NotTested
        /// replaces only statuses that are neither Fail nor Pass. Warning and any other value leave
        /// Status unchanged.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
            }
            else if (Status != Verdict.Fail && currentState == Verdict.Pass)
            {
                Status = currentState;
            }
            else if (currentState == Verdict.NotTested && Status != Verdict.Fail && Status != Verdict.Pass)
            {
                Status = currentState;
            }
        }
    }
}
