/*
 * Pairs AB and BA OLM measurements that the match window reports as matched, and puts a
 * bidirectional measurement in place of each pair in the returned list.
 * MatchMeasurementsByDirection scans a copy of the input. For a pair in one non-job file it uses
 * that file's existing bidirectional measurement. For pairs in separate files it can build one
 * through CreateVirtualBdr, which loads raw data, runs BidirectionalAnalysis, copies documentation
 * and thresholds from one side, then saves and reloads the result or keeps it in memory. Each
 * replacement is recorded in the caller's dictionary. The path builders name the output file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using CustomIDConfigurationCollection = Ralsanex.Kernos.Optical.CustomIDConfigurationCollection;
using CustomIDCollection = Ralsanex.Kernos.Optical.CustomIDCollection;
using JobInformation = Ralsanex.Kernos.Optical.JobInformation;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Holds no state: every member is static and works on its arguments and on the shared service,
    /// settings and file-creator objects.
    /// </summary>
    public static class CreateBidirectionalMeasurements
    {
        public static List<IMeasurement> MatchMeasurementsByDirection(List<IMeasurement> measurements,
            Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemovedMeasurement)
        {
            List<IMeasurement> measures = new List<IMeasurement>(measurements);
            double[] wavelengthsAb = Array.Empty<double>();
            double[] wavelengthsBa = Array.Empty<double>();
            // Measurements already paired. Both loops skip them, and after the scan one matching
            // entry per item is removed from the result.
            List<IMeasurement> usedMeasures = new List<IMeasurement>();
            // Bidirectional measurements to append: either an existing one from the same file or
            // all measurements of a newly built file.
            List<IMeasurement> virtualMeasures = new List<IMeasurement>();
            // Partners are searched only among later entries (b starts at a + 1), so each pair is
            // tried from its earlier member.
            for (int a = 0; a < measures.Count; a++)
            {
                IMeasurement measureAb = measures[a];
                var measure = measureAb.MeasurementReaderObject as OlmMeasurement;

                // The type test uses OlmMeasurment on the measurement itself, not the reader
                // object cast above, which may still be null.
                if (!usedMeasures.Contains(measureAb) && measureAb is OlmMeasurment)
                {
                    // Only AB or BA measurements start a search, and a partner must have the
                    // opposite direction.
                    if (measureAb.Direction == MeasurementDirection.AB || measureAb.Direction == MeasurementDirection.BA)
                    {
                        //search for Ba measure
                        string abFile = measureAb.TestFile.FileName;
                        // Convert.ToInt32 on the raw ID value. This is the ID recorded for the
                        // measureAb side in the replacement entries.
                        int abMeasureId = Convert.ToInt32(measureAb.MeasurementWindowInfo.MeasurementId.Value);
                        if (measure != null)
                        {
                            // A measurement whose reader is not an OlmMeasurement leaves
                            // wavelengthsAb unchanged.
                            wavelengthsAb = measure.WavelengthsUsed;
                        }
                        for (int b = a + 1; b < measures.Count; b++)
                        {
                            IMeasurement measureBa = measures[b];
                            var bdrBa = measureBa.MeasurementReaderObject as OlmMeasurement;

                            if (!usedMeasures.Contains(measureBa) && measureBa is OlmMeasurment)
                            {
                                if ((measureBa.Direction == MeasurementDirection.BA && measureAb.Direction == MeasurementDirection.AB) ||
                                    (measureBa.Direction == MeasurementDirection.AB && measureAb.Direction == MeasurementDirection.BA))
                                {
                                    //Match iOLM measurement Files
                                    string baFile = measureBa.TestFile.FileName;
                                    // This is not measureBa's own ID but the ID of whichever of
                                    // the two has direction AB. So when measureAb is the AB one,
                                    // both recorded IDs are the same.
                                    int baMeasureId = Convert.ToInt32(measureBa.Direction == MeasurementDirection.AB
                                        ? measureBa.MeasurementWindowInfo.MeasurementId.Value
                                        : measureAb.MeasurementWindowInfo.MeasurementId.Value);
                                    // A key is the file name followed by the display ID in angle
                                    // brackets, so display ID 3 gives a key ending in "<3>".
                                    var measurementFiles = measureAb.TestFile.FileName + "<" + measureAb.MeasurementWindowInfo.MeasurementId.DisplayValue + ">";
                                    var bdrMeasurementFiles = measureBa.TestFile.FileName + "<" + measureBa.MeasurementWindowInfo.MeasurementId.DisplayValue + ">";
                                    // A pair goes on only when the match-window service exists and
                                    // GetMatchedStatus reports the two keys as matched in its
                                    // MatchedMeasurements. With no service, nothing is paired.
                                    if (BaseServiceRepository.MatchWindowServices != null &&
                                        Ralsanex.FastReporter.Common.UI.Controls.Services.MatchingUtility.GetMatchedStatus(measurementFiles, bdrMeasurementFiles,
                                            BaseServiceRepository.MatchWindowServices.MatchedMeasurements))
                                    {
                                        if (bdrBa != null)
                                        {
                                            wavelengthsBa = bdrBa.WavelengthsUsed;
                                        }
                                        // Union then Any: the pair goes on when at least one of
                                        // the two sides reports a wavelength.
                                        if (wavelengthsAb.Union(wavelengthsBa).Any())
                                        {
                                            // Both directions are in one non-job file, so that
                                            // file's own bidirectional measurement is used instead
                                            // of building one. If the file holds none, the loop
                                            // body never runs and the pair stays unmarked.
                                            if (!(measureAb.TestFile is BaseJobFile) && measureBa.TestFile.FileName == measureAb.TestFile.FileName)
                                            {
                                                List<MeasurementInfo> oldWaves = new List<MeasurementInfo>();
                                                // Only the first bidirectional measurement of the
                                                // file is examined, since both branches below break
                                                // on it.
                                                foreach (var deselectMeasure in measureAb.TestFile.Measurements.Where(measure => measure.MeasurementReaderObject is OlmBidirectionalMeasurement))
                                                {
                                                    usedMeasures.Add(measureAb);
                                                    usedMeasures.Add(measureBa);
                                                    // The first AB wavelength is scaled by 10^9 and
                                                    // rounded away from zero, so 1.31E-06 gives 1310.
                                                    // Its current-culture text labels every entry built
                                                    // here.
                                                    var wavelength = Math.Round(wavelengthsAb.Union(wavelengthsAb).First() * Math.Pow(10, 9), 0, MidpointRounding.AwayFromZero);
                                                    oldWaves.Add(new MeasurementInfo(wavelength.ToString(System.Globalization.CultureInfo.CurrentCulture), abFile, abMeasureId,
                                                        measureAb.MeasurementType));
                                                    oldWaves.Add(new MeasurementInfo(wavelength.ToString(System.Globalization.CultureInfo.CurrentCulture), baFile, baMeasureId,
                                                        measureBa.MeasurementType));
                                                    // An already selected bidirectional measurement is
                                                    // left as it is. The pair is still marked used, but
                                                    // neither a virtual entry nor a dictionary entry is
                                                    // made.
                                                    if (BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(deselectMeasure))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        virtualMeasures.Add(deselectMeasure);
                                                        // The key describes the bidirectional measurement,
                                                        // and the value lists the two direction entries it
                                                        // replaces. The display ID must convert to an int.
                                                        addedRemovedMeasurement.Add(
                                                            new MeasurementInfo(wavelength.ToString(System.Globalization.CultureInfo.CurrentCulture),
                                                                deselectMeasure.TestFile.FileName, Convert.ToInt32(deselectMeasure.MeasurementWindowInfo.MeasurementId.DisplayValue), deselectMeasure.MeasurementType),
                                                            oldWaves);
                                                        break;
                                                    }
                                                }
                                            }
                                            else if ((measureBa.TestFile.Direction != MeasurementDirection.Bidir && measureAb.TestFile.Direction != MeasurementDirection.Bidir) &&
                                                     OlmProperties.CreateInstance().DisplayVirtualBdr)
                                            {
                                                //Create BDR file and merge
                                                ITestFile? bdrFile = null;
                                                // Reached only when neither file is itself
                                                // bidirectional and the DisplayVirtualBdr setting is
                                                // on.
                                                List<MeasurementInfo> oldWaves = new List<MeasurementInfo>();
                                                // CreateVirtualBdr takes the AB-direction
                                                // measurement first, so the two branches swap the
                                                // argument order. The copy flag is true here and
                                                // false in the other branch.
                                                if (measureBa.Direction == MeasurementDirection.AB)
                                                {
                                                    // Option 0 with the AB-file flag names the output
                                                    // after the file of the first argument, the
                                                    // AB-direction measurement. fileCount is then
                                                    // ignored.
                                                    string bdrFileName = CreateBiDirectionalFilePathUsingOption(0, measureBa, measureAb, true, false, false);

                                                    try
                                                    {
                                                        // Blocks on the async build. Any failure, such as
                                                        // missing raw data, is swallowed and leaves bdrFile
                                                        // null.
                                                        bdrFile = CreateVirtualBdr(bdrFileName, measureBa, measureAb, Enums.BdrFileMessage.None, true).GetAwaiter()
                                                            .GetResult();
                                                    }
                                                    catch
                                                    {
                                                        // ignored
                                                    }

                                                    // The pair is marked used only when a file was
                                                    // actually built.
                                                    if (bdrFile != null)
                                                    {
                                                        usedMeasures.Add(measureBa);
                                                        usedMeasures.Add(measureAb);
                                                        oldWaves.Add(new MeasurementInfo(ExcelReports.GetWavelengths(measureBa), abFile, abMeasureId, measureAb.MeasurementType));
                                                        oldWaves.Add(new MeasurementInfo(ExcelReports.GetWavelengths(measureAb), baFile, baMeasureId, measureBa.MeasurementType));
                                                    }
                                                }
                                                else
                                                {
                                                    string bdrFileName = CreateBiDirectionalFilePathUsingOption(0, measureAb, measureBa, true, false, false);
                                                    try
                                                    {
                                                        bdrFile = CreateVirtualBdr(bdrFileName, measureAb, measureBa, Enums.BdrFileMessage.None, false).GetAwaiter()
                                                            .GetResult();
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // ignored
                                                    }

                                                    if (bdrFile != null)
                                                    {
                                                        usedMeasures.Add(measureBa);
                                                        usedMeasures.Add(measureAb);
                                                        oldWaves.Add(new MeasurementInfo(ExcelReports.GetWavelengths(measureAb), abFile, abMeasureId, measureAb.MeasurementType));
                                                        oldWaves.Add(new MeasurementInfo(ExcelReports.GetWavelengths(measureBa), baFile, baMeasureId, measureBa.MeasurementType));
                                                    }
                                                }

                                                // A failed build stops the search for this
                                                // measurement's partner, and both measurements stay
                                                // in the result unchanged.
                                                if (bdrFile == null)
                                                {
                                                    break;
                                                }
                                                // Every measurement of the new file is appended, but
                                                // only the first becomes the dictionary key. Its
                                                // display ID goes through int.Parse, which throws on
                                                // non-numeric text.
                                                virtualMeasures.AddRange(bdrFile.Measurements);
                                                int measurementId = int.Parse(bdrFile.Measurements[0].MeasurementWindowInfo.MeasurementId.DisplayValue);
                                                addedRemovedMeasurement.Add(new MeasurementInfo(ExcelReports.GetWavelengths(bdrFile.Measurements[0]), bdrFile.FileName, measurementId,
                                                    bdrFile.Measurements[0].MeasurementType), oldWaves);
                                                // Once a virtual file is built, no further partner
                                                // is sought for measureAb.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (measures.Count > 0)
            {
                // Removes one list entry per used item, matched by file name and measurement ID
                // value rather than by reference. The inner break stops the foreach before it
                // would enumerate a list that has just changed.
                foreach (IMeasurement measureToRemove in usedMeasures)
                {
                    foreach (IMeasurement measure in measures)
                    {
                        if (measure.TestFile.FileName == measureToRemove.TestFile.FileName &&
                            measure.MeasurementWindowInfo.MeasurementId.Value == measureToRemove.MeasurementWindowInfo.MeasurementId.Value)
                        {
                            measures.Remove(measure);
                            break;
                        }
                    }
                }
            }

            // Virtual measurements go after all remaining originals, in the order they were found.
            measures.AddRange(virtualMeasures);
            return measures;
        }

        /// <summary>
        /// Builds a bidirectional file from one AB and one BA measurement. Returns null when the
        /// analysis gives no result or nothing is loaded, and throws when either side has no
        /// single-pulse traces. isCopyAbDocumentation picks the side whose documentation and
        /// thresholds the result takes. saveFileFunc is used only when bdrFileMessage is None.
        /// </summary>
        public static async Task<ITestFile?> CreateVirtualBdr(string outputBidirectionalFile, IMeasurement abMeasure, IMeasurement baMeasure, Enums.BdrFileMessage bdrFileMessage,
            bool isCopyAbDocumentation, Func<string, OlmData, bool>? saveFileFunc = null)
        {
            ITestFile? bidirectionalFile = null;
            var bdrAnalysis = new BidirectionalAnalysis();
            // Raw data of both sides is loaded before the trace check and analysis. Partial-load
            // files load it themselves; job files go through PartialLoad with the measurement's
            // job details.
            if (abMeasure.TestFile is IPartialLoad abPartialLoad)
            {
                abPartialLoad.LoadRawData(false);
            }
            else if(abMeasure.TestFile is BaseJobFile)
            {
                PartialLoad.LoadRawData(abMeasure.JobFileDetails);
            }
            if (baMeasure.TestFile is IPartialLoad baPartialLoad)
            {
                baPartialLoad.LoadRawData(false);
            }
            else if(baMeasure.TestFile is BaseJobFile)
            {
                PartialLoad.LoadRawData(baMeasure.JobFileDetails);
            }

            // Each side needs at least one single-pulse trace; otherwise the resource message is
            // thrown.
            if (((OlmMeasurement)abMeasure.MeasurementReaderObject).SinglePulseTraces.Count > 0 &&
                ((OlmMeasurement)baMeasure.MeasurementReaderObject).SinglePulseTraces.Count > 0)
            {
                // The analysis runs on the thread pool and receives Clone results of both readers
                // rather than the readers' own objects. Its output is read from
                // bdrAnalysis.OlmBidirMeasurement.
                await Task.Run(() =>
                {
                    //analyse the abMeasure and baMeasure and create bdrMeasure 
                    bdrAnalysis.BuildBidirectionalMeasurement((((OlmMeasurement)abMeasure.MeasurementReaderObject).Clone() as OlmMeasurement)!,
                        ((((OlmMeasurement)baMeasure.MeasurementReaderObject).Clone() as OlmMeasurement)!));
                });


            }
            else
            {
                throw new Exception(Ralsanex.FastReporter.iOLM.Properties.Resources.RawDataNotavailableMessage);
            }

            // With no result, no file is made, raw data is still released and null is returned.
            if (bdrAnalysis.OlmBidirMeasurement != null)
            {
                //Copy ab measure acquisition and thresholds of baMeasure if isCopyAbThresholds is false
                CopyDocumentation(bdrAnalysis.OlmBidirMeasurement, isCopyAbDocumentation);
                // Both calls use the same flag, so documentation and thresholds always come from
                // one side.
                CopyThresholds(bdrAnalysis.OlmBidirMeasurement, isCopyAbDocumentation);

                // Only the bare file names of the two sources are stored, without the directory.
                bdrAnalysis.OlmBidirMeasurement.MeasurementABFileName =
                Path.GetFileName(abMeasure.TestFile.FileName);
                bdrAnalysis.OlmBidirMeasurement.MeasurementBAFileName =
                    Path.GetFileName(baMeasure.TestFile.FileName);

                OlmData? olmData = new OlmData();
                olmData.OlmBidirectionalMeasures.Add(bdrAnalysis.OlmBidirMeasurement);
                // The given path has no extension, so the creator's extension is appended here.
                string outputFilePath = outputBidirectionalFile + OlmBiDirectionalFileCreatorObject.FileExtension;
                if (bdrFileMessage == Enums.BdrFileMessage.None)
                {
                    // With no saveFileFunc, the null-conditional call yields null, which is not
                    // true, so nothing is saved or loaded and null is returned. After a save, each
                    // plug-in service of the AB file loads the path into bidirectionalFile by ref,
                    // so a later service can replace an earlier result.
                    if (saveFileFunc?.Invoke(outputFilePath, olmData) is true)
                    {
                        foreach (IPlugService s in abMeasure.TestFile.Service)
                        {
                            s.FileServices.LoadFile(outputFilePath, MeasurementDirection.Bidir,
                                ref bidirectionalFile);
                        }
                    }
                }
                else
                {
                    // Kept in memory, it is handed the plug-ins of its measurements, as a loaded file is.
                    bidirectionalFile = new OlmFile(olmData, outputFilePath, MeasurementDirection.Bidir, false);
                    bidirectionalFile.Service.AddRange(abMeasure.TestFile.Service);
                    bidirectionalFile.PrimaryPlugService = abMeasure.TestFile.PrimaryPlugService;
                }
            }

            // Raw data of both sides is released the same way it was loaded. This also runs when
            // the analysis gave no result.
            if (abMeasure.TestFile is IPartialLoad abPartialClearLoad)
            {
                abPartialClearLoad.RemoveRawData();
            }
            else if(abMeasure.TestFile is BaseJobFile)
            {
                PartialLoad.RemoveRawData(abMeasure.JobFileDetails);
            }

            if (baMeasure.TestFile is IPartialLoad baPartialClearLoad)
            {
                baPartialClearLoad.RemoveRawData();
            }
            else if(baMeasure.TestFile is BaseJobFile)
            {
                PartialLoad.RemoveRawData(baMeasure.JobFileDetails);
            }

            ((IPartialLoad?)bidirectionalFile)?.RemoveRawData();
            return bidirectionalFile;
        }

        /// <summary>
        /// Replaces the bidirectional thresholds with the chosen side's, gives both sides the
        /// bidirectional custom elements, then merges per-element thresholds from the other side.
        /// </summary>
        private static void CopyThresholds(OlmBidirectionalMeasurement bdrMeasure, bool isCopyAbThresholds)
        {
            OlmMeasurement copyMeasurement, updateMeasurement;

            // True takes the AB side's thresholds, false the BA side's.
            updateMeasurement = isCopyAbThresholds ? bdrMeasure.MeasurementAB : bdrMeasure.MeasurementBA;

            // Each change below is followed by PerformDataSync on the object that changed: first
            // the bidirectional measurement, then AB, then BA.
            bdrMeasure.Thresholds = (Thresholds)updateMeasurement.Thresholds.Clone();
            bdrMeasure.PerformDataSync();

            // Each side gets its own Clone call on the bidirectional custom elements rather than
            // one shared instance.
            bdrMeasure.MeasurementAB.CustomElements =
                bdrMeasure.CustomElements.Clone() as CustomElementCollection;
            bdrMeasure.MeasurementAB.PerformDataSync();
            bdrMeasure.MeasurementBA.CustomElements =
                bdrMeasure.CustomElements.Clone() as CustomElementCollection;
            bdrMeasure.MeasurementBA.PerformDataSync();

            // The side not chosen above is the source of per-element thresholds. The merge runs
            // only when that side has at least one custom element.
            if (isCopyAbThresholds)
            {
                copyMeasurement = bdrMeasure.MeasurementBA;
                if (copyMeasurement.CustomElements != null && copyMeasurement.CustomElements.Count > 0)
                {
                    UpdateCustomElementBdrThresholds(bdrMeasure, copyMeasurement, bdrMeasure.MeasurementAB);
                }
            }
            else
            {
                copyMeasurement = bdrMeasure.MeasurementAB;
                if (copyMeasurement.CustomElements != null && copyMeasurement.CustomElements.Count > 0)
                {
                    UpdateCustomElementBdrThresholds(bdrMeasure, copyMeasurement, bdrMeasure.MeasurementBA);
                }
            }
        }

        /// <summary>
        /// For each bidirectional wavelength, copies Applicable and Fail of named element
        /// thresholds from nonThresholdsMeasurement into the bidirectional thresholds. Only custom
        /// elements that thresholdsMeasurement does not contain are copied.
        /// </summary>
        private static void UpdateCustomElementBdrThresholds(OlmBidirectionalMeasurement bdrMeasure,
            OlmMeasurement nonThresholdsMeasurement, OlmMeasurement thresholdsMeasurement)
        {
            // Wavelengths are taken from the bidirectional measurement, not from either side.
            var wavelengths = OlmBaseFileProcessing.GetBdrWavelengths(bdrMeasure);

            foreach (double waveLength in wavelengths)
            {
                var nonThresholdWavelengths = nonThresholdsMeasurement.Thresholds.Otdr.FindByWavelength(waveLength);
                // A wavelength missing from either the source or the merged OTDR thresholds is
                // skipped.
                if (nonThresholdWavelengths != null)
                {
                    var mergedWavelengthThreshold = bdrMeasure.Thresholds.Otdr.FindByWavelength(waveLength);
                    if (mergedWavelengthThreshold != null)
                    {
                        foreach (CustomElement customElement in nonThresholdsMeasurement.CustomElements)
                        {
                            // Elements the chosen side also holds keep the thresholds already
                            // copied from it.
                            if (!thresholdsMeasurement.CustomElements.Contains(customElement))
                            {
                                // Thresholds are looked up by element name in the table for its
                                // type; connectors use the plain NamedReflectance table.
                                if (customElement.Type == LinkElementType.Connector)
                                {
                                    var sourceLoss = nonThresholdWavelengths.NamedConnectorLoss.FindThreshold(customElement.Name);
                                    var mergedLoss = mergedWavelengthThreshold.NamedConnectorLoss.FindThreshold(customElement.Name);
                                    if (sourceLoss != null)
                                    {
                                        // A source entry found by name requires a merged entry of
                                        // the same name. The null-forgiving operator lets a
                                        // missing one throw NullReferenceException.
                                        mergedLoss!.Applicable = sourceLoss.Applicable;
                                        mergedLoss.Fail = sourceLoss.Fail;
                                    }

                                    var sourceReflectance = nonThresholdWavelengths.NamedReflectance.FindThreshold(customElement.Name);
                                    var mergedReflectance = mergedWavelengthThreshold.NamedReflectance.FindThreshold(customElement.Name);
                                    if (sourceReflectance != null)
                                    {
                                        mergedReflectance!.Applicable = sourceReflectance.Applicable;
                                        mergedReflectance.Fail = sourceReflectance.Fail;
                                    }
                                }
                                else if (customElement.Type == LinkElementType.Coupler)
                                {
                                    var sourceLoss = nonThresholdWavelengths.NamedCouplerLoss.FindThreshold(customElement.Name);
                                    var mergedLoss = mergedWavelengthThreshold.NamedCouplerLoss.FindThreshold(customElement.Name);
                                    if (sourceLoss != null)
                                    {
                                        mergedLoss!.Applicable = sourceLoss.Applicable;
                                        mergedLoss.Fail = sourceLoss.Fail;
                                    }

                                    var sourceReflectance = nonThresholdWavelengths.NamedCouplerReflectance.FindThreshold(customElement.Name);
                                    var mergedReflectance = mergedWavelengthThreshold.NamedCouplerReflectance.FindThreshold(customElement.Name);
                                    if (sourceReflectance != null)
                                    {
                                        mergedReflectance!.Applicable = sourceReflectance.Applicable;
                                        mergedReflectance.Fail = sourceReflectance.Fail;
                                    }
                                }
                                else if (customElement.Type == LinkElementType.Splitter)
                                {
                                    var sourceLoss = nonThresholdWavelengths.NamedSplitterLoss.FindThreshold(customElement.Name);
                                    var mergedLoss = mergedWavelengthThreshold.NamedSplitterLoss.FindThreshold(customElement.Name);
                                    if (sourceLoss != null)
                                    {
                                        mergedLoss!.Applicable = sourceLoss.Applicable;
                                        mergedLoss.Fail = sourceLoss.Fail;
                                    }

                                    var sourceReflectance = nonThresholdWavelengths.NamedSplitterReflectance.FindThreshold(customElement.Name);
                                    var mergedReflectance = mergedWavelengthThreshold.NamedSplitterReflectance.FindThreshold(customElement.Name);
                                    if (sourceReflectance != null)
                                    {
                                        mergedReflectance!.Applicable = sourceReflectance.Applicable;
                                        mergedReflectance.Fail = sourceReflectance.Fail;
                                    }
                                }
                                else
                                {
                                    // Any other element type is treated as a splice, which has a
                                    // loss threshold but no reflectance threshold.
                                    var sourceLoss = nonThresholdWavelengths.NamedSpliceLoss.FindThreshold(customElement.Name);
                                    var mergedLoss = mergedWavelengthThreshold.NamedSpliceLoss.FindThreshold(customElement.Name);
                                    if (sourceLoss != null)
                                    {
                                        mergedLoss!.Applicable = sourceLoss.Applicable;
                                        mergedLoss.Fail = sourceLoss.Fail;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies custom ID configuration, custom IDs, job information, operators and comment from
        /// the chosen side onto the bidirectional measurement.
        /// </summary>
        private static void CopyDocumentation(OlmBidirectionalMeasurement bdrMeasure, bool isCopyAbDocumentation)
        {
            var documentationMeasure = isCopyAbDocumentation ? bdrMeasure.MeasurementAB : bdrMeasure.MeasurementBA;
            bdrMeasure.CustomIDConfigurationList = (CustomIDConfigurationCollection)documentationMeasure.CustomIDConfigurationList.Clone();
            bdrMeasure.CustomIDList = (CustomIDCollection)documentationMeasure.CustomIDList.Clone();
            // With no job information on the source, the bidirectional measurement keeps whatever
            // it had.
            if (documentationMeasure.JobInformation != null)
            {
                bdrMeasure.JobInformation = (JobInformation)documentationMeasure.JobInformation.Clone();
            }
            bdrMeasure.OperatorA = documentationMeasure.OperatorA;
            bdrMeasure.OperatorB = documentationMeasure.OperatorB;
            bdrMeasure.Comment = documentationMeasure.Comment;
        }
        /// <summary>
        /// Returns a path without extension. The flags are tested in the order AB file name, BA
        /// file name, identifier; the first true one wins. With none set, the name is the auto-name
        /// prefix plus fileCount padded to five digits, so 42 gives the prefix followed by 00042.
        /// </summary>
        public static string CreateBiDirectionalFilePathUsingOption(int fileCount, IMeasurement olmMeasurementAb, IMeasurement olmMeasurementBa, bool isAbFileName, bool isBaFileName, bool isIdentifier)
        {
            string ?outputBidirectionalFile = null;

            if (isAbFileName)
            {
                // A job file's name comes from GetUniqueFullFileName with its test identifier.
                // Otherwise the source file name without extension is placed in the output
                // directory.
                if (olmMeasurementAb.TestFile is BaseJobFile)
                {
                    outputBidirectionalFile = Common.UI.Controls.Services.HelperMethods.GetUniqueFullFileName(OlmBiDirectionalFileCreatorObject.FileDirectory,olmMeasurementAb.JobFileDetails.TestIdentifierName, string.Empty); 
                }
                else
                {
                    string? fileName = Path.GetFileNameWithoutExtension(olmMeasurementAb.TestFile.FileName);
                    // If no name results, the method returns null.
                    if (fileName != null)
                    {
                        outputBidirectionalFile = Path.Combine(OlmBiDirectionalFileCreatorObject.FileDirectory, fileName);
                    }
                }
            }
            else if (isBaFileName)
            {
                if (olmMeasurementAb.TestFile is BaseJobFile)
                {
                    outputBidirectionalFile = Common.UI.Controls.Services.HelperMethods.GetUniqueFullFileName(OlmBiDirectionalFileCreatorObject.FileDirectory, olmMeasurementBa.JobFileDetails.TestIdentifierName, string.Empty);
                }
                else
                {
                    // Same as the AB case, using the BA measurement's file.
                    string? fileName = Path.GetFileNameWithoutExtension(olmMeasurementBa.TestFile.FileName);
                    if (fileName != null)
                    {
                        outputBidirectionalFile = Path.Combine(OlmBiDirectionalFileCreatorObject.FileDirectory, fileName);
                    }
                }
            }
            else if (isIdentifier)
            {
                // The name joins the identifier fields of the AB file's iOLM measurement.
                outputBidirectionalFile = CreateBidirectionalFilePath(olmMeasurementAb.TestFile);
            }
            else
            {
                outputBidirectionalFile = Path.Combine(OlmBiDirectionalFileCreatorObject.FileDirectory, OlmBiDirectionalFileCreatorObject.AutoNamePrefix + fileCount.ToString("D5"));
            }

            return outputBidirectionalFile;
        }
        /// <summary>
        /// Joins the non-empty MatchingInfo display values of the file's first iOLM measurement.
        /// "A" and "7" give "A_7" with separator "_", or "A 7" when the setting is the word Space.
        /// </summary>
        private static string CreateBidirectionalFilePath(ITestFile? testFileAb)
        {
            IMeasurement measure = testFileAb.Measurements.Find(measure => measure.MeasurementType == "iOLM");
            string bidirectionalfileName = string.Empty;
            foreach (Field fld in measure.MatchingInfo.Where(fld => !string.IsNullOrEmpty(fld.DisplayValue)))
            {
                if (string.IsNullOrEmpty(bidirectionalfileName))
                {
                    bidirectionalfileName = fld.DisplayValue;
                }
                else if (OlmBiDirectionalFileCreatorObject.IdentifierSeparator == "Space")
                {
                    bidirectionalfileName += " " + fld.DisplayValue;
                }
                else
                {
                    bidirectionalfileName += OlmBiDirectionalFileCreatorObject.IdentifierSeparator + fld.DisplayValue;
                }
            }

            // If every field is empty, the name is empty and Path.Combine returns just the
            // directory.
            return Path.Combine(OlmBiDirectionalFileCreatorObject.FileDirectory, bidirectionalfileName);
        }
    }
}
