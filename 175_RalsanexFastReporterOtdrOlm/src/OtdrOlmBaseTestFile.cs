/*
 * Wraps loaded OLM data as a test file and keeps its verdict, file-window fields and documentation
 * edits in step with that data. The data constructor stores the path, read-only flag and reader
 * object, lets subclasses set the direction, raw properties and measurements, then derives the
 * file verdict from the data's global status. Verdicts are merged by SetFileStatus so that Fail
 * wins and Unknown never replaces a known result. UpdateTestFile routes edited fields: custom
 * identifier fields go to each measurement, and the rest are written to the first OLM record, each
 * measurement's reader object, its identification groups and its window fields, with each
 * measurement queued for refresh.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using System.Collections.Generic;
using System.IO;


namespace Ralsanex.FastReporter.OtdrOlm
{
    public abstract class OtdrOlmBaseTestFile : ITestFile, ITestFileStatus
    {
        /// <summary>
        /// Each update method adds every measurement it touches to this service's
        /// MeasurementsToRefresh, so the service must be non-null before UpdateTestFile runs with a
        /// Job ID, Customer, Company, Operator or Comments field.
        /// </summary>
        private readonly IMeasurementSelectionService measurementWindowServices;
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Keyed by filter category, each with its list of labels; InitFileWindowInfo adds the
        /// all-types entry.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public bool IsUploadToExchangeSupported { get; set; } = true;

        public bool IsExportToJsonSupported { get; set; } = true;

        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        public bool IsSaveSupported { get; } = true;

        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        public Verdict Status { get; set; } = Verdict.Unknown;

        public List<string> MatchingInformation { get; set; } = new List<string>();

        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.FirstPriority;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        protected OtdrOlmBaseTestFile(IMeasurementSelectionService measurementWindowServices)
        {
            this.measurementWindowServices = measurementWindowServices;
        }

        /// <summary>
        /// The order matters: DataReaderObject must be set before SetFileStatus, which casts it to
        /// OlmData. The measurement service is assigned last, so the SetRawDataProperties,
        /// GetFileDirection and InitMeasurements overrides still see it as null. These virtual
        /// calls also run before the derived constructor's body.
        /// </summary>
        protected OtdrOlmBaseTestFile(OlmData olmData, string fileName, IMeasurementSelectionService measurementWindowServices)
        {
            FileName = fileName;
            IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            DataReaderObject = olmData;

            DirectionField = GetFileDirection(olmData);

            SetRawDataProperties(olmData);

            InitMeasurements(olmData);

            SetFileStatus();

            this.measurementWindowServices = measurementWindowServices;
        }

        /// <summary>
        /// Hook for subclasses to read extra properties from the raw data; the base version does
        /// nothing.
        /// </summary>
        protected virtual void SetRawDataProperties(OlmData olmData)
        {
        }

        protected abstract void InitMeasurements(OlmData olmData);

        /// <summary>
        /// The base version gives Unknown. The constructor writes the result straight into
        /// DirectionField, not through the virtual Direction setter.
        /// </summary>
        protected virtual MeasurementDirection GetFileDirection(OlmData data)  => MeasurementDirection.Unknown;

        /// <summary>
        /// Captures the current Status, FileType, Direction and FileName into display fields, so
        /// call it after those are set. FileName must be non-null, because it is passed to FileInfo
        /// to read the last write time.
        /// </summary>
        protected void InitFileWindowInfo(IReportSettings reportSettings)
        {
            var filterInfoSubType = new List<string>();

            // Each filterable field adds its localized label to filterInfoSubType, and that list
            // becomes the all-types filter entry below.
            var fileStatus = new Field("Status", Common.Properties.Resources.Status, OtdrOlmStatusCalculation.GetStatus(Status));
            filterInfoSubType.Add(Common.Properties.Resources.Status);

            var fileType = new Field("Type", Common.Properties.Resources.Type, FileType);
            filterInfoSubType.Add(Common.Properties.Resources.Type);

            var fileDirection = new Field("Direction", Common.Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
            filterInfoSubType.Add(Common.Properties.Resources.Direction);

            // The full path gets a fixed, untranslated label and no filter entry, unlike the other
            // fields.
            var fileFullName = new Field("FullFileName", "FullFileName", FileName);

            var fileName = new Field("FileName", Common.Properties.Resources.FileName, GetFileName());
            filterInfoSubType.Add(Common.Properties.Resources.FileName);

            // Path.GetDirectionName returns null for a root path such as C:\, so the folder then
            // shows as empty.
            var fileFolder = Path.GetDirectoryName(FileName) ?? string.Empty;
            var folder = new Field("Folder", Common.Properties.Resources.Folder, fileFolder);
            filterInfoSubType.Add(Common.Properties.Resources.Folder);

            var dateModified = new Field("Date Modified", Common.Properties.Resources.DateModified, Utilities.GetTime(new FileInfo(FileName).LastWriteTime, reportSettings.ShowTimeDifference, reportSettings.TimeFormat));
            filterInfoSubType.Add(Common.Properties.Resources.DateModified);

            // The identifiers collection holds just this one placeholder field, and its value is
            // empty.
            var testField = new Field("Identifiers", Common.Properties.Resources.Identifiers, string.Empty);

            var fileWindowIdFields = new FieldCollection
            {
                testField
            };

            FileWindowInfo = new FilesWindowInfo(fileStatus, fileType, fileDirection, fileFullName, fileWindowIdFields, fileName, dateModified, folder);

            var allTypes = Common.Properties.Resources.AllTypes;
            // The entry is only added once, so a repeated call keeps the first label list.
            if (!FilterInfo.ContainsKey(allTypes))
            {
                FilterInfo.Add(allTypes, filterInfoSubType);
            }
        }

        /// <summary>
        /// Gives the last path segment by default, for example C:\data\a.olm gives a.olm; overrides
        /// can change the name shown in the window.
        /// </summary>
        protected virtual string GetFileName() => Path.GetFileName(FileName);

        /// <summary>
        /// Merges a new verdict into Status. Fail always wins at once. Unknown takes any input.
        /// Pass ignores Unknown but takes any other value. Any other current status is kept. For
        /// example, Pass then Unknown stays Pass, Pass then Fail becomes Fail, and Fail then Pass
        /// stays Fail.
        /// </summary>
        protected void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
                return;
            }

            switch (Status)
            {
                case Verdict.Unknown:
                    Status = currentState;
                    break;
                case Verdict.Pass:
                    if (currentState == Verdict.Unknown)
                    {
                        break;
                    }
                    Status = currentState;
                    break;
                // Covers current statuses other than Unknown and Pass, which are never replaced
                // unless the input is Fail.
                default:
                    Status = Status;
                    break;
            }
        }

        public string FileName { get; set; }

        public object DataReaderObject { get; set; }

        public string FileType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// UpdateTestFile sets this to true after every call, even when the field list is empty.
        /// </summary>
        public virtual bool IsModified { get; set; }

        /// <summary>
        /// Backs Direction; the constructor writes it directly with the result of GetFileDirection.
        /// </summary>
        protected MeasurementDirection DirectionField = MeasurementDirection.Unknown;
        public virtual MeasurementDirection Direction 
        { 
            get => DirectionField;
            set => DirectionField = value;
        }

        public bool IsSaveAsSupported { get; set; }

        public bool IsTextExportSupported { get; set; }

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public bool ModifiedForCheckIn { get; set; }

        public int FiberCount { get; set; }

        public ServerState EcState { get; set; }

        public bool IsDirectionChangeSupported { get; set; }

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public string InstanceId { get; set; }

        public IPlugService PrimaryPlugService { get; set; }


        /// <summary>
        /// The base version deletes nothing, leaves the message untouched and returns false.
        /// </summary>
        public virtual bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return false;
        }

        public void ShowInternalStructure()
        {
        }

        public abstract bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList,
            ref bool isOkToAllMessage, ref bool isNoToAllMessage);

        /// <summary>
        /// Custom identifier fields are passed straight to each measurement's UpdateMeasurements.
        /// Every other field requires DataReaderObject to hold OlmData. Such a field is first
        /// written to the optical records by UpdateOpticalData, then to the display structures by
        /// UpdateDocumentation. Field names those methods do not handle change nothing.
        /// </summary>
        public virtual void UpdateTestFile(List<Field> fields)
        {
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
                    // Only the first OLM record carries the file-level job details. If the list is
                    // null or empty, null is passed and the update methods skip the file-level
                    // write.
                    var olmMeasurements = ((OlmData)DataReaderObject).OlmMeasures;
                    OlmMeasurement olmMeasurement = null;
                    if (olmMeasurements != null && olmMeasurements.Count > 0)
                    {
                        olmMeasurement = olmMeasurements[0];
                    }

                    UpdateOpticalData(field, olmMeasurement);
                    UpdateDocumentation(field);
                }
            }
            IsModified = true;
        }

        /// <summary>
        /// Writes the field into each measurement's identification group and, for Job ID, Customer
        /// and Company, into its window id fields. For an operator, the Operators window entry is
        /// rebuilt after the name is stored. This replaces the entry whose value
        /// UpdateMeasurementsForOperator set just before.
        /// </summary>
        private void UpdateDocumentation(Field field)
        {
            foreach (var measurement in Measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                        break;
                    case "Customer":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                        break;
                    case "Company":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                        break;
                    case "Operator A":
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Operator B":
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;
                    case "Comments":
                        measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Dispatches by field name to the method that writes the OLM record and measurement reader
        /// objects. Comments ignores the OLM record, and other names do nothing.
        /// </summary>
        protected void UpdateOpticalData(Field field, OlmMeasurement olmMeasurement)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field, olmMeasurement);
                    break;
                case "Customer":
                    UpdateCustomer(field, olmMeasurement);
                    break;
                case "Company":
                    UpdateCompany(field, olmMeasurement);
                    break;
                case "Operator A":
                case "Operator B":
                    UpdateOperator(field, olmMeasurement);
                    break;
                case "Comments":
                    UpdateComments(field);
                    break;
            }
        }

        /// <summary>
        /// For reader objects of type Measure, both Comment and JobInformation.Comment get the
        /// field's DisplayValue. The identification data gets the raw Value. UpdateMeasurements is
        /// also called on every measurement here, unlike the other update methods.
        /// </summary>
        private void UpdateComments(Field field)
        {
            foreach (var measurement in Measurements)
            {
                if (measurement.MeasurementReaderObject is Measure olMeasurement)
                {
                    // ??= creates job information only when it is missing, so any existing job
                    // details are kept.
                    olMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();
                    olMeasurement.Comment = field.DisplayValue;
                    olMeasurement.JobInformation.Comment = field.DisplayValue;
                }
                measurement.UpdateMeasurements(field);
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;

            }
        }

        /// <summary>
        /// Sets the company on the file-level OLM record when one exists, then on each Measure
        /// reader object. It then queues each measurement for refresh and copies the raw value into
        /// both its identification group and its window id field.
        /// </summary>
        private void UpdateCompany(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement != null)
            {
                olmMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();
                olmMeasurement.JobInformation.CompanyName = field.DisplayValue;
            }

            foreach (var measurement in Measurements)
            {
                if (measurement.MeasurementReaderObject is Measure olMeasurement)
                {
                    olMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();

                    olMeasurement.JobInformation.CompanyName = field.DisplayValue;
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
            }
        }

        /// <summary>
        /// Follows the same steps as UpdateCompany, but for the customer name.
        /// </summary>
        private void UpdateCustomer(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement != null)
            {
                olmMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();
                olmMeasurement.JobInformation.CustomerName = field.DisplayValue;
            }

            foreach (var measurement in Measurements)
            {
                if (measurement.MeasurementReaderObject is Measure olMeasurement)
                {
                    olMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();

                    olMeasurement.JobInformation.CustomerName = field.DisplayValue;
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields[field.Name].Value = field.Value;
            }
        }

        /// <summary>
        /// Writes Operator A or Operator B onto the file-level OLM record when present. Job
        /// information is created if missing, although the names go on the record itself. Then it
        /// updates every measurement.
        /// </summary>
        private void UpdateOperator(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement != null)
            {
                olmMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();

                switch (field.Name)
                {
                    case "Operator A":
                        olmMeasurement.OperatorA = field.DisplayValue;
                        break;
                    case "Operator B":
                        olmMeasurement.OperatorB = field.DisplayValue;
                        break;
                }
            }
            UpdateMeasurementsForOperator(field);
        }

        /// <summary>
        /// Sets the operator on each Measure reader object and stores the raw value in the
        /// identification group. It then sets the Operators window entry's value from GetOperators.
        /// In UpdateTestFile, that entry is then replaced again by UpdateDocumentation.
        /// </summary>
        private void UpdateMeasurementsForOperator(Field field)
        {
            foreach (var measurement in Measurements)
            {
                if (measurement.MeasurementReaderObject is Measure olMeasurement)
                {
                    switch (field.Name)
                    {
                        case "Operator A":
                            olMeasurement.OperatorA = field.DisplayValue;
                            break;
                        case "Operator B":
                            olMeasurement.OperatorB = field.DisplayValue;
                            break;
                    }
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
            }
        }

        /// <summary>
        /// Uses the literal key Job ID, which matches field.Name because UpdateOpticalData only
        /// routes that name here.
        /// </summary>
        private void UpdateJobId(Field field, OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement != null)
            {
                olmMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();
                olmMeasurement.JobInformation.Id = field.DisplayValue;
            }

            foreach (var measurement in Measurements)
            {
                if (measurement.MeasurementReaderObject is Measure olMeasurement)
                {
                    olMeasurement.JobInformation ??= new Ralsanex.Kernos.Optical.JobInformation();

                    olMeasurement.JobInformation.Id = field.DisplayValue;
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
            }
        }

        /// <summary>
        /// The base version does nothing; subclasses that support changing direction override it.
        /// </summary>
        public virtual void UpdateFileDirection()
        {
        }

        /// <summary>
        /// The base version gives an empty dictionary, so there is nothing to export.
        /// </summary>
        public virtual Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
        }

        /// <summary>
        /// Reads GlobalStatus from the OlmData reader object, maps it to a verdict and merges it
        /// into Status. On the constructor's call, Status is still Unknown, so the mapped verdict
        /// is taken as it is.
        /// </summary>
        public void SetFileStatus() 
        {
            var fileVerdict = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(((OlmData)DataReaderObject).GlobalStatus);
            SetFileStatus(fileVerdict);
        }
    }
}
