/*
 * Wraps PX1 OPM data (`OpmData`) as an `ITestFile` and keeps the file-level summary in step with
 * the measurements built from it. The constructor first stores the data, read-only flag and
 * direction. It then runs the subclass's `InitMeasurements`, and only after that builds the
 * file-window fields, because status and identifiers are read from `Measurements`. Edits arrive
 * through `UpdateTestFile`, which writes each field into every measurement and into the `OpmData`,
 * then sets `IsModified`. `SaveFile` and `SaveAsFile` write the same `OpmData` out as JSON. The
 * file status is folded from the measurement verdicts, with Fail ranking above Pass and Pass above
 * Undetermined.
 */
#region Using

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.Properties;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Subclasses supply only how measurements are created from the `OpmData`; saving, editing and
    /// status handling live here.
    /// </summary>
    public abstract class BasePxFile : ITestFile
    {
        public CustomPropertiesCollection CustomProperties { get; } = new();

        public List<IMeasurement> Measurements { get; set; } = new();

        /// <summary>
        /// Maps a filter group name to its filter strings; `InitFileWindowInfo` adds the `AllTypes`
        /// entry once.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new();

        public bool IsUploadToExchangeSupported { get; set; } = true;

        public bool IsExportToJsonSupported { get; set; } = true;

        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 8;

        /// <summary>
        /// Holds save-as filters in "label(pattern)|pattern" form, filled by
        /// `UpdateSaveAsSupported`.
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new();

        public bool IsSaveSupported { get; set; } = true;

        public List<IPlugService> Service { get; set; } = new();

        /// <summary>
        /// Overwritten by `SetFileWindowStatus` from the measurement verdicts, so setting it
        /// directly lasts only until the next recompute.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Undetermined;

        public List<string> MatchingInformation { get; set; } = new();

        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new();

        protected BasePxFile(
            OpmData opmData,
            string fileName,
            MeasurementDirection fileDirection,
            IApplicationSetting applicationSetting)
        {
            // `FileName` must be set before the read-only check below, which reads it.
            FileName          = fileName;
            DataReaderObject  = opmData;
            IsReadOnly          = Utilities.IsReadOnlyFile(FileName);
            // An Unknown direction is stored as AB, so `Direction` is never Unknown after
            // construction.
            Direction           = fileDirection == MeasurementDirection.Unknown ? MeasurementDirection.AB : fileDirection; //NOSONAR
            FileType          = Resources.File_Type_Opm;

            // `InitMeasurements` runs before the derived constructor body, so it can rely only on
            // `opmData` and the base members set above.
            InitMeasurements(opmData);
            // Needs `Measurements` filled, since it folds their verdicts into `Status` and takes
            // identifiers from the first one.
            InitFileWindowInfo(applicationSetting);
            UpdateSaveAsSupported();
        }

        public string FileName { get; set; }
        public object DataReaderObject { get; set; }
        public string FileType { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsFileInMemory { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public bool IsModified { get; set; }
        public MeasurementDirection Direction { get; set; }
        public bool IsSaveAsSupported { get; set; }
        public bool IsTextExportSupported { get; set; }
        public bool IsOptionalSaveSupported { get; set; }
        public bool IsOptionalSaveFieldsModified { get; set; }
        public bool ModifiedForCheckIn { get; set; }
        public int FiberCount { get; set; }
        public ServerState EcState { get; set; }
        public bool IsDirectionChangeSupported { get; set; }
        public bool IsReverseDirectionMatchingSupported { get; set; }
        public MatchingPriority MatchingPriority { get; set; }
        public string InstanceId { get; set; }
        public IPlugService PrimaryPlugService { get; set; }

        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return false;
        }

        /// <summary>
        /// Writes the current `OpmData` as JSON to the new path. `strSelectedFilter` and both ref
        /// flags are not read. `FileName` and `IsModified` are left unchanged, so later `SaveFile`
        /// calls still target the original path.
        /// </summary>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList,
            ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // Creates a List of String to keep the track of the Saveas filename list 
            saveAsFilesList = new List<string>();

            // Add the file name to the string List
            if (!saveAsFilesList.Contains(strNewFilePath))
            {
                saveAsFilesList.Add(strNewFilePath);
            }

            PX1DataParser.ToJsonFile(DataReaderObject as OpmData, strNewFilePath);
            return true;
        }

        public void UpdateFileDirection()
        {
        }

        /// <summary>
        /// Returns a one-entry dictionary. Its key is the brief form of the `OpmData` from
        /// `PX1DataParser`, and its value holds one complement entry with the bare file name, the
        /// full path and a null third argument.
        /// </summary>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {
                    PX1DataParser.ConvertPX1ToBrief(DataReaderObject as OpmData), new List<DorlerexExchangeComplementsInfo>
                    {
                        new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null)
                    }
                }
            };
        }


        /// <summary>
        /// Custom identifier fields are handed to each measurement's own update. Every other field
        /// goes both into the `OpmData` through `PxIdentificationInformation` and into the
        /// measurement window and documentation through `UpdateDocumentation`. `IsModified` becomes
        /// true even when `fields` is empty.
        /// </summary>
        public virtual void UpdateTestFile(List<Field> fields)
        {
            OpmData pxData = DataReaderObject as OpmData;
            PxIdentificationInformation pxIdentificationFields = new PxIdentificationInformation();
            foreach (Field field in fields)
            {
                if (field is CustomIdentifierField)
                {
                    foreach (IMeasurement measurement in Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
                else
                {
                    pxIdentificationFields.UpdateGeneralIdentifier(field, pxData);
                    UpdateDocumentation(field);
                }
            }

            IsModified = true;
        }

        /// <summary>
        /// Overwrites the source path with the JSON form of the `OpmData`. If the write throws,
        /// `IsModified` stays true because the reset comes after it.
        /// </summary>
        public bool SaveFile()
        {
            PX1DataParser.ToJsonFile(DataReaderObject as OpmData, FileName);
            IsModified = false;
            return true;
        }

        /// <summary>
        /// Must fill `Measurements` from `opmData`; everything built afterwards in the constructor
        /// reads that list.
        /// </summary>
        protected abstract void InitMeasurements(OpmData opmData);

        private void InitFileWindowInfo(IApplicationSetting applicationSetting)
        {
            // The guard keeps the `AllTypes` filter from being added twice if this runs again on
            // the same instance.
            if (!FilterInfo.ContainsKey(Resources.AllTypes))
            {
                var pxMfAbFilterValues = OpmFileProcessing.BuildFileWindowFilterStrings(); //NOSONAR
                FilterInfo.Add(Resources.AllTypes, pxMfAbFilterValues);
            }

            // Must come before the Status field is built, because that field captures `Status` as
            // it stands at that moment.
            SetFileWindowStatus();

            Field pxStatus = new Field("Status", Resources.Status, OpmFileProcessing.GetStatus(Status));
            Field pxType = new Field("Type", Resources.Type, Resource.OPM);
            Field pxDirection = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));

            // Name, folder and modification time come from the file system at construction time;
            // the fields are snapshots and do not follow later changes to the file, `Status` or
            // `Direction`.
            FileInfo fileInfo = new FileInfo(FileName);
            Field pxFileName = new Field("FileName", Resources.FileName, fileInfo.Name);
            Field pxFullFileName = new Field("FullFileName", "FullFileName", FileName);
            Field pxFileFolder = new Field("Folder", Resources.Folder, fileInfo.DirectoryName);
            Field pxFileLastWrittenTime = new Field("Date Modified", Resources.DateModified,
                Utilities.GetTime(fileInfo.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));

            FieldCollection pxSelectedIdentifiersFields = new FieldCollection();

            // Identifiers come from the first measurement only; with no measurements the field
            // shows an empty string.
            string identifiers = string.Empty;
            if (Measurements!=null && Measurements.Count > 0)
            {
                identifiers = Utilities.GetIdentifiers(Measurements[0]);  
            }
            Field pxIdentifierField = new Field("Identifiers", Resources.Identifiers, identifiers);
            pxSelectedIdentifiersFields.Add(pxIdentifierField);

            FileWindowInfo = new FilesWindowInfo(pxStatus, pxType, pxDirection, pxFullFileName, pxSelectedIdentifiersFields,
                pxFileName, pxFileLastWrittenTime, pxFileFolder);
        }


        /// <summary>
        /// Resets to Undetermined and folds every measurement verdict in turn, so an empty list
        /// leaves Undetermined. For verdicts Pass, Undetermined, Fail the status goes Pass, stays
        /// Pass, then ends as Fail.
        /// </summary>
        public void SetFileWindowStatus()
        {
            Status = Verdict.Undetermined;
            foreach (IMeasurement measurement in Measurements)
            {
                SetFileStatus(measurement.Status);
            }
        }

        /// <summary>
        /// A Fail always wins and is never replaced. A Pass replaces anything but Fail. An
        /// Undetermined is written only while the status is neither Fail nor Pass. Any other
        /// verdict value leaves the status unchanged.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
                return;
            }

            if (Status != Verdict.Fail && currentState == Verdict.Pass)
            {
                Status = currentState;
                return;
            }

            if (currentState == Verdict.Undetermined && Status != Verdict.Fail && Status != Verdict.Pass)
            {
                Status = currentState;
            }
        }

        /// <summary>
        /// Applies one field to every measurement, chosen by `field.Name`; names not listed are
        /// ignored.
        /// </summary>
        private void UpdateDocumentation(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        // Job ID, Customer and Company are kept in two places: the window's ID
                        // fields and the General Identification group.
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]!.Fields["Job ID"].Value = field.Value;
                        break;
                    case "Customer":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]!.Fields["Customer"].Value = field.Value;
                        break;
                    case "Company":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]!.Fields["Company"].Value = field.Value;
                        break;
                    case "Operator A":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]!.Fields["Operator A"].Value = field.Value;
                        ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Operator B":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]!.Fields["Operator B"].Value = field.Value;
                        ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Comments":
                        // Comments live only in the Additional Information group and have no
                        // window field to update.
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation]!.Fields["Comments"].Value = field.Value;
                        break;
                    default:
                        break;
                }
            }
        }

        #region Private Methods
        private void UpdateSaveAsSupported()
        {
            IsSaveAsSupported = true;

            // For example, a label of "OPM Files" gives "OPM Files(*.opm)|*.opm"; the `Contains`
            // check keeps it from being added twice.
            string pxSaveAs = string.Format("{0}(*.opm)|*.opm", Resource.OPMFiles);
            if (!SaveAsSupportedExtensions.Contains(pxSaveAs))
            {
                SaveAsSupportedExtensions.Add(pxSaveAs);
            }
        }
        #endregion
    }
}
