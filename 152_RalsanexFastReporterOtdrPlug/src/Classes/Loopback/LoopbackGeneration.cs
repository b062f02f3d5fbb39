/*
 * Splits loopback OTDR measurements into separate per-direction result files and records one
 * summary row per outcome in the plug data's summary table. SplitLoopbackMeasurement is the single
 * entry point: it stores the PlugData in a field that every other method reads, builds the table
 * structure, then takes either the unidirectional or the bidirectional path. Each path clones
 * source traces, runs a LoopbackEventAnalysis on them, and turns the extracted measures into
 * OtdrFile objects collected in PlugData.SummaryFiles, keyed by measurement pair. Failures are
 * caught per pair or per test file and become Fail or Warning rows rather than ending the run.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using static Ralsanex.FastReporter.Loopback.LoopbackCreationType;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using OtdrResource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    /// <summary>
    /// Holds state between calls, so one instance should process one PlugData at a time;
    /// SplitLoopbackMeasurement replaces the stored model on each call.
    /// </summary>
    internal sealed class LoopbackGeneration
    {
        #region Instance Fields

        /// <summary>
        /// Assigned at the start of SplitLoopbackMeasurement; the private methods that read it
        /// assume that assignment has already happened.
        /// </summary>
        private PlugData modelData;

        #endregion Instance Fields

        #region Instance Properties

        /// <summary>
        /// Only ever set to true, when an OutOfMemoryException is turned into a Fail row; nothing
        /// in this class clears it, so it stays true across later calls on the same instance.
        /// </summary>
        public bool HasOutOfMemoryException { get; private set; }

        #endregion Instance Properties

        #region Interface Methods

        /// <summary>
        /// The order matters: the table structure must exist before any path adds rows, and the
        /// captions are applied last, once the identifier columns are known to exist.
        /// </summary>
        public void SplitLoopbackMeasurement(PlugData plugData, LoopbackCreationType creationType)
        {
            this.modelData = plugData;
            plugData.CreateSummaryTableStructure();

            // Any creation type other than Unidirectional takes the bidirectional path.
            if (creationType == LoopbackCreationType.Unidirectional)
            {
                this.GenerateLoopbackForUniDir();
            }
            else
            {
                this.GenerateLoopbackForBidir();
            }

            this.SetCaptionForSummaryTable();
        }

        #endregion Interface Methods

        #region Instance Methods

        /// <summary>
        /// Takes the identifier captions from the first DestinationFile1 entry of the first pair
        /// and applies them to the whole table, so every row shares one set of column headings.
        /// With no pairs, or a null DestinationFile1 on the first pair, the columns keep their
        /// existing captions.
        /// </summary>
        private void SetCaptionForSummaryTable()
        {
            if (this.modelData.CommonData.MeasurementPairCollection.Count > 0 && this.modelData.CommonData.MeasurementPairCollection[0].DestinationFile1 != null)
            {
                IdentifiersDetails identifiersInfo = this.modelData.CommonData.MeasurementPairCollection[0].DestinationFile1.Values.First().Identifiers;
                // Each identifier column is optional in the table structure, so each one is
                // checked before use; Identifier5 has no column here.
                if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                {
                    this.modelData.SummaryTable.Columns["IDENTIFIER1"].Caption = identifiersInfo.Identifier1Caption;
                }

                if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                {
                    this.modelData.SummaryTable.Columns["IDENTIFIER2"].Caption = identifiersInfo.Identifier2Caption;
                }

                if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                {
                    this.modelData.SummaryTable.Columns["IDENTIFIER3"].Caption = identifiersInfo.Identifier3Caption;
                }

                if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                {
                    this.modelData.SummaryTable.Columns["IDENTIFIER4"].Caption = identifiersInfo.Identifier4Caption;
                }
            }
        }

        #region Loopback Specific Methods

        /// <summary>
        /// Processes FilesToProcessForLoopback, where one pair may map to several test files. For
        /// each file it takes the first BidirectionalMeasurement, splits it and creates result
        /// files. An exception while splitting or creating files becomes two Fail rows for that
        /// pair, and the loop moves on to the next file.
        /// </summary>
        private void GenerateLoopbackForBidir()
        {
            // Starts a fresh result map on each run, so files from an earlier run are not kept.
            this.modelData.SummaryFiles = new Dictionary<LoopbackMeasurementPair, List<ITestFile>>();
            foreach (KeyValuePair<LoopbackMeasurementPair, List<ITestFile>> filesToProcess in this.modelData.FilesToProcessForLoopback)
            {
                LoopbackMeasurementPair pair = filesToProcess.Key;

                foreach (ITestFile testFile in filesToProcess.Value)
                {
                    IMeasurement currentMeasurement = testFile.Measurements.First(measurement => measurement is BidirectionalMeasurement);
                    IExtendedMeasurement extendedMeasurement = currentMeasurement as IExtendedMeasurement;
                    // The wavelength string is only used to find the destination entries for the
                    // error rows. DWDM measurements are keyed by RealWavelength; all others use
                    // MeasurementWavelength formatted with ToString.
                    string measurementWavelength = string.Empty;
                    if (extendedMeasurement != null)
                    {
                        measurementWavelength = extendedMeasurement.IsDwdmMeasure ? extendedMeasurement.RealWavelength : (extendedMeasurement.MeasurementWavelength).ToString();
                    }

                    // Pairs missing either destination are skipped silently: they get no row and
                    // no files.
                    if (pair.DestinationFile1 != null && pair.DestinationFile2 != null)
                    {
                        try
                        {
                            BidirectionalTraceCollection bdrCollection = SplitBidir(currentMeasurement);
                            this.CreateBdrFiles(this.modelData, bdrCollection, pair);
                        }
                        catch (Exception exception)
                        {
                            this.UpdateLoopbackErrorMeasurements(exception, pair.DestinationFile1[measurementWavelength], pair.DestinationFile2[measurementWavelength]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns an exception into Fail rows for both destination files. An OutOfMemoryException
        /// also raises HasOutOfMemoryException and swaps its message for a resource text; every
        /// other exception shows its own Message.
        /// </summary>
        private void UpdateLoopbackErrorMeasurements(Exception ex, LoopbackFileInfo file1Info, LoopbackFileInfo file2Info)
        {
            string message = ex.Message;
            if (ex is OutOfMemoryException)
            {
                HasOutOfMemoryException = true;
                message = ServiceRepository.ResourceManager.GetString("Message_Loopback_Memory_Issue");
            }
            
            this.FillErrorOrWarningData(Verdict.Fail, message, file1Info, file2Info);
        }

        /// <summary>
        /// Same as the error path but with a Warning verdict; used when a pair produced files while
        /// some wavelengths failed.
        /// </summary>
        private void UpdateLoopbackWarningMeasurements(string message, LoopbackFileInfo file1Info, LoopbackFileInfo file2Info)
        {
            this.FillErrorOrWarningData(Verdict.Warning, message, file1Info, file2Info);
        }

        /// <summary>
        /// Always writes two rows, first for destination 1 and then for destination 2, each with
        /// its own file name, direction and identifier values.
        /// </summary>
        private void FillErrorOrWarningData(Verdict verdict, string message, LoopbackFileInfo file1Info, LoopbackFileInfo file2Info)
        {
            this.FillSummaryRow(verdict, message, file1Info.FileName, file1Info.Direction, file1Info.Identifiers);
            this.FillSummaryRow(verdict, message, file2Info.FileName, file2Info.Direction, file2Info.Identifiers);
        }

        /// <summary>
        /// Builds and appends one row. Status, summary text, destination file name and direction
        /// are always written; identifier values are written only for the identifier columns that
        /// exist in the table.
        /// </summary>
        private void FillSummaryRow(Verdict verdict, string message, string fileName, MeasurementDirection direction, IdentifiersDetails identifiersInfo)
        {
            DataRow summaryRow = this.modelData.SummaryTable.NewRow();
            summaryRow["Status"] = verdict;
            summaryRow[OtdrResource.Summary] = message;
            summaryRow[CommonResources.DestinationFilename] = fileName;
            summaryRow[OtdrResource.EventTable_DirectionColumn] = LoopbackUtilities.DisplayDirectionFromEnum(direction);
            if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
            {
                summaryRow["IDENTIFIER1"] = identifiersInfo.Identifier1Value;
            }

            if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
            {
                summaryRow["IDENTIFIER2"] = identifiersInfo.Identifier2Value;
            }

            if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
            {
                summaryRow["IDENTIFIER3"] = identifiersInfo.Identifier3Value;
            }

            if (this.modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
            {
                summaryRow["IDENTIFIER4"] = identifiersInfo.Identifier4Value;
            }

            this.modelData.SummaryTable.Rows.Add(summaryRow);
        }

        /// <summary>
        /// Creates one result file and one Pass row for each split bidirectional trace. The trace
        /// at index 0 goes to DestinationFile1 and every later trace goes to DestinationFile2, each
        /// looked up by the trace's wavelength string. Thresholds, operators, comment and job
        /// information come from the pair's first measurement. The files are added to SummaryFiles
        /// under the pair, appended if that pair already has an entry from another test file.
        /// </summary>
        private void CreateBdrFiles(PlugData plugData, BidirectionalTraceCollection bdrCollection, LoopbackMeasurementPair pair)
        {
            if (bdrCollection != null)
            {
                List<ITestFile> createdFileList = new List<ITestFile>();
                foreach (BidirectionalTrace bdrMeasurement in bdrCollection)
                {
                    // Scales Wavelength by 10^9 and formats it with the invariant culture so that,
                    // for example, a decimal separator never depends on the machine locale; the
                    // result is the key used to index DestinationFile1 and DestinationFile2.
                    string wavelength = Convert.ToString(bdrMeasurement.Wavelength * Math.Pow(10, 9), CultureInfo.InvariantCulture);
                    DataRow summaryRow = plugData.SummaryTable.NewRow();
                    summaryRow["Status"] = Verdict.Pass;
                    summaryRow[OtdrResource.EventTable_DirectionColumn] = "Bidir";
                    ITestFile currentTestFile = null;
                    // Row details and file generation depend on the first measurement's reader
                    // being a SinglePulseTrace; its values are read once per split trace.
                    if (pair.Measurement1.MeasurementReaderObject is SinglePulseTrace initialMeasurement1Reader)
                    {
                        // A clone is taken so the split trace receives its own threshold object
                        // instead of sharing the source measurement's; the null-coalescing step
                        // that follows assigns a new JobInformation on the source when it has
                        // none, so Clone always has a target.
                        BasicThreshold thresholds = (initialMeasurement1Reader.Thresholds.Clone()) as BasicThreshold;
                        ((Measure)initialMeasurement1Reader).JobInformation ??= new JobInformation();
                        JobInformation clonedJobInformation = (((Measure)initialMeasurement1Reader).JobInformation.Clone()) as JobInformation;
                        string operatorA = ((Measure)initialMeasurement1Reader).OperatorA;
                        string operatorB = ((Measure)initialMeasurement1Reader).OperatorB;
                        string comments = ((Measure)initialMeasurement1Reader).Comment;

                        // IndexOf decides the destination: position 0 maps to destination 1 and
                        // any other position to destination 2.
                        if (bdrCollection.IndexOf(bdrMeasurement) == 0)
                        {
                            summaryRow[ServiceRepository.ResourceManager.GetString("DestinationFilename")] = pair.DestinationFile1[wavelength].FileName;
                            IdentifiersDetails identifiersInfo = pair.DestinationFile1[wavelength].Identifiers;
                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                            {
                                summaryRow["IDENTIFIER1"] = identifiersInfo.Identifier1Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                            {
                                summaryRow["IDENTIFIER2"] = identifiersInfo.Identifier2Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                            {
                                summaryRow["IDENTIFIER3"] = identifiersInfo.Identifier3Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                            {
                                summaryRow["IDENTIFIER4"] = identifiersInfo.Identifier4Value;
                            }

                            // Order per trace: copy the custom ID lists onto the bidirectional
                            // trace, fill job, operator and threshold data, write the destination
                            // identifiers into both directional traces, then build the file.
                            UpdateMeasurementDetails(bdrMeasurement);
                            FillBdrMeasurement(operatorA, operatorB, comments, clonedJobInformation, bdrMeasurement, thresholds);
                            UpdateIdentifiers(identifiersInfo, bdrMeasurement);
                            currentTestFile = GenerateFile(plugData, bdrMeasurement, pair.DestinationFile1[wavelength].FileName);
                        }
                        else
                        {
                            ////if in Loopback properties Generate for 'New With Bidi Loopback' File selected, We populate Bdr XML using 2nd measurement informations.
                            if (plugData.CommonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.AnalysisDocumentation)
                            {
                                // In AnalysisDocumentation mode the second destination takes job
                                // information, operators and comment from the pair's second
                                // measurement instead of the first; the thresholds still come from
                                // the first.
                                if (pair.Measurement2.MeasurementReaderObject is SinglePulseTrace measurement2Reader)
                                {
                                    ((Measure)measurement2Reader).JobInformation ??= new JobInformation();
                                    clonedJobInformation = (((Measure)measurement2Reader).JobInformation.Clone()) as JobInformation;
                                    operatorA = ((Measure)measurement2Reader).OperatorA;
                                    operatorB = ((Measure)measurement2Reader).OperatorB;
                                    comments = ((Measure)measurement2Reader).Comment;
                                }
                            }

                            summaryRow[ServiceRepository.ResourceManager.GetString("DestinationFilename")] = pair.DestinationFile2[wavelength].FileName;
                            IdentifiersDetails identifiersInfo = pair.DestinationFile2[wavelength].Identifiers;
                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                            {
                                summaryRow["IDENTIFIER1"] = identifiersInfo.Identifier1Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                            {
                                summaryRow["IDENTIFIER2"] = identifiersInfo.Identifier2Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                            {
                                summaryRow["IDENTIFIER3"] = identifiersInfo.Identifier3Value;
                            }

                            if (plugData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                            {
                                summaryRow["IDENTIFIER4"] = identifiersInfo.Identifier4Value;
                            }

                            UpdateMeasurementDetails(bdrMeasurement);
                            FillBdrMeasurement(operatorA, operatorB, comments, clonedJobInformation, bdrMeasurement, thresholds);
                            UpdateIdentifiers(identifiersInfo, bdrMeasurement);
                            currentTestFile = GenerateFile(plugData, bdrMeasurement, pair.DestinationFile2[wavelength].FileName);
                        }
                    }

                    // The row is added even when the reader type check above failed, in which case
                    // it carries only status and direction.
                    plugData.SummaryTable.Rows.Add(summaryRow);
                    createdFileList.Add(currentTestFile);
                }

                // Several test files of the same pair each call this method, so later calls extend
                // the existing list instead of adding a duplicate key.
                if (!plugData.SummaryFiles.ContainsKey(pair))
                {
                    plugData.SummaryFiles.Add(pair, createdFileList);
                }
                else
                {
                    plugData.SummaryFiles[pair].AddRange(createdFileList);
                }
            }
        }

        /// <summary>
        /// Fills the information from job to the bdr measurement
        /// </summary>
        /// <param name="operatorA"></param>
        /// <param name="operatorB"></param>
        /// <param name="comment"></param>
        /// <param name="jobInformation">clonedJobInformation</param>
        /// <param name="bdrMeasurement"></param>
        /// <param name="thresholds"></param>
        private static void FillBdrMeasurement(string operatorA, string operatorB, string comment, JobInformation jobInformation, BidirectionalTrace bdrMeasurement, BasicThreshold thresholds)
        {
            // Threshold choice only applies when the trace has none: the passed thresholds win if
            // their wavelength equals the trace's, otherwise TraceAB's thresholds are used if set,
            // and otherwise the passed thresholds are still applied.
            if (bdrMeasurement.Thresholds == null)
            {
                double bdrMeasurementWavelength = thresholds.Wavelength;
                if (bdrMeasurementWavelength.Equals(bdrMeasurement.Wavelength))
                {
                    bdrMeasurement.Thresholds = thresholds;
                }
                else if (((SinglePulseTrace)bdrMeasurement.TraceAB).Thresholds != null)
                {
                    bdrMeasurement.Thresholds = ((SinglePulseTrace)bdrMeasurement.TraceAB).Thresholds;
                }
                else
                {
                    bdrMeasurement.Thresholds = thresholds;
                }
            }

            bdrMeasurement.JobInformation = jobInformation;
            bdrMeasurement.OperatorA = operatorA;
            bdrMeasurement.OperatorB = operatorB;
            bdrMeasurement.Comment = comment;
            // The date is the moment of generation in UTC, not the source measurement's date.
            bdrMeasurement.Date = DateTime.UtcNow;

            // Chained assignments give both directional traces the same job information object and
            // the same operators and comment as the bidirectional trace.
            bdrMeasurement.TraceAB.JobInformation = bdrMeasurement.TraceBA.JobInformation = jobInformation;
            bdrMeasurement.TraceAB.OperatorA = bdrMeasurement.TraceBA.OperatorA = operatorA;
            bdrMeasurement.TraceAB.Comment = bdrMeasurement.TraceBA.Comment = comment;
            bdrMeasurement.TraceAB.OperatorB = bdrMeasurement.TraceBA.OperatorB = operatorB;
            // When TraceAB has no thresholds, both directional traces receive the same passed
            // threshold object; TraceBA is not checked on its own.
            if (((SinglePulseTrace)bdrMeasurement.TraceAB).Thresholds == null)
            {
                ((SinglePulseTrace)bdrMeasurement.TraceAB).Thresholds = ((SinglePulseTrace)bdrMeasurement.TraceBA).Thresholds = thresholds;
            }
        }

        /// <summary>
        /// Copies TraceAB's custom ID configuration and values, via Clone, onto the bidirectional
        /// trace itself; TraceBA's lists are not consulted.
        /// </summary>
        private static void UpdateMeasurementDetails(BidirectionalTrace bdrMeasurement)
        {
            bdrMeasurement.CustomIDConfigurationList = bdrMeasurement.TraceAB.CustomIDConfigurationList.Clone() as CustomIDConfigurationCollection;
            bdrMeasurement.CustomIDList = (CustomIDCollection)bdrMeasurement.TraceAB.CustomIDList.Clone();
        }

        /// <summary>
        /// Wraps a Clone of the trace, not the instance itself, in a new OtdrData and returns an
        /// OtdrFile with a Bidir direction. The destination path is the auto-naming SaveAt folder
        /// joined with the given file name.
        /// </summary>
        private static ITestFile GenerateFile(PlugData modelData, BidirectionalTrace bdrMeasurement, string fileName)
        {
            OtdrData otdrData = new OtdrData();
            BidirectionalTrace measurement = bdrMeasurement.Clone() as BidirectionalTrace;
            otdrData.BidirectionalTraces.Add(measurement);

            string destinationPath = Path.Combine(modelData.CommonData.AutoNamingData.SaveAt, fileName);
            OtdrFile currentTestFile = new OtdrFile(otdrData, MeasurementDirection.Bidir, destinationPath, isVirtualBdr: false, fileFormat: FileFormat.DorlerexBellcore200);
            // The OTDR plug service is both added to the file's service list and set as its
            // primary service.
            IPlugService otdrService = ServiceRepository.GetService<OtdrPlug.PlugServices>();
            currentTestFile.Service.Add(otdrService);
            currentTestFile.PrimaryPlugService = otdrService;
            return currentTestFile;
        }

        /// <summary>
        /// Runs loopback event analysis on a clone of the measurement's BidirectionalTrace and
        /// returns the extracted traces. Exceptions are thrown for a loop length that is not
        /// shorter than the span in automatic mode, and for missing loop markers otherwise;
        /// GenerateLoopbackForBidir catches them and writes Fail rows.
        /// </summary>
        private BidirectionalTraceCollection SplitBidir(IMeasurement measurement)
        {
            BidirectionalTraceCollection splittedCollection = new BidirectionalTraceCollection();
            // Working on a clone keeps the LoopLength changes below off the measurement held by
            // the test file.
            BidirectionalTrace measuredBidir = (measurement.MeasurementReaderObject as BidirectionalTrace)?.Clone() as BidirectionalTrace;

            LoopbackEventAnalysis currentLoopAnalysis = new LoopbackEventAnalysis();
            double userDefinedLoopLength = OtdrProperties.CreateInstance().LoopLength;
            // Automatic mode uses the configured loop length; any other mode relies on LoopStart
            // and LoopEnd events already present in the trace.
            if (OtdrProperties.CreateInstance().LoopBackMode == LinkViewData.LinkViewData.LoopbackCreationMode.Automatic)
            {
                double spanLength = new BidirectionalTraceMeasurements(measuredBidir).SpanLength;
                // The loop must be strictly shorter than the span: with a loop length of 2000 and
                // a span of 5000 both traces get LoopLength 2000, while a span of 2000 or 1500
                // throws.
                if (userDefinedLoopLength < spanLength)
                {
                    currentLoopAnalysis.ClearLoopStatusOnAnalysis = true;
                    if (measuredBidir != null)
                    {
                        ((SinglePulseTrace)measuredBidir.TraceAB).LoopLength = userDefinedLoopLength;
                        ((SinglePulseTrace)measuredBidir.TraceBA).LoopLength = userDefinedLoopLength;
                    }
                }
                else
                {
                    throw new Exception(OtdrResource.Message_LoopLengthGreaterThanSpanLength);
                }
            }
            else if (BdrMeasurementContainsLoopStartEnd(measuredBidir))
            {
                // Existing loop markers are kept during analysis here, while automatic mode sets
                // ClearLoopStatusOnAnalysis to true.
                currentLoopAnalysis.ClearLoopStatusOnAnalysis = false;
            }
            else
            {
                throw new Exception(OtdrResource.Message_LoopStartOrEndNotSet);
            }

            if (measuredBidir != null)
            {
                // Tolerance is derived from TraceAB's pulse width together with the whole
                // bidirectional trace.
                currentLoopAnalysis.Tolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(measuredBidir.TraceAB), measuredBidir);
                currentLoopAnalysis.LoopbackMeasure = measuredBidir;
            }

            currentLoopAnalysis.LoopbackAnalysis();

            // Each extracted measure is added through an "as BidirectionalTrace" cast.
            foreach (Measure item in currentLoopAnalysis.ExtractedLoopbackMeasures)
            {
                splittedCollection.Add(item as BidirectionalTrace);
            }

            return splittedCollection;
        }

        /// <summary>
        /// Reports whether any bidirectional event carries the LoopStart flag and any carries
        /// LoopEnd; they may be the same event or different ones.
        /// </summary>
        private static bool BdrMeasurementContainsLoopStartEnd(BidirectionalTrace bdrMeasure)
        {
            bool loopStartExists = false;
            bool loopEndExists = false;
            foreach (BidirectionalPhysicalEvent item in bdrMeasure.BidirectionalPhysicalEvents)
            {
                PhysicalEvent physicalEvent = item;
                // Flags are tested with a bitwise AND, so a status that combines LoopStart with
                // other flags still counts.
                if ((physicalEvent.Status & EventStatus.LoopStart) == EventStatus.LoopStart)
                {
                    loopStartExists = true;
                }

                if ((physicalEvent.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd)
                {
                    loopEndExists = true;
                }

                // Stops scanning as soon as both markers have been seen; an empty event list
                // returns false.
                if (loopEndExists && loopStartExists)
                {
                    break;
                }
            }

            return loopEndExists && loopStartExists;
        }

        /// <summary>
        /// Same marker check as the bidirectional version, over a single trace's PhysicalEvents;
        /// used by the unidirectional path.
        /// </summary>
        private bool OtdrMeasurementContainsLoopStartEnd(SinglePulseTrace bdrMeasure)
        {
            bool loopStartExists = false;
            bool loopEndExists = false;
            foreach (PhysicalEvent physicalEvent in bdrMeasure.PhysicalEvents)
            {
                if ((physicalEvent.Status & EventStatus.LoopStart) == EventStatus.LoopStart)
                {
                    loopStartExists = true;
                }

                if ((physicalEvent.Status & EventStatus.LoopEnd) == EventStatus.LoopEnd)
                {
                    loopEndExists = true;
                }

                if (loopEndExists && loopStartExists)
                {
                    break;
                }
            }

            return loopEndExists && loopStartExists;
        }

        #region UniDir Methods

        /// <summary>
        /// Walks every measurement pair, splits its first measurement's test file, and for pairs
        /// that produced at least one trace creates the two directional files. Rows for the pair
        /// are then Pass, Warning or Fail. A pair where every wavelength failed already got Fail
        /// rows inside SplitUniDir and is skipped here.
        /// </summary>
        private void GenerateLoopbackForUniDir()
        {
            this.modelData.SummaryFiles = new Dictionary<LoopbackMeasurementPair, List<ITestFile>>();
            foreach (LoopbackMeasurementPair pair in this.modelData.CommonData.MeasurementPairCollection)
            {
                // failedMeasureWavelengths lists the wavelengths whose analysis threw, even when
                // others succeeded.
                SinglePulseTraceCollection splittedCollection = this.SplitUniDir(pair, out List<string> failedMeasureWavelengths);
                if (splittedCollection.Count > 0)
                {
                    try
                    {
                        this.CreateOtdrFiles(this.modelData, splittedCollection, pair);
                        // A partial result still produces files, but both destinations get a
                        // Warning row listing the missing wavelengths.
                        if (failedMeasureWavelengths.Count > 0)
                        {
                            string missingMeasurements = LoopbackUtilities.GetWavelengthString(failedMeasureWavelengths);
                            this.UpdateLoopbackWarningMeasurements(string.Format(OtdrResource.Message_MissingMeasurements, missingMeasurements), pair.DestinationFile1.Values.First(), pair.DestinationFile2.Values.First());
                        }
                        else
                        {
                            // Unlike the bidirectional path, rows here are written once per
                            // destination file, not once per wavelength.
                            this.FillSummaryRow(Verdict.Pass, string.Empty, pair.DestinationFile1.Values.First().FileName, pair.DestinationFile1.Values.First().Direction, pair.DestinationFile1.Values.First().Identifiers);
                            this.FillSummaryRow(Verdict.Pass, string.Empty, pair.DestinationFile2.Values.First().FileName, pair.DestinationFile2.Values.First().Direction, pair.DestinationFile2.Values.First().Identifiers);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failures while creating the files mark both destinations Fail; nothing
                        // is added to SummaryFiles in that case.
                        this.UpdateLoopbackErrorMeasurements(exception, pair.DestinationFile1.Values.First(), pair.DestinationFile2.Values.First());
                    }
                }
            }
        }

        /// <summary>
        /// Runs loopback analysis on each measurement of Measurement1's test file separately, so
        /// one bad wavelength does not stop the others. Successful extractions go into one
        /// collection; each failure records its wavelength string and keeps its exception, the last
        /// one overwriting earlier ones. If no measurement succeeds, Fail rows are written here
        /// using that last exception and an empty collection is returned.
        /// </summary>
        private SinglePulseTraceCollection SplitUniDir(LoopbackMeasurementPair pair, out List<string> failedMeasureWavelengths)
        {
            SinglePulseTraceCollection traceCollection = new SinglePulseTraceCollection();
            bool loopbackCreated = false;
            failedMeasureWavelengths = new List<string>();
            Exception failedMeasureFilledException = null;

            double userDefinedLoopLength = OtdrProperties.CreateInstance().LoopLength;

            foreach (IMeasurement item in pair.Measurement1.TestFile.Measurements)
            {
                try
                {
                    // Cloning leaves the test file's trace untouched by the FiberInformation and
                    // LoopLength changes that follow.
                    SinglePulseTrace userDefinedMeasure = (item.MeasurementReaderObject as SinglePulseTrace).Clone() as SinglePulseTrace;
                    userDefinedMeasure.FiberInformation ??= new FiberInformation();
                    // The direction is forced to AToB before analysis; CreateOtdrFiles later sorts
                    // the extracted traces by this field, sending AToB to destination 1 and
                    // anything else to destination 2.
                    userDefinedMeasure.FiberInformation.LocationsDirection = LocationsDirection.AToB;

                    LoopbackEventAnalysis currentLoopAnalysis = new LoopbackEventAnalysis();
                    if (OtdrProperties.CreateInstance().LoopBackMode == LinkViewData.LinkViewData.LoopbackCreationMode.Automatic)
                    {
                        double spanLength = userDefinedMeasure.SpansLength;
                        // Same strict rule as the bidirectional path, but against the trace's
                        // SpansLength: a span equal to or shorter than the loop length throws.
                        if (userDefinedLoopLength < spanLength)
                        {
                            currentLoopAnalysis.ClearLoopStatusOnAnalysis = true;
                            userDefinedMeasure.LoopLength = userDefinedLoopLength;
                        }
                        else
                        {
                            throw new Exception(OtdrResource.Message_LoopLengthGreaterThanSpanLength);
                        }
                    }
                    else if (this.OtdrMeasurementContainsLoopStartEnd(userDefinedMeasure))
                    {
                        // Manual markers found, so the analysis keeps the existing loop status.
                        currentLoopAnalysis.ClearLoopStatusOnAnalysis = false;
                    }
                    else
                    {
                        throw new Exception(OtdrResource.Message_LoopStartOrEndNotSet);
                    }

                    // Tolerance comes from this trace's own pulse width.
                    currentLoopAnalysis.Tolerance = ToleranceUtility.GetTolerance(OtdrFileProcessing.GetPulseWithUnit(userDefinedMeasure), userDefinedMeasure);
                    currentLoopAnalysis.LoopbackMeasure = userDefinedMeasure;

                    currentLoopAnalysis.LoopbackAnalysis();

                    foreach (Measure loopBackMeasure in currentLoopAnalysis.ExtractedLoopbackMeasures)
                    {
                        traceCollection.Add(loopBackMeasure as SinglePulseTrace);
                    }

                    // Set after the extraction finishes, so a single successful wavelength
                    // prevents the all-failed error rows below.
                    loopbackCreated = true;
                }
                catch (Exception exception)
                {
                    // The wavelength is formatted the same way as in CreateBdrFiles: scaled by
                    // 10^9 with the invariant culture.
                    string wavelengthinString = Convert.ToString((item.MeasurementReaderObject as SinglePulseTrace).Wavelength * Math.Pow(10, 9), CultureInfo.InvariantCulture);
                    failedMeasureWavelengths.Add(wavelengthinString);
                    failedMeasureFilledException = exception;
                }
            }

            // Only reached with loopbackCreated false when every measurement threw.
            if (!loopbackCreated)
            {
                this.UpdateLoopbackErrorMeasurements(failedMeasureFilledException, pair.DestinationFile1.Values.First(), pair.DestinationFile2.Values.First());
            }

            return traceCollection;
        }

        /// <summary>
        /// Splits the extracted traces by direction into two lists, writes each destination's
        /// identifiers into its traces, and builds one file per direction. The pair gets a new
        /// SummaryFiles entry holding both files, destination 1 first.
        /// </summary>
        private void CreateOtdrFiles(PlugData plugData, SinglePulseTraceCollection traceCollection, LoopbackMeasurementPair pair)
        {
            // A null or empty collection adds nothing, neither files nor a SummaryFiles entry.
            if (traceCollection == null || traceCollection.Count <= 0)
            {
                return;
            }

            List<ITestFile> files = new List<ITestFile>();
            List<SinglePulseTrace> aToBTraceCollection = new List<SinglePulseTrace>();
            List<SinglePulseTrace> bToATraceCollection = new List<SinglePulseTrace>();

            foreach (SinglePulseTrace item in traceCollection)
            {
                // Any direction other than AToB, including BToA, goes to destination 2.
                if (item.FiberInformation.LocationsDirection == LocationsDirection.AToB)
                {
                    aToBTraceCollection.Add(item);
                    this.UpdateIdentifiers(pair.DestinationFile1.Values.First().Identifiers, item);
                }
                else
                {
                    bToATraceCollection.Add(item);
                    this.UpdateIdentifiers(pair.DestinationFile2.Values.First().Identifiers, item);
                }
            }

            // Each list must hold at least one trace, since GenerateOtdrFile reads the direction
            // from the first element.
            ITestFile testFile1 = GenerateOtdrFile(plugData, aToBTraceCollection, pair.DestinationFile1.Values.First().FileName);
            ITestFile testFile2 = GenerateOtdrFile(plugData, bToATraceCollection, pair.DestinationFile2.Values.First().FileName);
            files.Add(testFile1);
            files.Add(testFile2);
            plugData.SummaryFiles.Add(pair, files);
        }

        /// <summary>
        /// Writes the legacy cable and fiber fields first, then the five identifier caption and
        /// value pairs into custom ID slots 0 to 4.
        /// </summary>
        private void UpdateIdentifiers(IdentifiersDetails identifiers, SinglePulseTrace measure)
        {
            UpdateLegacyFile(identifiers, measure);
            UpdateIdentifierByIndex(measure, identifiers.Identifier1Caption, identifiers.Identifier1Value, 0);
            UpdateIdentifierByIndex(measure, identifiers.Identifier2Caption, identifiers.Identifier2Value, 1);
            UpdateIdentifierByIndex(measure, identifiers.Identifier3Caption, identifiers.Identifier3Value, 2);
            UpdateIdentifierByIndex(measure, identifiers.Identifier4Caption, identifiers.Identifier4Value, 3);
            UpdateIdentifierByIndex(measure, identifiers.Identifier5Caption, identifiers.Identifier5Value, 4);
        }

        /// <summary>
        /// Each legacy field is overwritten on every call; when no identifier has the matching
        /// caption it becomes an empty string.
        /// </summary>
        private static void UpdateLegacyFile(IdentifiersDetails identifiers, SinglePulseTrace measure)
        {
            measure.CableInformation.Id = IsLegacyIdentifierName(identifiers, "Cable ID");
            measure.FiberInformation.Id = IsLegacyIdentifierName(identifiers, "Fiber ID");
            measure.FiberInformation.LocationA = IsLegacyIdentifierName(identifiers, "Location A");
            measure.FiberInformation.LocationB = IsLegacyIdentifierName(identifiers, "Location B");
        }

        /// <summary>
        /// Returns the value of the first identifier, checked 1 to 5, whose caption equals the
        /// given name exactly. If captions 2 and 4 are both "Cable ID", the value from slot 2 is
        /// returned.
        /// </summary>
        private static string IsLegacyIdentifierName(IdentifiersDetails identifiers, string identifierName)
        {
            if (identifiers.Identifier1Caption == identifierName)
            {
                return identifiers.Identifier1Value;
            }
            else if (identifiers.Identifier2Caption == identifierName)
            {
                return identifiers.Identifier2Value;
            }
            else if (identifiers.Identifier3Caption == identifierName)
            {
                return identifiers.Identifier3Value;
            }
            else if (identifiers.Identifier4Caption == identifierName)
            {
                return identifiers.Identifier4Value;
            }
            else if (identifiers.Identifier5Caption == identifierName)
            {
                return identifiers.Identifier5Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Overwrites the slot when it exists, otherwise appends. With two existing custom IDs,
        /// indexes 0 and 1 are overwritten, index 2 is appended making the count 3, and index 3 is
        /// appended next, so calls in increasing index order fill the slots in sequence.
        /// </summary>
        private static void UpdateIdentifierByIndex(SinglePulseTrace measure, string name, string value, int index)
        {
            if (measure.CustomIDList.Count > index)
            {
                measure.CustomIDList[index].Name = name;
                measure.CustomIDList[index].Value = value;
            }
            else
            {
                CustomID identifier = new CustomID(name, value);
                measure.CustomIDList.Add(identifier);
            }
        }

        /// <summary>
        /// Applies the same identifiers to both directional traces of a bidirectional trace.
        /// </summary>
        private void UpdateIdentifiers(IdentifiersDetails identifiers, BidirectionalTrace measure)
        {
            this.UpdateIdentifiers(identifiers, (SinglePulseTrace)measure.TraceAB);
            this.UpdateIdentifiers(identifiers, (SinglePulseTrace)measure.TraceBA);
        }

        /// <summary>
        /// Builds a single-direction OtdrFile from clones of the given traces. The direction is AB
        /// or BA from the first trace's LocationsDirection and stays Unknown for any other value.
        /// </summary>
        private static ITestFile GenerateOtdrFile(PlugData modelData, List<SinglePulseTrace> otdrTraces, string fileName)
        {
            MeasurementDirection direction = MeasurementDirection.Unknown;
            if (otdrTraces[0].FiberInformation.LocationsDirection == LocationsDirection.AToB)
            {
                direction = MeasurementDirection.AB;
            }
            else if (otdrTraces[0].FiberInformation.LocationsDirection == LocationsDirection.BToA)
            {
                direction = MeasurementDirection.BA;
            }

            OtdrData otdrData = new OtdrData();

            // Every trace in the list is added, so one file can hold several wavelengths.
            foreach (SinglePulseTrace item in otdrTraces)
            {
                SinglePulseTrace measurement = item.Clone() as SinglePulseTrace;
                otdrData.SinglePulseTraces.Add(measurement);
            }

            // The path and service setup match GenerateFile; only the trace container and the
            // direction differ.
            string destinationPath = Path.Combine(modelData.CommonData.AutoNamingData.SaveAt, fileName);
            OtdrFile currentTestFile = new OtdrFile(otdrData, direction, destinationPath, isVirtualBdr: false, fileFormat: FileFormat.DorlerexBellcore200);
            IPlugService otdrService = ServiceRepository.GetService<OtdrPlug.PlugServices>();
            currentTestFile.Service.Add(otdrService);
            currentTestFile.PrimaryPlugService = otdrService;
            return currentTestFile;
        }

        #endregion UniDir Methods

        #endregion Loopback Specific Methods

        #endregion Instance Methods
    }
}
