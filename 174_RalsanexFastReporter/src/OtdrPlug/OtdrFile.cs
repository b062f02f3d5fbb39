/*
 * Wraps OTDR trace data as a test file for the reporting host. A single-pulse file gets one
 * measurement per trace. A bidirectional file gets an A-to-B, a B-to-A and a combined measurement
 * per trace. The constructor runs a fixed chain whose steps rely on each other's results: file
 * type from the trace lists, a direction, filter and file-window fields, measurements, plug
 * identifiers, matching keys, the linked group, then file status. Edits arrive through
 * UpdateTestFile, which routes each field by name to a handler that writes measurement tables and
 * trace objects and queues changed measurements on the shared selection service for refresh.
 * SaveAsFile writes JSON or converter output and reports existing per-wavelength SOR companions.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
    using System.IO;

    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Contracts.Classes;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.OtdrOlm;
    using Ralsanex.FastReporter.OtdrPlug.Classes;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Cidm;
    using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Resources;

    using Ralsanex.Kernos.Optical;

    using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
    using FileFormat = Ralsanex.Otdr.FileFormat;

    /// <summary>
    /// Otdr file.
    /// </summary>
    public sealed class OtdrFile : ITestFile2
    {
        /// <summary>
        /// The otdr properties instance.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// The resource manager for common project.
        /// </summary>
        private readonly ResourceManager commonResourceManager = ServiceRepository.ResourceManager;

        /// <summary>
        /// The measuremnt window services.
        /// </summary>
        private readonly IMeasurementSelectionService measurementWindowServices =
            ServiceRepository.MeasurementSelectionService;

        /// <summary>
        /// The indicator showing there is change for file or not.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// The direction information.
        /// </summary>
        private MeasurementDirection direction;

        /// <summary>
        /// Initializes a new instance of the <see cref="OtdrFile"/> class.
        /// </summary>
        /// <param name="otdrDataReaderObject">
        /// The otdr data reader object.
        /// </param>
        /// <param name="measurementDirection">
        /// The measurement direction.
        /// </param>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="isVirtualBdr">
        /// The is a virtual BDR or not.
        /// </param>
        /// <param name="fileFormat">
        /// The file format.
        /// </param>
        public OtdrFile(OtdrData otdrDataReaderObject, MeasurementDirection measurementDirection, string fileName, bool isVirtualBdr, FileFormat fileFormat, string fileNameAToB = "", string fileNameBToA = "")
        {
            // The names are stored first because SetSaveAsSupportedExtensions, InitFileWindowInfo
            // and InitMatchingInfo below all read FileName. The A-to-B and B-to-A names default to
            // empty strings and are only assigned in this class, never read.
            this.FileName = fileName;
            this.FileNameAToB = fileNameAToB;
            this.FileNameBToA = fileNameBToA;
            // FileType must be settled before anything that branches on it: IsExportJsonSupported,
            // the direction switch, GetFileDirection, InitMeasurements and CalculateFiberCount all
            // compare it with "OTDR" or "BDR". When neither trace list has entries it keeps its
            // initial empty string, none of those branches run, and no measurements are built.
            SetFileType(otdrDataReaderObject);
            this.FileFormat = fileFormat;

            // One result feeds both flags, so JSON export and exchange upload are enabled or
            // disabled together. With FileType "BDR" both are false; otherwise, including an empty
            // type, both are true.
            this.IsExportToJsonSupported = this.IsUploadToExchangeSupported = this.IsExportJsonSupported();

            // The SorType custom property is only added for the two SOR format flags. It reads
            // "DORLEREX" only when the VersionedBellcore bit is also set. A competitor SOR with
            // that bit set would still be labelled "DORLEREX".
            if ((fileFormat & FileFormat.Dorlerex) == FileFormat.Dorlerex || (fileFormat & FileFormat.Competitor) == FileFormat.Competitor)
            {
                this.CustomProperties.Add("SorType", (fileFormat & FileFormat.Bellcore200) == FileFormat.Bellcore200 ? "DORLEREX" :  "Competitor");
            }

            // The reader is kept as object and cast back to OtdrData wherever traces are needed.
            // It must be set before GetFileDirection and InitMeasurements run, since both read its
            // trace lists.
            this.DataReaderObject = otdrDataReaderObject;
            this.IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            // Save, Save As and text export are switched on for every file. The Save As filter
            // list depends on the source extension and is built by the next call.
            this.IsSaveSupported = true;
            SetSaveAsSupportedExtensions();
            this.IsTextExportSupported = true; // text export is supported for all plugins
            this.IsSaveAsSupported = true;

            // This default stays when FileType matches neither case below. GetFileDirection then
            // also falls back to A to B for such a file.
            var directionFromFile = MeasurementDirection.AB;

            switch (this.FileType)
            {
                case "OTDR":
                    {
                        // A single-pulse file cannot be bidirectional, so a Bidir request is
                        // folded into A to B here. Any other requested value, such as BA, passes
                        // through unchanged to GetFileDirection.
                        if (measurementDirection == 
                            MeasurementDirection.AB || 
                            measurementDirection == 
                            MeasurementDirection.Bidir)
                        {
                            directionFromFile = MeasurementDirection.AB;
                        }
                        else
                        {
                            directionFromFile = measurementDirection;
                        }

                        // With no matching service registered, the null-conditional chain yields
                        // null and the coalesce turns it into false.
                        this.CanCreateVirtualBdr = true;
                        this.IsReverseDirectionMatchingSupported =
                            ServiceRepository.MatchingService?.InvertedMatchingSupport ?? false;
                        break;
                    }

                case "BDR":
                    {
                        // A bidirectional file is fixed at Bidir, with virtual BDR creation and
                        // direction changes turned off. The OTDR case never touches
                        // IsDirectionChangeSupported, so it keeps the property's default of true.
                        directionFromFile = MeasurementDirection.Bidir;
                        this.CanCreateVirtualBdr = false;
                        this.IsDirectionChangeSupported = false;
                        break;
                    }
            }

            // The backing field is assigned directly rather than through the Direction property.
            // This keeps construction from rewriting trace directions through SetFileDirection and
            // from marking the freshly loaded file as modified and due for check-in.
            this.direction = this.GetFileDirection(directionFromFile);

            // The remaining steps rely on this order. InitFileWindowInfo reads the direction just
            // set, and InitMeasurements hands that direction to each single-pulse measurement.
            // FillFileWindowInfoPlugSpecificData needs both the window info and the measurements,
            // and CalculateFiberCount groups the finished measurement list.
            this.FillFilterInfo();

            this.InitFileWindowInfo(fileName);

            this.InitMeasurements(isVirtualBdr);
            this.FillFileWindowInfoPlugSpecificData();

            this.InitMatchingInfo();
            this.CalculateFiberCount();

            // File-level status is set last, once the measurements exist and
            // MeasurementStatus.SetStatusOfFile has already run at the end of InitMeasurements.
            OtdrFileStatus.SetStatusOfFile(this);
        }

        /// <summary>
        /// Copies the identifiers of the first measurement into the empty "Identifiers" plug field
        /// made by BuildFileWindowPlugSpecificFieldsColumns. For an OTDR file that measurement is
        /// the shortest-wavelength trace, because InitMeasurements sorts by wavelength. For a BDR
        /// file it is the A-to-B measurement of the first bidirectional trace. With no measurements
        /// the field keeps its empty value. Only the constructor calls this.
        /// </summary>
        private void FillFileWindowInfoPlugSpecificData()
        {
            if (this.Measurements != null && this.Measurements.Count > 0)
            {
                this.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.Measurements[0]);
            }
        }

        /// <summary>
        /// Gets or sets the PrimaryPlugService.
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether inverted direction matching is supported.
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        ///     Gets or sets attribute which keeps information indicating optional
        ///     save field was modified for the file.
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        ///     Gets or sets attribute for getting or setting success modified.
        /// </summary>
        public bool IsThresholdsFromFileModified { get; set; }

        /// <summary>
        ///     Gets or sets otdr data reader object.
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public MeasurementDirection Direction
        {
            get
            {
                return this.direction;
            }

            set
            {
                this.direction = value;
                // Every assignment, even of the current value, goes through SetFileDirection. That
                // rewrites the single-pulse traces and sets IsModified.
                this.SetFileDirection();
            }
        }

        /// <summary>
        ///     Gets or sets the fiber count.
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        ///     Gets or sets file names.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        ///     Gets or sets file type.
        /// </summary>
        public string FileType { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets file window information.
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets a value indicating whether the file has been modified.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return this.isModified;
            }

            set
            {
                // Setting true also raises ModifiedForCheckIn. Setting false clears only
                // isModified, so once any change has been made the check-in flag stays raised.
                if (value)
                {
                    this.ModifiedForCheckIn = true;
                }

                this.isModified = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether save as works.
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>Gets or sets a value indicating whether upload to exchange is supported.</summary>
        public bool IsUploadToExchangeSupported { get; set; }

        /// <summary>Gets or sets a value indicating whether export to JSON is supported.</summary>
        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        ///     Gets or sets save operation.
        /// </summary>
        public bool IsSaveSupported { get; }

        /// <summary>
        /// Gets or sets a value indicating whether text export works.
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// The update file direction.
        /// </summary>
        public void UpdateFileDirection()
        {
            // Re-derives the direction from the first trace, using the current direction as the
            // caller's preference. A current B to A survives only if the trace reads A to B or
            // gives no direction. Example: trace BToA and current AB gives BA, while trace Unknown
            // and current BA keeps BA.
            this.direction = this.GetFileDirection(this.direction);
            // InitFileWindowInfo builds a window info only when the property is null. Clearing it
            // here is what lets the new direction, type and date reach the file window. The
            // rebuilt info's "Identifiers" plug field starts as an empty string, because
            // FillFileWindowInfoPlugSpecificData is not called again.
            this.FileWindowInfo = null;
            InitFileWindowInfo(this.FileName);
        }
        
        /// <summary>
        /// The get brief json data.
        /// </summary>
        /// <returns>
        /// The <see cref="Dictionary{filename, list of DorlerexExchangeComplementsInfo}"/>.
        /// </returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // The constructor turns JSON export off for BDR files, so those get an empty
            // dictionary and no conversion runs.
            if (!this.IsExportToJsonSupported)
            {
                return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
            }

            Converter converter = new Converter();

            // The single key is the JSON text for the whole OtdrData, not a file name. Its value
            // lists one entry holding the bare file name and the full path. Example: FileName
            // "out\span.sor" gives "span.sor" and "out\span.sor".
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
                {
                    {
                        converter.ToOpticalMeasurementJsonString(
                            (OtdrData)this.DataReaderObject), new List<DorlerexExchangeComplementsInfo>
                            {
                                new DorlerexExchangeComplementsInfo(
                                    Path.GetFileName(this.FileName),
                                    this.FileName)
                            }
                    }
                };
        }

        /// <summary>
        /// The get file direction.
        /// </summary>
        /// <param name="directionFromApplication">
        /// The direction from application.
        /// </param>
        /// <returns>
        /// The determined direction.
        /// </returns>
        private MeasurementDirection GetFileDirection(MeasurementDirection directionFromApplication)
        {
            // A to B is also the result when FileType is neither "OTDR" nor "BDR", since both
            // cases below are then skipped.
            var retVal = MeasurementDirection.AB;

            switch (this.FileType)
            {
                case "OTDR":
                {
                        // use the measurement direction to get a direction, for OTDRs
                        // only!   BDR logic won't work out
                        switch (((OtdrData)this.DataReaderObject).SinglePulseTraces[0]
                                       .FiberInformation.LocationsDirection)
                        {
                            // Only the first single-pulse trace is consulted, and SetFileType
                            // assigns "OTDR" only when at least one such trace exists. AToB,
                            // Unknown and any other value all map to AB, so BToA is the only trace
                            // value that yields BA.
                            case LocationsDirection.AToB:
                                {
                                    retVal = MeasurementDirection.AB;
                                    break;
                                }

                            case LocationsDirection.BToA:
                                {
                                    retVal = MeasurementDirection.BA;
                                    break;
                                }

                            case LocationsDirection.Unknown:
                                {
                                    retVal = MeasurementDirection.AB;
                                    break;
                                }

                            default:
                                {
                                    retVal = MeasurementDirection.AB;
                                    break;
                                }
                        }

                        // A to B is also what a trace that gives no direction reads as, so the caller's B to A wins;
                        // a caller that gives no direction (the host's all-files filter) leaves the trace's A to B.
                        if (retVal == MeasurementDirection.AB && directionFromApplication == MeasurementDirection.BA)
                        {
                            retVal = directionFromApplication;
                        }

                        break;
                }

                case "BDR":
                    {
                        // A bidirectional file reports Bidir regardless of the caller's direction
                        // or any trace metadata.
                        retVal = MeasurementDirection.Bidir;
                        break;
                    }
            }

            return retVal;
        }
        
        /// <summary>
        /// Sets the direction for all child measurements.
        /// </summary>
        private void SetFileDirection()
        {
            // Writes the file direction into every single-pulse trace. Bidir matches neither case,
            // so the traces then keep their own values, yet the file is still marked modified
            // below.
            foreach (var trace in ((OtdrData)this.DataReaderObject).SinglePulseTraces)
            {
                switch (this.direction)
                {
                    case MeasurementDirection.AB:
                        {
                            trace.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                            break;
                        }

                    case MeasurementDirection.BA:
                        {
                            trace.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                            break;
                        }
                }
            }

            // IsModified is set unconditionally, which through its setter also raises
            // ModifiedForCheckIn.
            this.IsModified = true;
        }

        /// <summary>
        /// The set file type.
        /// </summary>
        /// <param name="otdrData">
        /// The otdr data.
        /// </param>
        private void SetFileType(OtdrData otdrData)
        {
            // The two checks are independent. With only bidirectional traces the type is "BDR".
            // With any single-pulse traces it ends as "OTDR", because the second assignment
            // overwrites the first. With neither list filled, FileType keeps its initial empty
            // string.
            if (otdrData.BidirectionalTraces != null
                && otdrData.BidirectionalTraces.Count > 0)
            {
                this.FileType = "BDR";
            }

            // copies of OTDR trace exist in the BDR file!  don't make the else
            // part of this if.
            if (otdrData.SinglePulseTraces != null
                && otdrData.SinglePulseTraces.Count > 0)
            {
                this.FileType = "OTDR";
            }
        }

        /// <summary>
        /// The calculate fiber count.
        /// </summary>
        private void CalculateFiberCount()
        {
            // The fiber count is always 1. An OTDR file links all its measurements under key 1. A
            // BDR file links its average, A-to-B and B-to-A measurements first, then those of its
            // other wavelengths, under the size of that list, so the key is not the fiber count.
            switch (this.FileType)
            {
                // Dictionary.Add stores the Measurements list object itself, so measurements added
                // to it later also appear under key 1.
                case "OTDR":
                    {
                        this.FiberCount = 1;
                        this.LinkedMeasurements.Add(this.FiberCount, this.Measurements);
                        break;
                    }

                case "BDR":
                    {
                        this.FiberCount = 1;
                        // The three helpers pick the average, A-to-B and B-to-A measurements out
                        // of this file's measurements. They therefore need InitMeasurements to
                        // have run first, which the constructor order ensures.
                        List<IMeasurement> bdrMeas = new List<IMeasurement>
                                                         {
                                                             OtdrBaseFileProcessing.GetAverageMeasurementFromBdrFile(
                                                                 this),
                                                             OtdrBaseFileProcessing.GetAbMeasurementFromBdrFile(this),
                                                             OtdrBaseFileProcessing.GetBaMeasurementFromBdrFile(this)
                                                         };
                        // Except appends every measurement not already in the list and drops
                        // duplicates. Example: a BDR with traces at two wavelengths has six
                        // measurements. If the helpers return three distinct ones, Except appends
                        // the other three, so the group is stored under key 6 while FiberCount
                        // stays 1.
                        bdrMeas.AddRange(this.Measurements.Except(bdrMeas));

                        // Dictionary.Add throws ArgumentException on an existing key. The
                        // constructor calls this once, on a freshly created empty dictionary.
                        this.LinkedMeasurements.Add(bdrMeas.Count, bdrMeas);
                        break;
                    }
            }
        }

        /// <summary>
        ///     The fill filter info.
        /// </summary>
        private void FillFilterInfo()
        {
            // The six column captions come from the shared resources and are registered under the
            // all-types filter key. Add would throw on a repeated key; the constructor calls this
            // only once.
            List<string> listInformation = new List<string>();
            listInformation.Add(CommonResources.Status);
            listInformation.Add(CommonResources.FileName);
            listInformation.Add(CommonResources.Type);
            listInformation.Add(CommonResources.Direction);
            listInformation.Add(CommonResources.DateModified);
            listInformation.Add(CommonResources.Folder);

            this.FilterInfo.Add(CommonResources.AllTypes, listInformation);
        }

        /// <summary>
        /// Init matching info which should be used for automatic matching
        /// </summary>
        private void InitMatchingInfo()
        {
            // MatchingInformation is replaced with a new list on each call. A matching rule other
            // than the two handled cases leaves it empty.
            List<string> ignoredExpressions = this.otdrProperties.IgnoredExpressions;
            this.MatchingInformation = new List<string>();
            string filenameBeginning = Path.GetFileNameWithoutExtension(this.FileName);
            switch (this.otdrProperties.AutomaticFileMatchingRule)
            {
                case (int)FileMatchingRule.ByInformationPresentInFile:
                {
                    // The FiberId resource string itself is stored here, not a fiber ID value read
                    // from the traces.
                    this.MatchingInformation.Add(CommonResources.FiberId);
                    break;
                }

                case (int)FileMatchingRule.ByFileName:
                { 
                    // Sort the ignored expressions by length
                    ignoredExpressions.Sort(OtdrBaseFileProcessing.CompareByLength);

                    // Put the ignored expressions in order from longest to shortest
                    ignoredExpressions.Reverse();

                    // Strip all of the ignored expressions from the file name first to
                    // avoid partial string removal caused by leaving in the wrong order
                    foreach (string strExpression in ignoredExpressions)
                    {
                        // Longest-first order matters when one expression contains another.
                        // Example: with "_A" and "_AB" and base name "span_AB", removing "_AB"
                        // first leaves "span"; removing "_A" first would leave "spanB". Each
                        // Replace removes every occurrence. The null check covers a null FileName,
                        // for which GetFileNameWithoutExtension returns null.
                        if (filenameBeginning != null)
                        {
                            filenameBeginning = filenameBeginning.Replace(
                                strExpression, string.Empty);
                        }
                    }

                    // The stripped base name is the single matching key. It can be null or empty
                    // if FileName is null or the expressions consume the whole name.
                    this.MatchingInformation.Add(filenameBeginning);
                    break;
                }
            }
        }

        /// <summary>
        /// The init measurements.
        /// </summary>
        private void InitMeasurements(bool isVirtualBdr)
        {
            switch (this.FileType)
            {
                case "OTDR":
                    {
                        // Traces are sorted by ExactWavelength ascending, so Measurements runs
                        // from shortest to longest wavelength whatever order the file stored them
                        // in. Each measurement receives the file direction computed earlier in the
                        // constructor.
                        SinglePulseTrace[] traces = ((OtdrData)this.DataReaderObject).SinglePulseTraces.ToList().OrderBy((s) => s.ExactWavelength).ToArray();
                        for (int i = 0; i < traces.Count(); i++)
                        {
                            OtdrMeasurement measurement = new OtdrMeasurement(
                                traces[i],
                                this,
                                this.direction);
                            
                            this.Measurements.Add(measurement);
                        }

                        break;
                    }

                case "BDR":
                    { 
                        foreach (var bidirectionalTrace in ((OtdrData)this.DataReaderObject).BidirectionalTraces)
                        {
                            // for BDR backward compatibility change the directionA to B and B to A on TestMetadata.OnePortInformation
                            if (bidirectionalTrace.TraceAB.TestMetadata != null && bidirectionalTrace.TraceAB.TestMetadata.FiberInformation != null)
                            {
                                // The A-to-B trace's metadata direction is forced to AToB before
                                // its measurement is built. Null test metadata or fiber
                                // information is left as it is.
                                bidirectionalTrace.TraceAB.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.AToB;                            
                            }

                            // Each bidirectional trace adds three measurements in a fixed order: A
                            // to B, B to A, then the combined one. A file with n bidirectional
                            // traces therefore yields 3n measurements. CalculateFiberCount and
                            // UpdateComments walk this list.
                            OtdrMeasurement measurementA = new OtdrMeasurement(
                                bidirectionalTrace.TraceAB,
                                this,
                                MeasurementDirection.AB);
                            this.Measurements.Add(measurementA);

                            // for BDR backward compatibility
                            if (bidirectionalTrace.TraceBA.TestMetadata != null && bidirectionalTrace.TraceBA.TestMetadata.FiberInformation != null)
                            {
                                bidirectionalTrace.TraceBA.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                            }

                            OtdrMeasurement measurementB = new OtdrMeasurement(
                                bidirectionalTrace.TraceBA,
                                this,
                                MeasurementDirection.BA);
                            this.Measurements.Add(measurementB);

                            // this.Direction already holds Bidir here, because the constructor set
                            // the direction from GetFileDirection before calling InitMeasurements.
                            BidirectionalMeasurement bidirectionalMeasurement = new BidirectionalMeasurement(bidirectionalTrace, this, this.Direction);
                            this.Measurements.Add(bidirectionalMeasurement);
                        }

                        break;
                    }
            }

            // now that the measurements are in place, set their statuses
            MeasurementStatus.SetStatusOfFile(this);
        }

        /// <summary>
        ///     The init file window info.
        /// </summary>
        /// <param name="nameOfFile">
        ///     The name of file.
        /// </param>
        private void InitFileWindowInfo(string nameOfFile)
        {
            // The status column text starts as "StatusPass". It is only a field value and is set
            // independently of the Status property.
            Field statusField = new Field("Status", CommonResources.Status, "StatusPass");
            Field fileNameField = new Field("FileName", CommonResources.FileName, Path.GetFileName(nameOfFile));
            Field typeField = new Field("Type", CommonResources.Type, this.FileType);
            var direction = this.Direction;
            Field directionField = new Field(
                "Direction",
                CommonResources.Direction,
                Utilities.GetDirectionString(direction));
            FieldCollection fileData = this.BuildFileWindowPlugSpecificFieldsColumns();

            StringBuilder dateMofified = new StringBuilder();
            // A path that does not exist on disk shows the current time rather than a last-write
            // time. Both are formatted by OtdrBaseFileProcessing.GetTime according to the file
            // type.
            if (System.IO.File.Exists(nameOfFile))
            {
                dateMofified = OtdrBaseFileProcessing.GetTime(
                    System.IO.File.GetLastWriteTime(nameOfFile), this.FileType, "FILEWINDOW");
            }
            else
            {
                dateMofified = OtdrBaseFileProcessing.GetTime(
                    System.DateTime.Now, this.FileType, "FILEWINDOW");
            }

            Field dateModifiedField = new Field(
                "Date Modified",
                CommonResources.DateModified,
                dateMofified.ToString());
            // The folder comes from this.FileName while the name fields use nameOfFile. Both
            // callers in this class pass FileName, so the two agree.
            Field folderField = new Field(
                "Folder",
                CommonResources.Folder,
                Path.GetDirectoryName(this.FileName));
            Field fullFileNameField = new Field("FullFileName", "FullFileName", nameOfFile);

            // All fields are built on every call but used only when no window info exists yet, so
            // a call while FileWindowInfo is set changes nothing. UpdateFileDirection clears the
            // property first for that reason.
            if (this.FileWindowInfo == null)
            {
                this.FileWindowInfo = new FilesWindowInfo(
                    statusField,
                    typeField,
                    directionField,
                    fullFileNameField,
                    fileData,
                    fileNameField,
                    dateModifiedField,
                    folderField);
            }
        }

        /// <summary>
        /// The build file window plug specific fields columns.
        /// </summary>
        /// <returns>
        /// The <see cref="FieldCollection"/>.
        /// </returns>
        private FieldCollection BuildFileWindowPlugSpecificFieldsColumns()
        {
            FieldCollection fileData = new FieldCollection();

            // GetAttributes derives the Attributes column text from the model name and the file
            // format flags.
            Field attributes = new Field("Attributes", CommonResources.Attributes, this.GetAttributes());
            fileData.Add(attributes);

            // "Identifiers" is the key FillFileWindowInfoPlugSpecificData later looks up to fill
            // this column once measurements exist.
            Field identifiers = new Field("Identifiers", CommonResources.Identifiers, string.Empty);
            fileData.Add(identifiers);

            return fileData;
        }

        /// <summary>
        /// The GetAttributes for cfn mark up.
        /// </summary>
        /// <returns>
        /// The mark up string for attributes.
        /// </returns>
        private string GetAttributes()
        {
            // The checks run in priority order: an iOLM model name, then a competitor SOR, then a
            // Dorlerex SOR. Anything else gives an empty string. The format checks compare flag
            // names as text, so a combined flags value such as "SorCompetitor, VersionedBellcore"
            // still matches.
            string attributes = string.Empty;

            // The as-cast passes null to GetModelName when the reader object is not OpticalData.
            // Lowercasing both sides makes the "iOLM" test case-insensitive.
            var modelName = OtdrBaseFileProcessing.GetModelName(this.DataReaderObject as OpticalData);
            if (modelName.ToLower().Contains("iOLM".ToLower()))
            {
                attributes = "SOR iOLM";
            }
            else if (this.FileFormat.ToString().ToLower().Contains(FileFormat.Competitor.ToString().ToLower()))
            {
                attributes = "SOR 100";
            }
            else if (this.FileFormat.ToString().ToLower().Contains(FileFormat.Dorlerex.ToString().ToLower()))
            {
                attributes = "SOR 200";
            }

            return attributes;
        }

        /// <summary>
        /// The delete measurements.
        /// </summary>
        /// <param name="measurementsToBeDeleted">
        ///     The measurements to be deleted.
        /// </param>
        /// <param name="strMessageResults">
        ///     Results of the action.
        /// </param>
        /// <returns>
        /// Whether delete is possible or not.
        /// </returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            // OTDR only supports unmodifiable measurements so there is no need to come up
            // with a purge operation
            bool retVal = true;

            // No measurement is removed and strMessageResults is left unchanged. The caller is
            // simply told the deletion succeeded.
            return retVal;
        }

        /// <summary>
        /// The get matching information.
        /// </summary>
        public List<string> MatchingInformation { get; set; }

        /// <summary>
        ///     The update test file.
        /// </summary>
        /// <param name="fields">
        ///     The fields.
        /// </param>
        public void UpdateTestFile(List<Field> fields)
        {
            // Update test file info value
            foreach (Field field in fields)
            {
                // A CustomIdentifierField is handed to every measurement's own UpdateMeasurements.
                // Any other field is routed by name to one of the file-wide handlers, each of
                // which walks all measurements itself.
                if (field is CustomIdentifierField)
                {
                    foreach (IMeasurement measurement in this.Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
                else
                {
                    this.UpdateOpticalData(field);
                }
            }

            // The file is marked modified after the loop even when fields is empty or no name
            // matched. This also raises ModifiedForCheckIn.
            this.IsModified = true;
        }

        /// <summary>
        ///     The update optical data.
        /// </summary>
        /// <param name="field">
        ///     The field.
        /// </param>
        private void UpdateOpticalData(Field field)
        {
            // Several names lead to the same handler so that identifier columns and named fields
            // stay in step: Identifiers0 and CABLE_ID set the cable, Identifiers1 and Fiber ID the
            // fiber, Identifiers2, Location A and location the A end, Identifiers3 and Location B
            // the B end. Matching is case-sensitive and unlisted names do nothing. Handlers that
            // copy into trace objects call field.Value.ToString(), so a null Value throws there.
            switch (field.Name)
            {
                case "Job ID":
                    this.UpdateJobId(field);
                    break;
                case "Identifiers0":
                case "CABLE_ID":
                    this.UpdateCableId(field);
                    break;
                case "Identifiers1":
                case "Fiber ID":
                    this.UpdateFiberId(field);
                    break;
                case "Operator B":
                    this.UpdateOperatorB(field);
                    break;
                case "Identifiers3":
                case "Location B":
                    this.UpdateLocationB(field);
                    break;
                case "Customer":
                    this.UpdateCustomer(field);
                    break;
                case "Company":
                    this.UpdateCompany(field);
                    break;
                case "Operator A":
                    this.UpdateOperator(field);
                    break;
                case "location":
                case "Identifiers2":
                case "Location A":
                    this.UpdateLocationA(field);
                    break;
                case "Comments":
                    this.UpdateComments(field);
                    break;
                case "Calibration date A":
                    this.UpdateCalibrationDateA(field);
                    break;
                case "Calibration date B":
                    this.UpdateCalibrationDateB(field);
                    break;
            }
        }

        /// <summary>
        /// The update calibration date a.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateCalibrationDateA(Field field)
        {
            // Only the A handler clears DefaultValue before writing; UpdateCalibrationDateB leaves
            // it unchanged.
            field.DefaultValue = null;

            // Update measurement level calibration date a
            if (this.Direction == MeasurementDirection.Bidir)
            {
                // Update measurements for A to B
                IMeasurement abMeasurement = OtdrBaseFileProcessing.GetAbMeasurementFromBdrFile(this);
                // Direction is Bidir only for BDR files, so this branch edits the A-to-B child and
                // the average measurement. The date goes into the child's Identification table and
                // into both the Trace A To B Identification and Identification tables of the
                // average measurement. Each written field is also flagged IsValueReal.
                abMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                    .Value = field.Value;
                abMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                    .IsValueReal = true;
                
                // Update measurement data in bdr measurment for A to B
                IMeasurement bidirectionalMeasurement = OtdrBaseFileProcessing.GetAverageMeasurementFromBdrFile(this);
                bidirectionalMeasurement.MeasurementData["Trace A To B Identification"].GroupsList[
                        this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                    .Value = field.Value;
                bidirectionalMeasurement.MeasurementData["Trace A To B Identification"].GroupsList[
                        this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"].
                    IsValueReal = true;

                // update the first measurement in bdr measurment
                bidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                    .GroupsList[
                    this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                        .Value = field.Value;
                bidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                        .GroupsList[
                        this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                    .IsValueReal = true;

                // The stored trace is reached through the average measurement's reader object,
                // cast to BidirectionalTrace, by taking its TraceAB. That trace's UnitA module
                // receives the date.
                var otdrAverageTrace =
                    (SinglePulseTrace)(bidirectionalMeasurement.MeasurementReaderObject as BidirectionalTrace)?.TraceAB;
                UpdateCalibrationDateForOtdrTrace(field, otdrAverageTrace);

                // add for refreshing table data
                this.measurementWindowServices.MeasurementsToRefresh.Add(abMeasurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(bidirectionalMeasurement);
            }
            else
            {
                // Update measurements for unidirectional file
                foreach (IMeasurement unidirectionalMeasurement in this.Measurements)
                {
                    // Only single-pulse measurements get the new date in their table and trace,
                    // yet every measurement in the file is queued for refresh.
                    if (unidirectionalMeasurement.MeasurementReaderObject is SinglePulseTrace)
                    {
                        unidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                            .Value = field.Value;
                        unidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                                .GroupsList[
                                this.commonResourceManager.GetString("LocationA")].Fields["Calibration date A"]
                            .IsValueReal = true;
                        var uniDirTrace = (SinglePulseTrace)unidirectionalMeasurement.MeasurementReaderObject;
                        UpdateCalibrationDateForOtdrTrace(field, uniDirTrace);
                    }

                    // add for refreshing table data
                    this.measurementWindowServices.MeasurementsToRefresh.Add(unidirectionalMeasurement);
                }
            }
        }

        /// <summary>
        /// The update calibration date b.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateCalibrationDateB(Field field)
        {
            // Update measurement level calibration date b
            if (this.Direction == MeasurementDirection.Bidir)
            {
                // Update measurements for B to A
                IMeasurement baMeasurement = OtdrBaseFileProcessing.GetBaMeasurementFromBdrFile(this);
                // The B handler writes all three values first and flags IsValueReal afterwards,
                // which ends in the same state as the A handler's interleaved order. Here the
                // LocationB group and the Trace B To A Identification table are used.
                IMeasurement bidirectionalMeasurement = OtdrBaseFileProcessing.GetAverageMeasurementFromBdrFile(this);

                baMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                            this.commonResourceManager.GetString("LocationB")].Fields[
                                  "Calibration date B"].Value = field.Value;
                
                // Update measurement data in bdr measurment for B to A
                bidirectionalMeasurement.MeasurementData["Trace B To A Identification"].GroupsList[
                    this.commonResourceManager.GetString("LocationB")].Fields[
                    "Calibration date B"].Value = field.Value;
                bidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("LocationB")].Fields[
                        "Calibration date B"].Value = field.Value;

                baMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                    this.commonResourceManager.GetString("LocationB")].Fields[
                    "Calibration date B"].IsValueReal = true;
                
                bidirectionalMeasurement.MeasurementData["Trace B To A Identification"].GroupsList[
                    this.commonResourceManager.GetString("LocationB")].Fields[
                    "Calibration date B"].IsValueReal = true;
                bidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                    this.commonResourceManager.GetString("LocationB")].Fields[
                    "Calibration date B"].IsValueReal = true;

                // TraceBA of the average measurement's bidirectional trace receives the date,
                // mirroring the TraceAB path in UpdateCalibrationDateA.
                var otdrAverageTrace =
                    (SinglePulseTrace)(bidirectionalMeasurement.MeasurementReaderObject as BidirectionalTrace)?.TraceBA;
                UpdateCalibrationDateForOtdrTrace(field, otdrAverageTrace);

                // add for refreshing table data
                this.measurementWindowServices.MeasurementsToRefresh.Add(baMeasurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(bidirectionalMeasurement);
            }
            else
            {
                // Update measurements for unidirectional file
                foreach (IMeasurement unidirectionalMeasurement in this.Measurements)
                {
                    // As for date A, a measurement whose reader is not a single-pulse trace is
                    // only queued for refresh.
                    if (unidirectionalMeasurement.MeasurementReaderObject is SinglePulseTrace)
                    {
                        unidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("LocationB")].Fields[
                                "Calibration date B"].Value = field.Value;
                        unidirectionalMeasurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                                .GroupsList[this.commonResourceManager.GetString("LocationB")].Fields[
                                "Calibration date B"].IsValueReal = true;
                        var uniDirTrace = (SinglePulseTrace)unidirectionalMeasurement.MeasurementReaderObject;
                        UpdateCalibrationDateForOtdrTrace(field, uniDirTrace);
                    }

                    // add for refreshing table data
                    this.measurementWindowServices.MeasurementsToRefresh.Add(unidirectionalMeasurement);
                }
            }
        }

        /// <summary>
        /// The update calibration date for otdr trace.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        /// <param name="uniDirTrace">
        /// The uni dir trace.
        /// </param>
        private static void UpdateCalibrationDateForOtdrTrace(Field field, SinglePulseTrace uniDirTrace)
        {
            // A trace with no UnitA module has nothing to carry a calibration date, so it is left
            // untouched.
            if (uniDirTrace.UnitA == null)
            {
                return;
            }

            // An existing Module7000DInformation is updated in place. Any other module is replaced
            // by a new Module7000DInformation copying manufacturing date, model name, serial
            // number and model type, reading two of them through a ModuleInformation cast. Other
            // properties of the old object are not carried over.
            var module7000DInformation = uniDirTrace.UnitA as Module7000DInformation;
            if (module7000DInformation != null)
            {
                // Convert.ToDateTime parses a string with the current culture and throws
                // FormatException on text it cannot read. The measurement tables were already
                // written by the time this runs.
                module7000DInformation.LastCalibrationDate = Convert.ToDateTime(field.Value);
            }
            else
            {
                Module7000DInformation otdrModuleInformation = new Module7000DInformation
                                                                   {
                                                                       ManufacturingDate =
                                                                           ((ModuleInformation)uniDirTrace.UnitA).ManufacturingDate,
                                                                       ModelName = uniDirTrace.UnitA.ModelName,
                                                                       SerialNumber = uniDirTrace.UnitA.SerialNumber,
                                                                       ModelType = ((ModuleInformation)uniDirTrace.UnitA).ModelType,
                                                                       LastCalibrationDate =
                                                                           Convert.ToDateTime(field.Value)
                                                                   };
                uniDirTrace.UnitA = otdrModuleInformation;
            }
        }

        /// <summary>
        /// The update comments.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateComments(Field field)
        {
            // Unlike the other handlers, comments change only measurements currently selected in
            // the measurement window. Unselected measurements keep their old comment.
            foreach (IMeasurement measurement in this.Measurements)
            {
                Measure measurementReaderObject = (Measure)measurement.MeasurementReaderObject;

                if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement))
                {
                    this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                    measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                            this.commonResourceManager.GetString("AdditionalInformation")].Fields[
                            "Comments"].Value = field.Value;

                    // A single-pulse measurement updates its own table and trace. A bidirectional
                    // one walks every measurement of its file. A-to-B and B-to-A children get the
                    // comment in their table and trace. Each Bidir entry met in the walk rewrites
                    // the parent's two directional tables and both traces, then sends a "BDR"
                    // field to the parent's UpdateMeasurements.
                    if (measurementReaderObject is SinglePulseTrace)
                    {
                        var uniDirTrace = (Trace) measurement.MeasurementReaderObject;
                        MeasurementIdentificationInformation.UpdateComment(field, uniDirTrace);
                    }
                    else if (measurementReaderObject is BidirectionalTrace)
                    {
                        // Example: for a BDR with one bidirectional trace the walk sees A to B, B
                        // to A, then Bidir, so both children are updated before the parent's
                        // block. With two wavelengths the children of both traces are updated, and
                        // the parent's block runs twice.
                        foreach (IMeasurement bdrLinked in measurement.TestFile.Measurements)
                        {
                            if (bdrLinked.Direction == MeasurementDirection.AB ||
                                bdrLinked.Direction == MeasurementDirection.BA)
                            {
                                // propagate to child measurements - update their field sets
                                bdrLinked.MeasurementData[this.commonResourceManager.GetString("Identification")].
                                        GroupsList[this.commonResourceManager.GetString("AdditionalInformation")].Fields[
                                            "Comments"].Value = field.Value;
                                // Refresh is requested for the selected bidirectional measurement
                                // on each child visit, not for the child itself.
                                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                                var trace = (Trace)bdrLinked.MeasurementReaderObject;
                                MeasurementIdentificationInformation.UpdateComment(field, trace);
                            }
                            else if (measurement.Direction == MeasurementDirection.Bidir)
                            {
                                measurement.MeasurementData["Trace A To B Identification"].GroupsList[
                                        this.commonResourceManager.GetString("AdditionalInformation")].Fields[
                                        "Comments"].Value = field.Value;
                                measurement.MeasurementData["Trace B To A Identification"].GroupsList[
                                        this.commonResourceManager.GetString("AdditionalInformation")].Fields[
                                        "Comments"].Value = field.Value;

                                var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                                MeasurementIdentificationInformation.UpdateComment(field, bdrTrace.TraceAB);
                                MeasurementIdentificationInformation.UpdateComment(field, bdrTrace.TraceBA);

                                // update the bdr wrapper file
                                var otdrMatch = new Field("BDR", "BDR");
                                measurement.UpdateMeasurements(otdrMatch);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The update location a.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateLocationA(Field field)
        {
            // update all traces in OTDR file
            Field matchingField = new Field("Match", string.Empty);
            foreach (IMeasurement measurement in this.Measurements)
            {
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                    {
                        // For single-pulse files the A-end location goes to the Identifiers2
                        // column. The Locations summary is recomputed after that write, and the
                        // trace's FiberInformation.LocationA takes the text form of the value.
                        measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value =
                            field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                            OtdrBaseFileProcessing.GetLocations(measurement);

                        // Update trace objects
                        ((Measure)measurement.MeasurementReaderObject).FiberInformation.LocationA =
                            field.Value.ToString();
                        break;
                    }

                    case "BDR":
                    {
                        // The combined measurement also writes Location A into the Trace A To B
                        // Identification table and into both traces, then sends "BDR" to its own
                        // UpdateMeasurements. The A-to-B and B-to-A children only update their
                        // Identifiers2 column and Locations summary. Writing trace objects is left
                        // to the combined branch.
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            measurement.MeasurementData[
                                "Trace A To B Identification"].GroupsList[
                                this.commonResourceManager.GetString("LocationA")].Fields["Location A"].Value =
                                    field.Value;
                            
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                                .GroupsList[this.commonResourceManager.GetString("Identifiers")].Fields[
                                "Identifiers2"].Value = field.Value;

                            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                OtdrBaseFileProcessing.GetLocations(measurement);

                            // Update trace objects
                            var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                            bdrTrace.TraceAB.FiberInformation.LocationA = field.Value.ToString();
                            bdrTrace.TraceBA.FiberInformation.LocationA = field.Value.ToString();

                            // update trace lines in each child
                            var otdrMatch = new Field("BDR", "BDR");
                            measurement.UpdateMeasurements(otdrMatch);
                        }
                        else if (measurement.Direction == MeasurementDirection.AB)
                        {
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value =
                                    field.Value;

                            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                OtdrBaseFileProcessing.GetLocations(measurement);
                        }
                        else
                        {
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value =
                                    field.Value;

                            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                OtdrBaseFileProcessing.GetLocations(measurement);
                        }

                        break;
                    }
                }

                // Every measurement of either file type then receives the same "Match" field
                // instance through UpdateMeasurements.
                measurement.UpdateMeasurements(matchingField);
            }
        }

        /// <summary>
        /// The update operator.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateOperator(Field field)
        {
            // update all traces in the OTDR file, no matter what side was edited
            foreach (IMeasurement measurement in this.Measurements)
            {
                // Operator changes send no "Match" field, unlike the location handlers.
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                    {
                        // Operator A goes into the GeneralIdentification group, the Operators
                        // summary is recomputed from it, and the trace's OperatorA is set.
                        measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                            this.commonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value =
                                field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                            OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                        ((SinglePulseTrace)measurement.MeasurementReaderObject).OperatorA = field.Value.ToString();
                        break;
                    }

                    case "BDR":
                    {
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            // In both directional tables Operator A lives in the LocationA group,
                            // while the combined Identification table uses GeneralIdentification
                            // like the children.
                            measurement.MeasurementData[
                                "Trace A To B Identification"].GroupsList[
                                this.commonResourceManager.GetString("LocationA")].Fields["Operator A"].Value =
                                    field.Value;
                            measurement.MeasurementData["Trace B To A Identification"].GroupsList[
                                    this.commonResourceManager.GetString("LocationA")].Fields["Operator A"].Value =
                                field.Value;
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                                .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                                "Operator A"].Value = field.Value;

                            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);

                            // Update associated trace objects
                            var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                            bdrTrace.TraceAB.OperatorA = field.Value.ToString();
                            bdrTrace.TraceBA.OperatorA = field.Value.ToString();

                            // update trace lines in each child
                            var otdrMatch = new Field("BDR", "BDR");
                            measurement.UpdateMeasurements(otdrMatch);
                        }
                        else if (measurement.Direction == MeasurementDirection.AB)
                        {
                            // updating A to B for unidirectional measurement. 
                            var otdrTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;

                            // Unlike UpdateLocationA, each BDR child also writes OperatorA into
                            // its own single-pulse reader object. This makes the A-to-B and B-to-A
                            // branches identical.
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value =
                                    field.Value;
                            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                            otdrTrace.OperatorA = field.Value.ToString();
                        }
                        else
                        {
                            // updating B to A for unidirectional measurement. 
                            var otdrTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;

                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                this.commonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value =
                                    field.Value;
                            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                            otdrTrace.OperatorA = field.Value.ToString();
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The update company.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCompany(Field field)
        {
            foreach (IMeasurement measurement in this.Measurements)
            {
                // Company is written for every measurement into its Identification table and its
                // Company column before the type-specific part runs.
                Measure measure = (Measure)measurement.MeasurementReaderObject;

                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("GeneralIdentification")].Fields["Company"].Value =
                    field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;

                if (measure is SinglePulseTrace)
                {
                    var otdrTrace = (SinglePulseTrace) measurement.MeasurementReaderObject;

                    // JobInformation is created on demand, so a trace read without job data can
                    // still take a company name.
                    if (otdrTrace.JobInformation == null)
                    {
                        otdrTrace.JobInformation = new JobInformation();
                    }

                    otdrTrace.JobInformation.CompanyName = field.Value.ToString();
                }
                else if (measure is BidirectionalTrace)
                {
                    // The bidirectional measurement copies Company into both directional tables
                    // and both traces, then sends "BDR" to itself. Its children are handled as
                    // single-pulse measurements in the same loop.
                    measurement.MeasurementData["Trace A To B Identification"]
                               .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].
                               Fields["Company"].Value = field.Value;
                    measurement.MeasurementData["Trace B To A Identification"]
                        .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].
                        Fields["Company"].Value = field.Value;

                    // update trace lines in measurementreaderobject
                    var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                    if (bdrTrace.TraceAB.JobInformation == null)
                    {
                        bdrTrace.TraceAB.JobInformation = new JobInformation();
                    }

                    if (bdrTrace.TraceBA.JobInformation == null)
                    {
                        bdrTrace.TraceBA.JobInformation = new JobInformation();
                    }

                    bdrTrace.TraceAB.JobInformation.CompanyName = field.Value.ToString();
                    bdrTrace.TraceBA.JobInformation.CompanyName = field.Value.ToString();

                    // update all child measurements
                    var otdrMatch = new Field("BDR", "BDR");
                    measurement.UpdateMeasurements(otdrMatch);
                }
            }
        }

        /// <summary>
        /// The update customer.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCustomer(Field field)
        {
            foreach (IMeasurement measurement in this.Measurements)
            {
                Measure measure = (Measure)measurement.MeasurementReaderObject;

                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value =
                    field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                // Customer follows the UpdateCompany pattern field for field, setting CustomerName
                // on JobInformation objects that are created when missing.
                if (measure is SinglePulseTrace)
                {
                    var otdrTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;

                    if (otdrTrace.JobInformation == null)
                    {
                        otdrTrace.JobInformation = new JobInformation();
                    }

                    otdrTrace.JobInformation.CustomerName = field.Value.ToString();
                }
                else if (measure is BidirectionalTrace)
                {
                    measurement.MeasurementData["Trace A To B Identification"]
                               .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].
                               Fields["Customer"].Value = field.Value;
                    measurement.MeasurementData["Trace B To A Identification"]
                               .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].
                               Fields["Customer"].Value = field.Value;

                    // update trace lines in measurementreaderobject
                    var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                    if (bdrTrace.TraceAB.JobInformation == null)
                    {
                        bdrTrace.TraceAB.JobInformation = new JobInformation();
                    }

                    if (bdrTrace.TraceBA.JobInformation == null)
                    {
                        bdrTrace.TraceBA.JobInformation = new JobInformation();
                    }

                    bdrTrace.TraceAB.JobInformation.CustomerName = field.Value.ToString();
                    bdrTrace.TraceBA.JobInformation.CustomerName = field.Value.ToString();

                    // update all child measurements
                    var otdrMatch = new Field("BDR", "BDR");
                    measurement.UpdateMeasurements(otdrMatch);
                }
            }
        }

        /// <summary>
        /// The update location b.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateLocationB(Field field)
        {
            // One "Match" field instance is created before the loop and passed to every
            // measurement at its end.
            Field matchingField = new Field("Match", string.Empty);

            // update all traces in OTDR file
            foreach (IMeasurement measurement in this.Measurements)
            {
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                        {
                            // For single-pulse files the B-end location also refreshes the
                            // Identifiers column via Utilities.GetIdentifiers, which
                            // UpdateLocationA does not do.
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList
                                [this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value =
                                field.Value;

                            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                OtdrBaseFileProcessing.GetLocations(measurement);

                            /* Update trace objects */
                            var otdrTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                            otdrTrace.FiberInformation.LocationB = field.Value.ToString();

                            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                .Value =
                                Utilities.GetIdentifiers(measurement);

                            break;
                        }

                    case "BDR":
                        {
                            if (measurement.Direction == MeasurementDirection.Bidir)
                            {
                                // For the combined measurement, Location B goes only into the
                                // Trace B To A Identification table, while both traces'
                                // FiberInformation.LocationB are set.
                                measurement.MeasurementData[
                                    "Trace B To A Identification"].GroupsList[
                                    this.commonResourceManager.GetString("LocationB")]
                                           .Fields["Location B"].Value =
                                    field.Value;

                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")]
                                        .GroupsList[this.commonResourceManager.GetString("Identifiers")].Fields[
                                        "Identifiers3"].Value = field.Value;

                                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                    OtdrBaseFileProcessing.GetLocations(measurement);
                                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                    .Value =
                                    Utilities.GetIdentifiers(measurement);

                                // Update trace objects
                                var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                                bdrTrace.TraceAB.FiberInformation.LocationB = field.Value.ToString();
                                bdrTrace.TraceBA.FiberInformation.LocationB = field.Value.ToString();

                                // update trace lines in each child
                                var otdrMatch = new Field("BDR", "BDR");
                                measurement.UpdateMeasurements(otdrMatch);
                            }
                            else if (measurement.Direction == MeasurementDirection.AB)
                            {
                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                        this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value =
                                    field.Value;

                                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                    OtdrBaseFileProcessing.GetLocations(measurement);
                                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                    .Value =
                                    Utilities.GetIdentifiers(measurement);
                            }
                            else
                            {
                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                                        this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value =
                                    field.Value;
                                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                    OtdrBaseFileProcessing.GetLocations(measurement);
                                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                    .Value =
                                    Utilities.GetIdentifiers(measurement);
                            }

                            break;
                        }
                }

                measurement.UpdateMeasurements(matchingField);
            }
        }

        /// <summary>
        /// The update operator b.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateOperatorB(Field field)
        {
            // update all traces in the OTDR file, no matter what side was edited
            foreach (IMeasurement measurement in this.Measurements)
            {
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                        {
                            measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList
                                    [this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                                            "Operator B"].
                                        Value = field.Value;
                            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                            ((SinglePulseTrace)measurement.MeasurementReaderObject).OperatorB =
                                field.Value.ToString();
                            break;
                        }

                    case "BDR":
                        {
                            if (measurement.Direction == MeasurementDirection.Bidir)
                            {
                                // Operator B is kept in the LocationB group of both directional
                                // tables. The combined Identification table and the children use
                                // GeneralIdentification.
                                measurement.MeasurementData[
                                        "Trace A To B Identification"].GroupsList[
                                        this.commonResourceManager.GetString("LocationB")]
                                           .Fields["Operator B"].Value =
                                    field.Value;
                                measurement.MeasurementData["Trace B To A Identification"]
                                           .GroupsList[this.commonResourceManager.GetString("LocationB")].Fields[
                                               "Operator B"].Value =
                                    field.Value;

                                var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList
                                    [this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                                        "Operator B"].
                                    Value = field.Value;
                                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                    OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);

                                // Update associated trace objects
                                bdrTrace.TraceAB.OperatorB = field.Value.ToString();
                                bdrTrace.TraceBA.OperatorB = field.Value.ToString();

                                // update trace lines in each child
                                var otdrMatch = new Field("BDR", "BDR");
                                measurement.UpdateMeasurements(otdrMatch);
                            }
                            else if (measurement.Direction == MeasurementDirection.AB)
                            {
                                // updating A to B for unidirectional measurement. 
                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList
                                        [this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                                            "Operator B"].
                                        Value = field.Value;
                                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                    OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                                ((SinglePulseTrace)measurement.MeasurementReaderObject).OperatorB =
                                    field.Value.ToString();
                            }
                            else
                            {
                                // updating B to A for unidirectional measurement. 
                                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList
                                        [this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                                            "Operator B"].
                                        Value = field.Value;
                                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                                    OtdrOlmMeasurementIdentificationInformation.GetOperators(measurement);
                                ((SinglePulseTrace)measurement.MeasurementReaderObject).OperatorB =
                                    field.Value.ToString();
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The update fiber id.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateFiberId(Field field)
        {
            // update all traces in OTDR file
            foreach (var measurement in this.Measurements)
            {
                // Every measurement gets Identifiers1 first, whatever the file type.
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);

                // update the fields in measurement
                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value =
                    field.Value;

                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                        {
                            // Update trace objects
                            ((Measure)measurement.MeasurementReaderObject).FiberInformation.Id = field.Value.ToString();

                            // For an OTDR file each outer measurement rewrites all measurements of
                            // the file: Identifiers1, the Identifiers column, the details-table
                            // rows and a "Match" field. Example: three traces give nine inner
                            // passes and twelve "Match" calls, nine inner plus three outer.
                            foreach (var measurementLinked in measurement.TestFile.Measurements)
                            {
                                measurementLinked.MeasurementData[this.commonResourceManager.GetString("Identification")].
                                        GroupsList[this.commonResourceManager.GetString("Identifiers")].Fields[
                                            "Identifiers1"].Value =
                                    field.Value;
                                // The Identifiers text is built from the outer measurement and
                                // copied to each linked one, then into every row of its details
                                // table as the display value.
                                measurementLinked.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"]
                                    .Value =
                                    Utilities.GetIdentifiers(measurement);

                                if (measurementLinked.MeasurementResultData != null
                                    && measurementLinked.MeasurementResultData["Measurement Details Table"] != null)
                                {
                                    foreach (DataRow drowTemp in measurementLinked.MeasurementResultData["Measurement Details Table"].Rows)
                                    {
                                        drowTemp[CommonResources.Identifiers] = measurementLinked.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                    }
                                }

                                Field otdrMatch = new Field("Match", string.Empty);
                                measurementLinked.UpdateMeasurements(otdrMatch);
                            }

                            Field matchingField = new Field("Match", string.Empty);
                            measurement.UpdateMeasurements(matchingField);

                            break;
                        }

                    case "BDR":
                    {
                        // Only the combined measurement writes Fiber ID into its two directional
                        // tables and into both traces. The A-to-B and B-to-A children go straight
                        // to the row updates.
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            // update bidirectional record
                            measurement.MeasurementData[
                                "Trace A To B Identification"].GroupsList[
                                this.commonResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"]
                                       .Value = field.Value;

                            measurement.MeasurementData["Trace B To A Identification"]
                                       .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].Fields
                                           ["Fiber ID"].Value = field.Value;

                            // Update trace objects
                            var bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                            bdrTrace.TraceAB.FiberInformation.Id = field.Value.ToString();
                            bdrTrace.TraceBA.FiberInformation.Id = field.Value.ToString();
                        }

                        // update child traces
                        if (measurement.MeasurementResultData != null
                            && measurement.MeasurementResultData["Measurement Details Table"] != null
                            && measurement.MeasurementResultData["Trace A To B Measurement Details Table"] != null
                            && measurement.MeasurementResultData["Trace B To A Measurement Details Table"] != null)
                        {
                            // When all three details tables exist, each gets the Identifiers
                            // display value in every row. Otherwise only the main table is
                            // rewritten, and only if result data exists.
                            foreach (DataRow drow in measurement.MeasurementResultData[
                                "Measurement Details Table"].Rows)
                            {
                                drow[CommonResources.Identifiers] = measurement.MeasurementWindowInfo.
                                                                                    MeasurementsIdFields[
                                                                                        "Identifiers"]
                                                                                    .DisplayValue;
                            }

                            foreach (DataRow drow in measurement.MeasurementResultData[
                                "Trace A To B Measurement Details Table"].Rows)
                            {
                                drow[CommonResources.Identifiers] = measurement.MeasurementWindowInfo.
                                                                                    MeasurementsIdFields[
                                                                                        "Identifiers"]
                                                                                    .DisplayValue;
                            }

                            foreach (DataRow drow in measurement.MeasurementResultData[
                                "Trace B To A Measurement Details Table"].Rows)
                            {
                                drow[CommonResources.Identifiers] = measurement.MeasurementWindowInfo.
                                                                                    MeasurementsIdFields[
                                                                                        "Identifiers"]
                                                                                    .DisplayValue;
                            }
                        }
                            else

                            if (measurement.MeasurementResultData != null)
                            {
                                foreach (DataRow drow in measurement.MeasurementResultData["Measurement Details Table"].Rows)
                                {
                                    drow[CommonResources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                }
                            }

                            // Every BDR measurement, combined or child, sends "BDR" to its
                            // UpdateMeasurements and then recomputes its Identifiers column.
                            // Unlike the OTDR case, no "Match" field is sent.
                            var otdrMatch = new Field("BDR", "BDR");
                        measurement.UpdateMeasurements(otdrMatch);

                        // add combined fiber id to identifiers column
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                            Utilities.GetIdentifiers(measurement);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The update cable id.
        /// </summary>
        /// <param name="field">
        /// The field edited.
        /// </param>
        private void UpdateCableId(Field field)
        {
            // update all traces in OTDR file
            foreach (IMeasurement measurement in this.Measurements)
            {
                // Identifiers0 and the Identifiers column are updated for every measurement before
                // the type switch, so the column already holds the new cable ID when the switch
                // runs.
                Measure measurementReaderObject = (Measure)measurement.MeasurementReaderObject;

                // update the display value of the row
                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value =
                    field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(measurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (measurement.TestFile.FileType)
                {
                    case "OTDR":
                    {
                        // update trace objects
                        measurementReaderObject.CableInformation.Id = field.Value.ToString();
                        break;
                    }

                    case "BDR":
                    {
                        // The combined measurement gets CABLE_ID in both directional tables, but
                        // its traces are not written. The children set CableInformation.Id on
                        // their own reader objects. Every BDR measurement then receives "BDR" and,
                        // after the switch, "Match".
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            measurement.MeasurementData[
                                "Trace A To B Identification"].GroupsList[
                                this.commonResourceManager.GetString("GeneralIdentification")].Fields["CABLE_ID"].
                                       Value = field.Value;

                            measurement.MeasurementData["Trace B To A Identification"]
                                       .GroupsList[this.commonResourceManager.GetString("GeneralIdentification")].
                                       Fields["CABLE_ID"].Value = field.Value;
                        }
                        else
                        {
                            // Update trace objects
                            measurementReaderObject.CableInformation.Id = field.Value.ToString();
                        }

                        // update the bdr wrapper file
                        var otdrMatch = new Field("BDR", "BDR");
                        measurement.UpdateMeasurements(otdrMatch);

                        break;
                    }
                }

                // A new "Match" field is created for each measurement here, unlike the shared
                // instance in the location handlers. Measurements of either file type receive it.
                Field matchingField = new Field("Match", string.Empty);
                measurement.UpdateMeasurements(matchingField);
            }
        }

        /// <summary>
        /// The update job id.
        /// </summary>
        /// <param name="field">
        /// The field.
        /// </param>
        private void UpdateJobId(Field field)
        {
            // update all traces in OTDR file
            foreach (IMeasurement measurement in this.Measurements)
            {
                // Job ID is written to the Identification table and the Job ID column of every
                // measurement before branching on the reader object's type.
                Measure measurementReaderObject = (Measure)measurement.MeasurementReaderObject;
                measurement.MeasurementData[this.commonResourceManager.GetString("Identification")].GroupsList[
                        this.commonResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value =
                    field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;

                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                if (measurementReaderObject is SinglePulseTrace)
                {
                    // Update trace objects
                    SinglePulseTrace trace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                    // JobInformation is created on demand, as in UpdateCompany, before its Id is
                    // set.
                    if (trace.JobInformation == null)
                    {
                        trace.JobInformation = new JobInformation();
                    }

                    trace.JobInformation.Id = field.Value.ToString();
                }
                else if (measurementReaderObject is BidirectionalTrace)
                {
                    // The bidirectional measurement puts the ID into both directional tables and
                    // both traces, then sends "BDR" to itself. No "Match" field is sent for job
                    // changes.
                    measurement.MeasurementData["Trace A To B Identification"].GroupsList[
                            this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                            "Job ID"].Value = field.Value;
                    measurement.MeasurementData["Trace B To A Identification"].GroupsList[
                            this.commonResourceManager.GetString("GeneralIdentification")].Fields[
                            "Job ID"].Value = field.Value;

                    // update trace lines in measurementreaderobject
                    BidirectionalTrace bdrTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                    if (bdrTrace.TraceAB.JobInformation == null)
                    {
                        bdrTrace.TraceAB.JobInformation = new JobInformation();
                    }

                    if (bdrTrace.TraceBA.JobInformation == null)
                    {
                        bdrTrace.TraceBA.JobInformation = new JobInformation();
                    }

                    bdrTrace.TraceAB.JobInformation.Id = field.Value.ToString();
                    bdrTrace.TraceBA.JobInformation.Id = field.Value.ToString();

                    // update all child measurements
                    var otdrMatch = new Field("BDR", "BDR");
                    measurement.UpdateMeasurements(otdrMatch);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether file is read only or not.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether file loaded from exchange and only in memory or not.
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        ///     Gets or sets the file format.
        /// </summary>
        public FileFormat FileFormat { get; set; }

        /// <summary>Gets or sets InstanceId.</summary>
        public string InstanceId { get; set; }

        /// <summary>Gets a value indicating whether CanCreateVirtualBdr.</summary>
        public bool CanCreateVirtualBdr { get; }

        /// <summary>Gets or sets a value indicating whether ModifiedForCheckIn.</summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets or sets the filter information.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>Gets or sets the maximum (if possible) command line parameter to degree of parallelism.</summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        /// <summary>
        /// Gets or sets the measurements.
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.NotChecked;

        /// <summary>
        /// Gets or sets a value indicating whether there is support of direction change.
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether the file supports "Save-As" to create a new file physically
        /// This is different from plugins that support text exports.  In that case we don't want to assign this plugin
        /// a modified state, and prompt to save before exit
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; } = true;

        /// <inheritdoc />
        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.SecondPriority;

        /// <inheritdoc />
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <inheritdoc />
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>Gets or sets the list of Save As extensions supported by this plugin.</summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>Gets or sets the product control state.</summary>
        public ServerState EcState { get; set; }

        /// <summary>Gets or sets a value indicating whether export is supported for JSON.</summary>
        /// <returns>The supported status.</returns>
        private bool IsExportJsonSupported()
        {
            // Only an exact, case-sensitive "BDR" disables JSON export. "OTDR" and the empty type
            // of a file with no traces both allow it. It depends on SetFileType having run, which
            // the constructor ensures.
            if (this.FileType.Equals("BDR"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The save as file.
        /// </summary>
        /// <param name="strNewFilePath">
        /// The str new file path.
        /// </param>
        /// <param name="strSelectedFilter">
        /// The selected filter.
        /// </param>
        /// <param name="saveAsFilesList">
        /// The save As Files List.
        /// </param>
        /// <param name="isOkToAllMessage">
        /// The is Ok To All Message.
        /// </param>
        /// <param name="isNoToAllMessage">
        /// The is No To All Message.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage,
                               ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            FileFormat fileFormat;
            // Path.GetExtension returns the text from the last dot, or an empty string when there
            // is none. The ".sor" test is case-sensitive, so ".SOR" takes the Dorlerex-only
            // branch.
            var extension = Path.GetExtension(strNewFilePath);
            if (extension != null && extension.Contains(".sor"))
            {
                // Bellcore 1.0 is chosen only when strSelectedFilter equals, character for
                // character, the filter text added by SetSaveAsSupportedExtensions. Any other
                // filter, including the Bellcore 2.0 one, saves as Bellcore 200.
                fileFormat = strSelectedFilter.Equals("OTDR -Bellcore 1.0 (*.sor)|*.sor")
                                 ? FileFormat.Dorlerex | FileFormat.Bellcore100
                                 : FileFormat.Dorlerex | FileFormat.Bellcore200;
            }
            else
            {
                // Non-SOR targets get the Dorlerex flag alone. A .json target never uses it,
                // because the JSON branch below bypasses the converter.
                fileFormat = FileFormat.Dorlerex;
            }
            
            OtdrData otdrData = (OtdrData)this.DataReaderObject;

            // An exact ".json" extension writes through a stream from File.Create, which creates
            // or overwrites the target. The using block closes the stream even if the converter
            // throws.
            if (extension == ".json")
            {
                Converter converter = new Converter();
                using (var fileStream = System.IO.File.Create(strNewFilePath))
                {
                    converter.SaveOpticalMeasurementJson(fileStream, otdrData);
                }
            }
            else
            {
                Ralsanex.Otdr.FileConverter fileToBeSaved = new Ralsanex.Otdr.FileConverter();

                // Every other target, .sor included, goes through the trace file converter with
                // the format chosen above.
                fileToBeSaved.Save(otdrData, strNewFilePath, fileFormat, true);
            }

            // After a SOR save the method looks for per-wavelength companion files beside the new
            // file. It lists those that exist, in stored trace order and without duplicates. The
            // saved file itself is not listed.
            if (extension != null && extension.Contains(".sor"))
            {
                string extensionNewFile = Path.GetExtension(strNewFilePath);
                string newFileName = Path.GetFileName(strNewFilePath);
                string nameOfFile = newFileName.Substring(0, newFileName.Length - extensionNewFile.Length);
                // The directory is the path minus the file name, so it keeps its trailing
                // separator and can be joined by plain concatenation.
                string directory = strNewFilePath.Substring(0, strNewFilePath.Length - newFileName.Length);

                foreach (SinglePulseTrace trace in ((OtdrData)this.DataReaderObject).SinglePulseTraces)
                {
                    // Wavelength is multiplied by 1e9 to get nanometres, 0.1 is added, and
                    // Convert.ToInt32 rounds to the nearest integer. Example: path "out\span.sor"
                    // with a trace at 1.55e-6 gives 1550.1, converted to 1550, so
                    // "out\span_1550.sor" is checked.
                    var fileToBeSearched = $"{directory}{nameOfFile}_{Convert.ToInt32((trace.Wavelength * 1e9) + 0.1)}{extensionNewFile}";

                    if (System.IO.File.Exists(fileToBeSearched))
                    {
                        if (!saveAsFilesList.Contains(fileToBeSearched))
                        {
                            saveAsFilesList.Add(fileToBeSearched);
                        }
                    }
                }
            }

            // The method returns true on every path that reaches its end. The OK-to-all and
            // No-to-all flags are passed through untouched.
            return true;
        }

        /// <summary>
        /// Set supported save as extensions.
        /// </summary>
        private void SetSaveAsSupportedExtensions()
        {
            // The extension is lowercased here, so ".BDR" and ".SOR" are recognized, unlike the
            // case-sensitive test in SaveAsFile. A null FileName gives a null extension.
            var extension = Path.GetExtension(this.FileName)?.ToLower();

            // A BDR source offers only the BDR filter. Any other source gets both Bellcore
            // filters, plus the native .trc filter unless its extension contains ".sor" or
            // FileName is null. Example: "span.trc" yields three filters and "span.sor" two. The
            // Contains checks keep repeated calls from adding duplicates.
            if (extension != null && extension.Contains(".bdr"))
            {
                if (!this.SaveAsSupportedExtensions.Contains("OTDR BDR (*.bdr)|*.bdr"))
                {
                    this.SaveAsSupportedExtensions.Add("OTDR BDR (*.bdr)|*.bdr");
                }
            }
            else
            {
                if (extension != null && !extension.Contains(".sor") && !this.SaveAsSupportedExtensions.Contains("OTDR -Native (*.trc)|*.trc"))
                {
                    this.SaveAsSupportedExtensions.Add("OTDR -Native (*.trc)|*.trc");
                }

                if (!this.SaveAsSupportedExtensions.Contains("OTDR -Bellcore 2.0 (*.sor)|*.sor"))
                {
                    this.SaveAsSupportedExtensions.Add("OTDR -Bellcore 2.0 (*.sor)|*.sor");
                }

                if (!this.SaveAsSupportedExtensions.Contains("OTDR -Bellcore 1.0 (*.sor)|*.sor"))
                {
                    this.SaveAsSupportedExtensions.Add("OTDR -Bellcore 1.0 (*.sor)|*.sor");
                }
            }
        }

        /// <summary>Gets or sets FileNameAToB.</summary>
        public string FileNameAToB { get; set; }

        /// <summary>Gets or sets FileNameBToA.</summary>
        public string FileNameBToA { get; set; }
    }
}
