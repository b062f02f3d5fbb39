/*
 * Splits loopback optical measurements into separate per-direction output files and records a
 * summary-table row for each produced file or failed pair. SplitLoopbackMeasurement prepares the
 * summary table, sends work to SplitUnidir or SplitBidir, and then sets the identifier column
 * captions. Each split method picks automatic or manual mode from OlmProperties.LoopBackMode. It
 * runs the loopback analysis on cloned measurements and hands the resulting collection to
 * CreateOlmFiles or CreateBdrFiles, which build in-memory OlmFile objects under
 * AutoNamingData.SaveAt and store them in modelData.SummaryFiles keyed by pair. An exception for
 * one pair is caught and turned into two error rows, so the remaining pairs are still processed.
 * Raw data is loaded before analysis and removed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using OlmData = Ralsanex.Olm.OlmData;

namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
    /// <summary>
    /// Holds no per-call state besides HasOutOfMemoryException; all input and output passes through
    /// the PlugData argument (SummaryTable, SummaryFiles, MeasurementPairCollection,
    /// FilesToProcessForLoopback).
    /// </summary>
    class LoopbackGeneration
    {
        /// <summary>
        /// Set to true when any pair fails with an OutOfMemoryException; nothing in this class sets
        /// it back to false, so once set it stays true for the life of the instance.
        /// </summary>
        public bool HasOutOfMemoryException
        {
            get;
            private set;
        }

        /// <summary>
        /// Split Loopback Measurements based on the Unidirectional or Bidirectional.
        /// </summary>
        /// <param name="modelData">Model Data</param>
        /// <param name="creationType">Creation Type either unidirectional or bidirectional.</param>
        public void SplitLoopbackMeasurement(PlugData modelData, LoopbackCreationType creationType)
        {
            // Must run before any split, because every row writer below addresses columns by name
            // ("Status", the summary, direction and destination file name columns, optional
            // IDENTIFIER columns).
            modelData.CreateSummaryTableStructure();

            // Any creation type other than Unidirectional takes the bidirectional path.
            if (creationType == LoopbackCreationType.Unidirectional)
            {
                SplitUnidir(modelData);
            }
            else
            {
                SplitBidir(modelData);
            }
            // Runs after all rows are added; captions come from the pairs still held in
            // MeasurementPairCollection.
            SetCaptionForSummaryTable(modelData);
        }

        /// <summary>
        /// Sets the Column caption of the Identifiers based on the UI selection.
        /// </summary>
        /// <param name="modelData">Plug Data</param>
        private static void SetCaptionForSummaryTable(PlugData modelData)
        {
            // Captions are taken only from the first destination entry of the first pair; with no
            // pairs, or an empty DestinationFile1 on the first pair, the captions are left as they
            // are.
            if (modelData.CommonData.MeasurementPairCollection.Count > 0 && modelData.CommonData.MeasurementPairCollection[0].DestinationFile1.Count > 0)
            {
                var partialIdentifierDetails = modelData.CommonData.MeasurementPairCollection[0].DestinationFile1.Values.First().Identifiers;

                // In UI documentation mode the file captions are copied unchanged, and only into
                // IDENTIFIER columns that exist in the table.
                if (modelData.CommonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.UIDocumentation)
                {
                    if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                    {
                        modelData.SummaryTable.Columns["IDENTIFIER1"].Caption = partialIdentifierDetails.Identifier1Caption;
                    }
                    if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                    {
                        modelData.SummaryTable.Columns["IDENTIFIER2"].Caption = partialIdentifierDetails.Identifier2Caption;
                    }
                    if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                    {
                        modelData.SummaryTable.Columns["IDENTIFIER3"].Caption = partialIdentifierDetails.Identifier3Caption;
                    }
                    if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                    {
                        modelData.SummaryTable.Columns["IDENTIFIER4"].Caption = partialIdentifierDetails.Identifier4Caption;
                    }
                    if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
                    {
                        modelData.SummaryTable.Columns["IDENTIFIER5"].Caption = partialIdentifierDetails.Identifier5Caption;
                    }
                }
                else
                {
                    // In every other documentation mode the five captions go through GetCaption,
                    // so a caption equal to the "None" resource string is replaced by the matching
                    // resource default.
                    modelData.SummaryTable.Columns["IDENTIFIER1"].Caption = GetCaption(partialIdentifierDetails.Identifier1Caption, ServiceRepository.CommonResourceManager.GetString("Identifier1"));
                    modelData.SummaryTable.Columns["IDENTIFIER2"].Caption = GetCaption(partialIdentifierDetails.Identifier2Caption, ServiceRepository.CommonResourceManager.GetString("Identifier2"));
                    modelData.SummaryTable.Columns["IDENTIFIER3"].Caption = GetCaption(partialIdentifierDetails.Identifier3Caption, ServiceRepository.CommonResourceManager.GetString("Identifier3"));
                    modelData.SummaryTable.Columns["IDENTIFIER4"].Caption = GetCaption(partialIdentifierDetails.Identifier4Caption, ServiceRepository.CommonResourceManager.GetString("Identifier4"));
                    modelData.SummaryTable.Columns["IDENTIFIER5"].Caption = GetCaption(partialIdentifierDetails.Identifier5Caption, ServiceRepository.CommonResourceManager.GetString("Identifier5"));
                }
            }
        }

        /// <summary>
        /// Method to Convert the Identifier None empty string.
        /// </summary>
        /// <param name="caption">Caption from the File</param>
        /// <param name="defaultCaption">Default Caption for an Identifier</param>
        /// <returns>New caption</returns>
        private static string GetCaption(string caption, string defaultCaption)
        {
            string returnValue;

            // Compares case-insensitively against the localized "None" resource text; for example,
            // "NONE" with a default of "Identifier 1" yields "Identifier 1", and any other caption
            // is returned as is.
            if (caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
            {
                if(!string.IsNullOrEmpty(defaultCaption))
                {
                    returnValue = defaultCaption;
                }
                else
                {
                    // With no usable default, a single space is returned instead of an empty
                    // string.
                    returnValue = " ";
                }
            }
            else
            {
                returnValue = caption;
            }

            return returnValue;
        }

        /// <summary>
        /// Split BDR Loopback Measurements.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        private void SplitBidir(PlugData modelData)
        {
            // Replaced on every run, so SummaryFiles only holds the files produced by this call.
            modelData.SummaryFiles = new Dictionary<LoopbackMeasurementPair, List<ITestFile>>();

            if (OlmProperties.CreateInstance().LoopBackMode == LinkViewData.LinkViewData.LoopbackCreationMode.Automatic)
            {
                // Automatic mode takes its pairs from MeasurementPairCollection, so any queued
                // manual entries are discarded first.
                modelData.FilesToProcessForLoopback.Clear();

                // One analysis object serves all pairs; SplitBidirForAutomaticMode sets
                // ClearLoopStatusOnAnalysis on it for every pair.
                var loopAnalysis = new BidirectionalLoopbackLinkAnalysis();

                foreach (LoopbackMeasurementPair pair in modelData.CommonData.MeasurementPairCollection)
                {

                    // Pairs with an empty DestinationFile1 or DestinationFile2 are skipped with no
                    // row and no file; both the success and the error paths read the first entry
                    // of each dictionary.
                    if (pair.DestinationFile1.Count > 0 && pair.DestinationFile2.Count > 0)
                    {
                        try
                        {
                            OlmBidirectionalMeasurementCollection bdrCollection = SplitBidirForAutomaticMode(pair, loopAnalysis);
                            CreateBdrFiles(modelData, bdrCollection, pair);
                        }
                        catch (Exception exception)
                        {
                            // A failure for one pair adds its two error rows and the loop
                            // continues with the next pair.
                            UpdateLoopbackErrorMeasurements(modelData, exception, pair);
                        }
                    }
                }
            }
            else
            {
                // Manual mode works from the queue: each key is the pair, and each value is the
                // test file whose first measurement holds the bidirectional measurement to split.
                foreach (var filesToProcess in modelData.FilesToProcessForLoopback)
                {
                    var pair = filesToProcess.Key;
                    var file = filesToProcess.Value;

                    if (pair.DestinationFile1.Count > 0 && pair.DestinationFile2.Count > 0)
                    {
                        try
                        {
                            var bdrCollection = SplitBidirForManualMode(file.Measurements[0]);
                            // Only when file creation succeeds is RemoveBdrData(true) then called
                            // on the source file; after an exception that call is skipped.
                            CreateBdrFiles(modelData, bdrCollection, pair);
                            ((IPartialLoad)file).RemoveBdrData(true);
                        }
                        catch (Exception exception)
                        {
                            UpdateLoopbackErrorMeasurements(modelData, exception, pair);
                        }
                    }
                }
                // The queue is cleared after the loop, because clearing it while enumerating would
                // break the foreach; processed entries are not seen again on the next run.
                modelData.FilesToProcessForLoopback.Clear();
            }
        }

        /// <summary>
        /// Update the Summary Table to show the Loopback Error Message. 
        /// </summary>
        /// <param name="modelData">Plug Data</param>
        /// <param name="ex">Exception Messaage.</param>
        /// <param name="pair">Measurement Pair</param>
        private void UpdateLoopbackErrorMeasurements(PlugData modelData, Exception ex, LoopbackMeasurementPair pair)
        {
            // The exception text is shown by default; an OutOfMemoryException is replaced by a
            // localized message and also raises the class flag.
            var errorMessage = ex.Message;
            //Added System.OutOfMemoryException condition for generating  a custom message
            if (ex is OutOfMemoryException)
            {
                HasOutOfMemoryException = true;
                errorMessage = ServiceRepository.CommonResourceManager.GetString("Message_Loopback_Memory_Issue");
            }
            // A failed pair always produces exactly two Error rows, one for DestinationFile1 and
            // one for DestinationFile2, with the same message in each.
            var row = modelData.SummaryTable.NewRow();
            row["Status"] = Verdict.Error;
            row[Resources.Summary] = errorMessage;
            // The destination file name column is looked up by a localized resource string, so it
            // must match the column name created by CreateSummaryTableStructure.
            row[ServiceRepository.CommonResourceManager.GetString("DestinationFilename")] = pair.DestinationFile1.Values.First().FileName;
            row[Resources.DirectionColoumn] = LoopbackUtilities.DisplayDirectionFromEnum(pair.DestinationFile1.Values.First().Direction);

            // Identifier values are written only into IDENTIFIER columns present in the table; the
            // same rule applies to every row writer in this class.
            var identifiers = pair.DestinationFile1.Values.First().Identifiers;

            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
            {
                row["IDENTIFIER1"] = identifiers.Identifier1Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
            {
                row["IDENTIFIER2"] = identifiers.Identifier2Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
            {
                row["IDENTIFIER3"] = identifiers.Identifier3Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
            {
                row["IDENTIFIER4"] = identifiers.Identifier4Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
            {
                row["IDENTIFIER5"] = identifiers.Identifier5Value;
            }

            modelData.SummaryTable.Rows.Add(row);

            var secondrow = modelData.SummaryTable.NewRow();
            secondrow["Status"] = Verdict.Error;
            secondrow[Resources.Summary] = errorMessage;
            secondrow[ServiceRepository.CommonResourceManager.GetString("DestinationFilename")] = pair.DestinationFile2.Values.First().FileName;
            secondrow[Resources.DirectionColoumn] = LoopbackUtilities.DisplayDirectionFromEnum(pair.DestinationFile2.Values.First().Direction);

            var identifiers2 = pair.DestinationFile2.Values.First().Identifiers;
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
            {
                secondrow["IDENTIFIER1"] = identifiers2.Identifier1Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
            {
                secondrow["IDENTIFIER2"] = identifiers2.Identifier2Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
            {
                secondrow["IDENTIFIER3"] = identifiers2.Identifier3Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
            {
                secondrow["IDENTIFIER4"] = identifiers2.Identifier4Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
            {
                secondrow["IDENTIFIER5"] = identifiers2.Identifier5Value;
            }

            modelData.SummaryTable.Rows.Add(secondrow);
        }

        /// <summary>
        /// Create New BDR File.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        /// <param name="bdrCollection">Loopback Measurement Collection.</param>
        /// <param name="pair">Measurement Pair.</param>
        private static void CreateBdrFiles(PlugData modelData, OlmBidirectionalMeasurementCollection bdrCollection, LoopbackMeasurementPair pair)
        {
            // A null collection adds no rows and no SummaryFiles entry for the pair.
            if (bdrCollection != null)
            {
                var fileList = new List<ITestFile>();
                // Position 0 in the collection is treated as the output tied to DestinationFile1
                // and Measurement1; every later position is tied to DestinationFile2 and
                // Measurement2.
                foreach (var bdrMeasurement in bdrCollection)
                {
                    var row = modelData.SummaryTable.NewRow();
                    // Every produced file gets a Pass row whose direction text is "Bidir".
                    row["Status"] = Verdict.Pass;
                    row[Resources.DirectionColoumn] = "Bidir";
                    ITestFile fileInfo = null;
                    // Thresholds, job information, operator and comment are read from Measurement1
                    // on each iteration; the thresholds are cloned so each output measurement gets
                    // its own copy.
                    var afterMeasurement = pair.Measurement1.MeasurementReaderObject as OlmMeasurement;
                    var thresholds = afterMeasurement.Thresholds.Clone() as Thresholds;
                    // A missing JobInformation is created on the source measurement itself so that
                    // Clone can be called; this changes Measurement1's reader object.
                    if (afterMeasurement.JobInformation == null)
                    {
                        afterMeasurement.JobInformation = new JobInformation();
                    }
                    var bdrJobInformation = afterMeasurement.JobInformation.Clone() as JobInformation;
                    var operatorA = afterMeasurement.OperatorA;
                    var comment = afterMeasurement.Comment;
                    // The position is found with IndexOf on the collection, not with a loop
                    // counter.
                    if (bdrCollection.IndexOf(bdrMeasurement) == 0)
                    {
                        row[ServiceRepository.CommonResourceManager.GetString("DestinationFilename")] = pair.DestinationFile1.Values.First().FileName;
                        var identifiers = pair.DestinationFile1.Values.First().Identifiers;
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                        {
                            row["IDENTIFIER1"] = identifiers.Identifier1Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                        {
                            row["IDENTIFIER2"] = identifiers.Identifier2Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                        {
                            row["IDENTIFIER3"] = identifiers.Identifier3Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                        {
                            row["IDENTIFIER4"] = identifiers.Identifier4Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
                        {
                            row["IDENTIFIER5"] = identifiers.Identifier5Value;
                        }

                        // For the first output, Measurement1 supplies the AB file name and
                        // Measurement2 the BA file name.
                        UpdateMeasurementDetails(pair.Measurement1, pair.Measurement2, bdrMeasurement);

                        FillBdrMeasurement(operatorA, comment, bdrJobInformation, bdrMeasurement, thresholds);	

                        // Runs after UpdateMeasurementDetails has copied the custom ID lists from
                        // MeasurementAB and after FillBdrMeasurement has set the documentation
                        // fields.
                        VirtualFinder.UpdateCustomIdentifers(identifiers, bdrMeasurement);

                        // GenerateFile works on a clone of bdrMeasurement, so the produced file
                        // holds its own copy.
                        fileInfo = GenerateFile(modelData, bdrMeasurement, pair.DestinationFile1.Values.First().FileName);
                    }
                    else
                    {
                        var atoBdrMeasurement = pair.Measurement2.MeasurementReaderObject as OlmMeasurement;

                        // In analysis documentation mode the second output takes job information,
                        // operator and comment from Measurement2; thresholds still come from
                        // Measurement1 in every mode.
                        if (modelData.CommonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.AnalysisDocumentation)
                        {
                            if (atoBdrMeasurement.JobInformation == null)
                            {
                                atoBdrMeasurement.JobInformation = new JobInformation();
                            }
                            bdrJobInformation = atoBdrMeasurement.JobInformation.Clone() as JobInformation;
                            operatorA = atoBdrMeasurement.OperatorA;
                            comment = atoBdrMeasurement.Comment;
                        }

                        row[ServiceRepository.CommonResourceManager.GetString("DestinationFilename")] = pair.DestinationFile2.Values.First().FileName;

                        IdentifiersDetails identifiers;

                        // UI documentation mode uses the identifiers stored on the destination
                        // entry; other modes use the identifiers kept on the pair for
                        // Measurement2.
                        if (modelData.CommonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.UIDocumentation)
                        {
                            identifiers = pair.DestinationFile2.Values.First().Identifiers;
                        }
                        else
                        {
                            identifiers = pair.Measurement2Identifiers;
                        }

                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
                        {
                            row["IDENTIFIER1"] = identifiers.Identifier1Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
                        {
                            row["IDENTIFIER2"] = identifiers.Identifier2Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
                        {
                            row["IDENTIFIER3"] = identifiers.Identifier3Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
                        {
                            row["IDENTIFIER4"] = identifiers.Identifier4Value;
                        }
                        if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
                        {
                            row["IDENTIFIER5"] = identifiers.Identifier5Value;
                        }

                        // The arguments are swapped compared with the first output, so here
                        // Measurement2's file name becomes MeasurementABFileName.
                        UpdateMeasurementDetails(pair.Measurement2, pair.Measurement1, bdrMeasurement);

                        FillBdrMeasurement(operatorA, comment, bdrJobInformation, bdrMeasurement, thresholds);
						
						VirtualFinder.UpdateCustomIdentifers(identifiers, bdrMeasurement);

                        fileInfo = GenerateFile(modelData, bdrMeasurement, pair.DestinationFile2.Values.First().FileName);
                    }
                    // The row is added only after its file was generated. If GenerateFile throws,
                    // rows already added for earlier outputs stay in the table, the pair gets no
                    // SummaryFiles entry, and the caller adds its two error rows.
                    modelData.SummaryTable.Rows.Add(row);
                    fileList.Add(fileInfo);
                }
                // Dictionary.Add throws if the same pair is already a key, so each pair can be
                // stored only once per run.
                modelData.SummaryFiles.Add(pair, fileList);
                // The collection is emptied once its measurements have been cloned into the
                // generated files.
                bdrCollection.Clear();
            }
        }

        /// <summary>
        /// Fills the BDR Measurement.
        /// </summary>
        /// <param name="operatorA"> Operator.</param>
        /// <param name="comment">Comment.</param>
        /// <param name="jobInformation">JobInformation.</param>
        /// <param name="bdrMeasurement">Bidirectional Measurement.</param>
        /// <param name="thresholds">Thresholds of the Measurement.</param>
        private static void FillBdrMeasurement(string operatorA, string comment, JobInformation jobInformation, OlmBidirectionalMeasurement bdrMeasurement, Thresholds thresholds)
        {
            // All four fields are assigned before PerformDataSync, which is called last.
            bdrMeasurement.Thresholds = thresholds;
            bdrMeasurement.JobInformation = jobInformation;
            bdrMeasurement.OperatorA = operatorA;
            bdrMeasurement.Comment = comment;
            bdrMeasurement.PerformDataSync();
        }

        /// <summary>
        /// Fills the Measurement details in the newly created BDR File.
        /// </summary>
        /// <param name="abMeasure">Measurement iOlm.</param>
        /// <param name="baMeasure">Measurement iOlm.</param>
        /// <param name="bdrMeasurement">Bidirectional Measurement.</param>
        private static void UpdateMeasurementDetails(IMeasurement abMeasure, IMeasurement baMeasure, OlmBidirectionalMeasurement bdrMeasurement)
        {
            // Both custom ID collections are cloned from the bidirectional measurement's own
            // MeasurementAB, so edits to them do not reach MeasurementAB's lists.
            bdrMeasurement.CustomIDConfigurationList = bdrMeasurement.MeasurementAB.CustomIDConfigurationList.Clone() as CustomIDConfigurationCollection;
			bdrMeasurement.CustomIDList = bdrMeasurement.MeasurementAB.CustomIDList.Clone() as CustomIDCollection;

            // Only the file name part is stored; for example, a source at "data\run1\loop.iolm" is
            // recorded as "loop.iolm".
            bdrMeasurement.MeasurementABFileName = Path.GetFileName(abMeasure.TestFile.FileName);
            bdrMeasurement.MeasurementBAFileName = Path.GetFileName(baMeasure.TestFile.FileName);
        }

        /// <summary>
        /// Generates the BDR File.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        /// <param name="bdrMeasurement">Bidirectional Measurement.</param>
        /// <param name="fileName">Filename.</param>
        private static ITestFile GenerateFile(PlugData modelData, OlmBidirectionalMeasurement bdrMeasurement, string fileName)
        {
            // Each generated file wraps a new OlmData that holds exactly one bidirectional
            // measurement.
            var bdrData = new OlmData();

            // A clone is stored, so later changes to the caller's measurement do not reach the
            // file.
            var bdrmeasurement = (bdrMeasurement.Clone()) as OlmBidirectionalMeasurement;

            OlmFileProcessing.SetAnalysisVersion(bdrmeasurement);

            bdrData.OlmBidirectionalMeasures.Add(bdrmeasurement);

            // The file lives only in memory at this point under SaveAt plus the destination name;
            // Path.Combine returns the name unchanged if it is already rooted.
            var targetFileName = Path.Combine(modelData.CommonData.AutoNamingData.SaveAt, fileName);
            ITestFile olmFile = new OlmFile(bdrData, targetFileName, MeasurementDirection.Bidir, false);
            // The plug service is both added to the file's services and made its primary service;
            // RemoveBdrData(false) is then called on the new file before it is returned.
            IPlugService plugService = ServiceRepository.GetService<PlugServices>();
            olmFile.Service.Add(plugService);
            olmFile.PrimaryPlugService = plugService;
            ((IPartialLoad)olmFile).RemoveBdrData(false);

            return olmFile;
        }

        /// <summary>
        /// Splits the Bidirectional Measurement in Automatic Mode.
        /// </summary>
        /// <param name="pair">Measurement Pair.</param>
        /// <param name="bdrLoopAnalysis">Bidirectional Loopback Link Analysis.</param>
        /// <returns>Bidirectional Measurement Collection.</returns>
        private OlmBidirectionalMeasurementCollection SplitBidirForAutomaticMode(LoopbackMeasurementPair pair, BidirectionalLoopbackLinkAnalysis bdrLoopAnalysis)
        {
            // Automatic mode asks the shared analyzer to clear loop status during analysis; manual
            // mode sets the opposite.
            bdrLoopAnalysis.ClearLoopStatusOnAnalysis = true;

            OlmBidirectionalMeasurementCollection bdrCollection = null;

            try
            {
                ((IPartialLoad)pair.Measurement1.TestFile).LoadRawData(true);
                // Each source's reader object is cloned only after LoadRawData for that file, so
                // the analysis receives the clones taken with raw data loaded.
                var afterMeasurement = (pair.Measurement1.MeasurementReaderObject as OlmMeasurement).Clone() as OlmMeasurement;

                ((IPartialLoad)pair.Measurement2.TestFile).LoadRawData(true);
                var secondaryMeasurement = (pair.Measurement2.MeasurementReaderObject as OlmMeasurement).Clone() as OlmMeasurement;

                // The loop length configured in OlmProperties is passed into the split.
                bdrCollection = bdrLoopAnalysis.SplitLoopbackMeasurement(afterMeasurement, secondaryMeasurement, OlmProperties.CreateInstance().LoopLength);
            }
            catch (Exception ex)
            {
                // Exceptions reach SplitBidir, which records the error rows for the pair.
                throw ex;
            }
            finally
            {
                ((IPartialLoad)pair.Measurement1.TestFile).RemoveRawData();
                ((IPartialLoad)pair.Measurement2.TestFile).RemoveRawData();
            }

            // Raw data of both source files has already been removed in the finally block, whether
            // the split succeeded or failed.
            return bdrCollection;
        }

        /// <summary>
        /// Splits the Bidirectional Measurement in Manual Mode.
        /// </summary>
        /// <param name="measurement">Measurement.</param>
        /// <returns>Bidirectional Measurement Collection.</returns>
        private OlmBidirectionalMeasurementCollection SplitBidirForManualMode(IMeasurement measurement)
        {
            ((IPartialLoad)measurement.TestFile).LoadRawData(true);

            // In manual mode the source's reader object is expected to be a bidirectional
            // measurement; the analyzer is built on a clone of it.
            var measurementToAnalyze = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
            var loopAnalysis = new BidirectionalLoopbackLinkAnalysis(measurementToAnalyze.Clone() as OlmBidirectionalMeasurement);

            loopAnalysis.ClearLoopStatusOnAnalysis = false;

            try
            {
                // The finally block removes the source's raw data after the result is computed and
                // before it reaches the caller.
                return loopAnalysis.SplitLoopbackMeasurement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ((IPartialLoad)measurement.TestFile).RemoveRawData();
            }
        }

        /// <summary>
        /// Split Unidirectional FIles
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        private void SplitUnidir(PlugData modelData)
        {
            // Replaced on every run, so SummaryFiles only holds this call's output.
            modelData.SummaryFiles = new Dictionary<LoopbackMeasurementPair, List<ITestFile>>();

            if (OlmProperties.CreateInstance().LoopBackMode == LinkViewData.LinkViewData.LoopbackCreationMode.Automatic)
            {
                foreach (LoopbackMeasurementPair pair in modelData.CommonData.MeasurementPairCollection)
                {
                    // Only Measurement1 is split in unidirectional mode; its raw data is loaded
                    // before the split and removed in finally, even when the split or file
                    // creation fails.
                    IPartialLoad olmFile = pair.Measurement1.TestFile as OlmFile;
                    try
                    {
                        olmFile.LoadRawData(true);
                        // The automatic split uses the configured loop length; any failure becomes
                        // two error rows for the pair.
                        OlmMeasurementCollection olmCollection = SplitUnidirForAutomaticMode(pair);
                        CreateOlmFiles(modelData, olmCollection, pair);
                    }
                    catch (Exception ex)
                    {
                        UpdateLoopbackErrorMeasurements(modelData, ex, pair);
                    }
                    finally
                    {
                        olmFile.RemoveRawData();
                    }
                }
            }
            else
            {
                // Manual mode follows the same load, split, create and remove sequence; only the
                // split method differs.
                foreach (LoopbackMeasurementPair pair in modelData.CommonData.MeasurementPairCollection)
                {
                    IPartialLoad olmFile = pair.Measurement1.TestFile as OlmFile;
                    try
                    {
                        olmFile.LoadRawData(true);
                        // Manual splitting does not pass a loop length to the analyzer.
                        OlmMeasurementCollection olmCollection = SplitUnidirForManualMode(pair);
                        CreateOlmFiles(modelData, olmCollection, pair);
                    }
                    catch (Exception ex)
                    {
                        UpdateLoopbackErrorMeasurements(modelData, ex, pair);
                    }
                    finally
                    {
                        olmFile.RemoveRawData();
                    }
                }
            }
        }

        /// <summary>
        /// Splits the Unidirectional Measurement in Automatic Mode.
        /// </summary>
        /// <param name="pair">Measurement Pair.</param>
        /// <returns>OLM Measurement Collection.</returns>
        private OlmMeasurementCollection SplitUnidirForAutomaticMode(LoopbackMeasurementPair pair)
        {
            // A clone is analyzed so that setting FiberInformation does not change the source
            // measurement.
            var measurementIOlm = (pair.Measurement1.MeasurementReaderObject as OlmMeasurement).Clone() as OlmMeasurement;
            var loopAnalysis = new LoopbackLinkAnalysis(measurementIOlm) { ClearLoopStatusOnAnalysis = true };
            if (measurementIOlm.FiberInformation == null)
            {
                measurementIOlm.FiberInformation = new FiberInformation();
            }
            // The direction is set to AToB before the split; GenerateiOlmFile later maps
            // LocationsDirection to the file's MeasurementDirection.
            measurementIOlm.FiberInformation.LocationsDirection = LocationsDirection.AToB;

            OlmMeasurementCollection olmCollection = null;

            try
            {
                // The loop length must be set before SplitLoopbackMeasurement is called.
                loopAnalysis.SetLoopLength(OlmProperties.CreateInstance().LoopLength);
                olmCollection = loopAnalysis.SplitLoopbackMeasurement();
            }
            catch (Exception ex)
            {
                // Exceptions reach SplitUnidir, which records the error rows for the pair.
                throw ex;
            }
            return olmCollection;
        }

        /// <summary>
        /// Splits the Unidirectional Measurement in Manual Mode.
        /// </summary>
        /// <param name="pair">Measurement Pair.</param>
        /// <returns>OLM Measurement Collection.</returns>
        private OlmMeasurementCollection SplitUnidirForManualMode(LoopbackMeasurementPair pair)
        {
            var measurementIOlm = (pair.Measurement1.MeasurementReaderObject as OlmMeasurement).Clone() as OlmMeasurement;
            // Manual mode keeps the loop status during analysis.
            var loopAnalysis = new LoopbackLinkAnalysis(measurementIOlm) { ClearLoopStatusOnAnalysis = false };
          
            // FiberInformation is only prepared when the clone is an OlmMeasurement.
            if (measurementIOlm != null)
            {
                if (measurementIOlm.FiberInformation == null)
                {
                    measurementIOlm.FiberInformation = new FiberInformation();
                }
                measurementIOlm.FiberInformation.LocationsDirection = LocationsDirection.AToB;
            }
            OlmMeasurementCollection olmCollection = null;

            try
            {
                olmCollection = loopAnalysis.SplitLoopbackMeasurement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return olmCollection;
        }

        /// <summary>
        /// Creates the OLM Files with the Measurements.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        /// <param name="olmCollection">Olm Measurement Collection.</param>
        /// <param name="pair">Measurement pair.</param>
        private static void CreateOlmFiles(PlugData modelData, OlmMeasurementCollection olmCollection, LoopbackMeasurementPair pair)
        {
            // A null result adds no rows and no SummaryFiles entry for the pair.
            if (olmCollection == null)
            {
                return;
            }

            var fileList = new List<ITestFile>();

            foreach (var olmMeasurement in olmCollection)
            {
                ITestFile olmTestFile = null;

                // The first output becomes the "A->B" file for DestinationFile1; every later one
                // is written under DestinationFile2's name with "B->A".
                if (olmCollection.IndexOf(olmMeasurement) == 0)
                {
					// The destination's identifiers are applied to the measurement before the file
					// is generated from it.
					VirtualFinder.UpdateCustomIdentifers(pair.DestinationFile1.Values.First().Identifiers, olmMeasurement);
                    
                    olmTestFile = GenerateiOlmFile(modelData, olmMeasurement, pair.DestinationFile1.Values.First().FileName, MeasurementDirection.AB);
                    FillDataForUnidir(modelData, pair.DestinationFile1.Values.First().FileName, pair.DestinationFile1.Values.First().Identifiers, "A->B");

                }
                else
                {
					VirtualFinder.UpdateCustomIdentifers(pair.DestinationFile2.Values.First().Identifiers, olmMeasurement);

                    olmTestFile = GenerateiOlmFile(modelData, olmMeasurement, pair.DestinationFile2.Values.First().FileName, MeasurementDirection.BA);
                    FillDataForUnidir(modelData, pair.DestinationFile2.Values.First().FileName, pair.DestinationFile2.Values.First().Identifiers, "B->A");
                }
                fileList.Add(olmTestFile);
            }
            // Dictionary.Add throws if the pair is already a key.
            modelData.SummaryFiles.Add(pair, fileList);
        }

        /// <summary>
        /// Add a row in the Summary Table.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        /// <param name="strFileName">Filename.</param>
        /// <param name="identifiers">Identifier Details.</param>
        /// <param name="direction">Direction.</param>
        private static void FillDataForUnidir(PlugData modelData, string strFileName, IdentifiersDetails identifiers, string direction)
        {
            // Each generated unidirectional file gets one Pass row, with the direction text passed
            // in by the caller.
            var row = modelData.SummaryTable.NewRow();
            row["Status"] = Verdict.Pass;
            row[Resources.DirectionColoumn] = direction;
            row[ServiceRepository.CommonResourceManager.GetString("DestinationFilename")] = strFileName;

            var key = identifiers;

            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER1"))
            {
                row["IDENTIFIER1"] = key.Identifier1Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER2"))
            {
                row["IDENTIFIER2"] = key.Identifier2Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER3"))
            {
                row["IDENTIFIER3"] = key.Identifier3Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER4"))
            {
                row["IDENTIFIER4"] = key.Identifier4Value;
            }
            if (modelData.SummaryTable.Columns.Contains("IDENTIFIER5"))
            {
                row["IDENTIFIER5"] = key.Identifier5Value;
            }

            modelData.SummaryTable.Rows.Add(row);
        }

        /// <summary>
        /// Generates the OLM File.
        /// </summary>
        /// <param name="modelData">Model Data.</param>
        /// <param name="iOlmMeasurement">Olm Measurement</param>
        /// <param name="fileName">Filename.</param>
        /// <param name="fileDirection">Direction of the measurement.</param>
        private static ITestFile GenerateiOlmFile(PlugData modelData, OlmMeasurement iOlmMeasurement, string fileName, MeasurementDirection fileDirection)
        {
            // Stays Unknown when LocationsDirection is neither AToB nor BToA.
            MeasurementDirection measurementDirection = MeasurementDirection.Unknown;

            // FiberInformation must not be null here; both split methods create it before
            // analysis.
            if (iOlmMeasurement.FiberInformation.LocationsDirection == LocationsDirection.AToB)
            {
                measurementDirection = MeasurementDirection.AB;
            }
            else if(iOlmMeasurement.FiberInformation.LocationsDirection == LocationsDirection.BToA)
            {
                measurementDirection = MeasurementDirection.BA;
            }
            var olmData = new OlmData();
            
            // The file stores a clone with the analysis version set, leaving the passed
            // measurement untouched.
            var tempOlmMeasurement = (iOlmMeasurement.Clone()) as OlmMeasurement;

            OlmFileProcessing.SetAnalysisVersion(tempOlmMeasurement);

            olmData.OlmMeasures.Add(tempOlmMeasurement);

            // The target path is SaveAt combined with the destination file name; nothing is
            // written to disk here.
            var targetFileName = Path.Combine(modelData.CommonData.AutoNamingData.SaveAt, fileName);
            
            ITestFile olmFile = new OlmFile(olmData, targetFileName, measurementDirection, false);
            // The plug service is both added to the file's services and made its primary service.
            IPlugService plugService = ServiceRepository.GetService<PlugServices>();
            olmFile.Service.Add(plugService);
            olmFile.PrimaryPlugService = plugService;

            return olmFile;
        }
    }
}
