/*
 * Pairs OTDR measurements taken in opposite directions and turns each pair into a bidirectional
 * result, then builds the measurement list that the base file processing shows.
 * SetSelectedMeasurements caches its last input and the virtual-bidirectional setting, and reruns
 * the pairing only when either one changes. The pairing pass checks each candidate pair for a
 * match, analyse permission and equal wavelength. A matching pair is either replaced by a
 * bidirectional trace already in their shared file or by a newly created virtual one, and failures
 * can raise a dialog. StartBiDirectionalAnalysis builds bidirectional traces directly from a
 * matched file pair and records each failure by wavelength.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Supporting_Classes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls.Services;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Loopback;
    using Ralsanex.FastReporter.OtdrPlug.Classes;
    using Ralsanex.FastReporter.OtdrPlug.Internal_Classes;
    using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;
    using Ralsanex.Kernos.Trace;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;
    using MatchedFilePair = Ralsanex.FastReporter.OtdrPlug.MatchedFilePair;

    /// <summary>
    /// Shared static state. SetSelectedMeasurements keeps SourceMeasurements and
    /// isGenerateVirtualBdr in step with OtdrBaseFileProcessing.SelectedMeasurements, so calls that
    /// change them must come through it.
    /// </summary>
    internal static class CreateBidirectionalMeasurements
    {
        /// <summary>
        /// One settings instance for the class. Its ShowVirtualBdrErrorMessage flag decides whether
        /// failed virtual bidirectional creation raises a dialog.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// The DisplayVirtualBDR value in force at the last rebuild. If the setting changes between
        /// calls, the next call rebuilds even when the measurements are the same.
        /// </summary>
        private static bool isGenerateVirtualBdr;
        /// <summary>
        /// Copy of the measurement list from the last rebuild, kept in order. The next call
        /// compares against it position by position.
        /// </summary>
        internal static readonly List<IMeasurement> SourceMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Sets the selected measurements.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="showError">if set to <c>true</c> [show error].</param>
        /// <param name="mustRebuild">if set to <c>true</c> [must rebuild].</param>
        internal static void SetSelectedMeasurements(List<IMeasurement> measurements, bool showError, bool mustRebuild = false)
        {

            // Set to true whenever the selected list must be recomputed.
            bool included = false;
            // A forced rebuild or a changed virtual-bidirectional setting overrides any list
            // comparison.
            if (mustRebuild || isGenerateVirtualBdr != OtdrPlugSettings.DisplayVirtualBDR)
            {
                included = true;
            }
            else if (measurements.Count == SourceMeasurements.Count)
            {
                bool same = true;
                // Same count: compare in order. A reordered list, an element that is not Equals,
                // or any test file flagged as modified all trigger a rebuild.
                for (int i = 0; i < measurements.Count; i++)
                {
                    if (!measurements[i].Equals(SourceMeasurements[i])                        || measurements[i].TestFile.IsModified)
                    {
                        same = false;
                        break;
                    }
                }
                if (!same)
                {
                    included = true;
                }
            }
            else
            {
                // A different count always means a rebuild, including going from some measurements
                // to none.
                included = true;
            }

            if (included)
            {
                // The cache is refilled before pairing, so it records the caller's input, not the
                // paired result.
                SourceMeasurements.Clear();
                foreach (var m in measurements)
                {
                    SourceMeasurements.Add(m);
                }

                // Stored here so the next call can tell whether the setting changed.
                isGenerateVirtualBdr = OtdrPlugSettings.DisplayVirtualBDR;

                // Check whether the measurement is bidirectional or not
                OtdrBaseFileProcessing.SelectedMeasurements = MatchMeasurementsByDirection(measurements, showError);

                // Counts BDR-type entries in the paired result that were not in the input. These
                // are the ones the pairing step added.
                int virtualBdrCount = 0;
                foreach (var m in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (m.MeasurementType != "BDR")
                    {
                        continue;
                    }
                    if (!measurements.Contains(m))
                    {
                        virtualBdrCount++;
                    }
                }

                Dictionary<string, string> virtualBdrAdditional = new Dictionary<string, string>()
                {
                    { "OTDR Virtual Bidir count", virtualBdrCount.ToString() }
                };
                // Telemetry is sent only when at least one bidirectional entry was added. A count
                // of zero sends nothing.
                if (virtualBdrCount > 0)
                {
                    ServiceRepository.GetService<ITelemetryClient>().TrackEvent("OTDR Virtual Bidir", virtualBdrAdditional);
                }
            }
        }

        /// <summary>
        /// Matches the measurements by direction.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="toShowErrorMessage">if set to <c>true</c> [to show error message].</param>
        /// <returns></returns>
        private static List<IMeasurement> MatchMeasurementsByDirection(List<IMeasurement> measurements, bool toShowErrorMessage)
        {
            // Working copy. Paired measurements are removed from it and bidirectional ones
            // appended, so the caller's list is left as passed.
            var insertedMeasurements = new List<IMeasurement>(measurements);
            // Every measurement already used in a pair. Outer and inner candidates in this list
            // are skipped, and its entries are later removed from the result.
            var selectedMeasurements = new List<IMeasurement>();
            // Bidirectional measurements collected during pairing, either taken from a file or
            // newly created, and appended at the end.
            var bidirVirtualMeasurements = new List<IMeasurement>();
            // Becomes true once the user picks the OK-to-all button. It is passed back into each
            // dialog call so later failures show no dialog.
            var isOkToAllPressed = false;
            // True when more than two measurements are passed in. It is only handed to the dialog
            // helper.
            var hasVirtualBdr = measurements.Count > 2;
            // Outer loop picks a first candidate. Only OTDR measurements that are not yet paired
            // take part.
            for (var i = 0; i < insertedMeasurements.Count; i++)
            {
                var measurementAb = insertedMeasurements[i];
                var validCaseAB = true;
                if (!selectedMeasurements.Contains(measurementAb) && measurementAb is OtdrMeasurement)
                {
                    var isiOlmGeneratedAbFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurementAb.TestFile);
                    // Only directional measurements, or measurements from a bidirectional file,
                    // can start a pair.
                    if (measurementAb.Direction == MeasurementDirection.BA ||
                        measurementAb.Direction == MeasurementDirection.AB ||
                        measurementAb.TestFile.Direction == MeasurementDirection.Bidir)
                    {
                        // The wavelength is converted from metres to nanometres and rounded to 0.1
                        // nm. For example, 1.55034e-6 m becomes 1550.3, so two traces pair only if
                        // they agree to that precision.
                        var abFileWavelengthInNanoMeter =
                            Math.Round((measurementAb.MeasurementReaderObject as SinglePulseTrace).Wavelength * Math.Pow(10, 9), 1, MidpointRounding.AwayFromZero);
                        var abFileName = Path.GetFileName(measurementAb.TestFile.FileName);
                        // The file name and identifier are read up front only to fill in error
                        // messages.
                        var abMeasurementId = measurementAb.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
                        // The partner search starts after i, so each pair is tried once, with the
                        // earlier list element as measurementAb.
                        for (var j = i + 1; j < insertedMeasurements.Count; j++)
                        {
                            var measurementBa = insertedMeasurements[j];
                            if (!selectedMeasurements.Contains(measurementBa) && measurementBa is OtdrMeasurement)
                            {
                                // The second half requires one side to be AB and the other BA.
                                // That already satisfies the first half, so in practice the
                                // opposite-direction test decides.
                                if ((measurementBa.Direction == MeasurementDirection.BA ||
                                     measurementBa.Direction == MeasurementDirection.AB ||
                                     measurementBa.TestFile.Direction == MeasurementDirection.Bidir ||
                                     measurementAb.TestFile.Direction == MeasurementDirection.Bidir ||
                                     measurementAb.TestFile.FileName == measurementBa.TestFile.FileName) &&
                                    (measurementBa.Direction == MeasurementDirection.BA &&
                                     measurementAb.Direction == MeasurementDirection.AB ||
                                     measurementBa.Direction == MeasurementDirection.AB &&
                                     measurementAb.Direction == MeasurementDirection.BA))
                                {
                                    var baFileName = Path.GetFileName(measurementBa.TestFile.FileName);
                                    var baMeasurementId = measurementBa.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();

                                    // The pair must also be reported as matched against the match
                                    // window's list of matched measurements.
                                    if (
                                        MatchingUtility.GetMatchedStatus(measurementAb, measurementBa,
                                            ServiceRepository.MatchWindowServices.MatchedMeasurements))
                                    {
                                        // Both traces need analyse permission unless their file is
                                        // iOLM-generated. If either check fails, control drops to
                                        // the message block below.
                                        if ((((SinglePulseTrace)measurementAb.MeasurementReaderObject).Permissions & TracePermission.Analyse) ==
                                            TracePermission.Analyse
                                            || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(
                                                measurementAb.TestFile))
                                        {
                                            if ((((SinglePulseTrace)measurementBa.MeasurementReaderObject).Permissions & TracePermission.Analyse) ==
                                                TracePermission.Analyse
                                                || OtdrBaseFileProcessing.IsiOlmGeneratedSorFile
                                                    (measurementBa.TestFile))
                                            {
                                                var baFileWavelengthInNanoMeter =
                                                Math.Round(
                                                    (measurementBa.MeasurementReaderObject as SinglePulseTrace)
                                                        .Wavelength * Math.Pow(10, 9), 1,
                                                    MidpointRounding.AwayFromZero);
                                                // A wavelength mismatch moves on to the next partner
                                                // without changing validCaseAB, so no message is
                                                // shown.
                                                if (abFileWavelengthInNanoMeter != baFileWavelengthInNanoMeter) continue;
                                                // When both directions sit in the same non-JOB file,
                                                // the file's own bidirectional trace of their
                                                // wavelength is used instead of creating a virtual one.
                                                if (measurementBa.TestFile.FileName == measurementAb.TestFile.FileName
                                                    && measurementAb.TestFile.FileType != "JOB")
                                                {
                                                    // Searches the shared file for a bidirectional trace
                                                    // at the same 0.1 nm wavelength. Only the first one
                                                    // found is used.
                                                    foreach (var bdrMeas in measurementAb.TestFile.Measurements)
                                                    {
                                                        if (bdrMeas.MeasurementReaderObject is BidirectionalTrace bdrTrace
                                                            && Math.Round(bdrTrace.Wavelength * Math.Pow(10, 9), 1, MidpointRounding.AwayFromZero) == abFileWavelengthInNanoMeter)
                                                        {
                                                            // If that bidirectional trace is already selected in
                                                            // the measurement window, the two one-way traces are
                                                            // marked as paired and dropped from the result, and
                                                            // the trace itself is not added again.
                                                            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(bdrMeas))
                                                            {
                                                                selectedMeasurements.Add(measurementAb);
                                                                selectedMeasurements.Add(measurementBa);
                                                            }
                                                            // The search stops if the trace was selected or the
                                                            // virtual display is off. Only an unselected trace
                                                            // with DisplayVirtualBDR on is appended to the
                                                            // result along with the pairing.
                                                            if (!(ServiceRepository.MeasurementWindowServices
                                                                .SelectedMeasurements.Contains(bdrMeas) == false &&
                                                                OtdrPlugSettings.DisplayVirtualBDR))
                                                            {
                                                                break;
                                                            }
                                                            selectedMeasurements.Add(measurementAb);
                                                            selectedMeasurements.Add(measurementBa);
                                                            bidirVirtualMeasurements.Add(bdrMeas);
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With the virtual display off, traces from
                                                    // different files or a JOB file are never combined,
                                                    // and both stay in the list as single-direction
                                                    // traces.
                                                    if (OtdrPlugSettings.DisplayVirtualBDR)
                                                    {
                                                        // This break leaves the partner loop. A trace that
                                                        // comes from a bidirectional file gets no virtual
                                                        // partner at all.
                                                        if (measurementBa.TestFile.Direction == MeasurementDirection.Bidir ||
                                                            measurementAb.TestFile.Direction ==
                                                            MeasurementDirection.Bidir)
                                                        {
                                                            break;
                                                        }
                                                        bool isVirtualBdrGenerated;
                                                        string popuupMessage;
                                                        OtdrData otdrData;
                                                        // The creation service always receives the
                                                        // AB-direction measurement first and the BA one
                                                        // second.
                                                        if (measurementBa.Direction == MeasurementDirection.AB)
                                                        {
                                                            otdrData = BidirCreationService.
                                                                CreateBidirectionalObject(
                                                                measurementBa, measurementAb, out isVirtualBdrGenerated,
                                                                out popuupMessage);
                                                            if (otdrData != null)
                                                            {
                                                                selectedMeasurements.Add(measurementBa);
                                                                selectedMeasurements.Add(measurementAb);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            otdrData = BidirCreationService.
                                                                CreateBidirectionalObject(
                                                                measurementAb, measurementBa, out isVirtualBdrGenerated,
                                                                out popuupMessage);
                                                            if (otdrData != null)
                                                            {
                                                                selectedMeasurements.Add(measurementBa);
                                                                selectedMeasurements.Add(measurementAb);
                                                            }
                                                        }

                                                        // A new virtual file is built only when data came
                                                        // back with at least one bidirectional trace and the
                                                        // out flag is false. Any other result falls through
                                                        // to the error message, although non-null data has
                                                        // already marked the pair as used.
                                                        if (otdrData != null && otdrData.BidirectionalTraces != null &&
                                                            otdrData.BidirectionalTraces.Count > 0 && !isVirtualBdrGenerated)
                                                        {
                                                            // The forward source is the file of whichever
                                                            // measurement is AB, and the backward source is the
                                                            // file of the BA one. Both are stored on the virtual
                                                            // file.
                                                            var forwardFileName = measurementAb.Direction == MeasurementDirection.AB
                                                            ? measurementAb.TestFile.FileName
                                                            : measurementBa.TestFile.FileName;
                                                            var backwardFileName = measurementAb.Direction == MeasurementDirection.BA
                                                                ? measurementAb.TestFile.FileName
                                                                : measurementBa.TestFile.FileName;
                                                            // The name is derived from the forward file and the
                                                            // wavelength. It is checked against the virtual
                                                            // measurements already collected.
                                                            var fileName = BidirCreationService.GetFileName(forwardFileName, abFileWavelengthInNanoMeter, bidirVirtualMeasurements);
                                                            ITestFile bidirTestFile =
                                                                new OtdrFile(otdrData, MeasurementDirection.Bidir, fileName, true,
                                                                    FileFormat.Dorlerex, forwardFileName, backwardFileName);
                                                            // Only the bidirectional measurements of the new
                                                            // file are kept. Its single-direction entries are
                                                            // not added.
                                                            bidirVirtualMeasurements.AddRange(bidirTestFile.Measurements.Where(
                                                                measurement => measurement is BidirectionalMeasurement));
                                                            break;
                                                        }
                                                        // The message appears only while this first
                                                        // candidate has not already been marked invalid, and
                                                        // only when the caller asked for messages.
                                                        if (validCaseAB)
                                                        {
                                                            if (toShowErrorMessage)
                                                            {
                                                                isOkToAllPressed =
                                                                ShowVirtualBdrErrorMessage(
                                                                    string.Format(
                                                                        Ralsanex.FastReporter.Otdr.Properties.Resource.VirtualBdrError_Message,
                                                                        abFileName, abMeasurementId, baFileName, baMeasurementId, popuupMessage),
                                                                    isOkToAllPressed, hasVirtualBdr);
                                                            }
                                                        }

                                                        // After one creation attempt, whether it succeeded
                                                        // or failed, no further partners are tried for this
                                                        // first candidate.
                                                        break;
                                                    }
                                                }

                                                // Go to the next partner. Other paths reach this
                                                // point after a file-embedded trace was handled or
                                                // the virtual display was off.
                                                continue;
                                            }
                                        }

                                        // Reached when permissions block analysis. If virtual
                                        // display is on and the partner is not itself a BDR, the
                                        // user is told why, and the message depends on whether the
                                        // AB file is iOLM-generated.
                                        if (validCaseAB && OtdrPlugSettings.DisplayVirtualBDR && measurementBa.DisplayType != "BDR")
                                        {
                                            if (toShowErrorMessage)
                                            {
                                                string virtualBdrErrorMsg;
                                                if (isiOlmGeneratedAbFile)
                                                {
                                                    // AB File is OLM generated and measurement is not bidirectional
                                                    virtualBdrErrorMsg =
                                                        Ralsanex.FastReporter.Otdr.Properties.Resource
                                                            .VirtualBdrFileOriginiOLMErrorMessage;
                                                }
                                                else
                                                {
                                                    // AB File is not OLM generated and measurement is not bidirectional
                                                    virtualBdrErrorMsg =
                                                        Ralsanex.FastReporter.Otdr.Properties.Resource
                                                            .VirtualBdrFileOriginErrorMessage;
                                                }
                                                isOkToAllPressed = ShowVirtualBdrErrorMessage(
                                                        string.Format(
                                                        Ralsanex.FastReporter.Otdr.Properties.Resource.
                                                        VirtualBdrError_Message, abFileName, abMeasurementId,
                                                        baFileName, baMeasurementId, virtualBdrErrorMsg),
                                                        isOkToAllPressed, hasVirtualBdr);
                                            }
                                            // Marks this first candidate as invalid so that later
                                            // partners of the same trace raise no second message.
                                            validCaseAB = false;
                                        }
                                    }
                                    else if (validCaseAB && OtdrPlugSettings.DisplayVirtualBDR && measurementBa.DisplayType != "BDR")
                                    {
                                        // An unmatched opposite-direction partner marks the
                                        // candidate as invalid without any message, which silences
                                        // later messages for it.
                                        validCaseAB = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Removes every paired measurement from the working list. Measurements are identified
            // by file name plus measurement id rather than by reference.
            if (insertedMeasurements.Count > 0)
            {
                foreach (var bdrMeasurements in selectedMeasurements)
                {
                    foreach (var measurementToBeRemoved in insertedMeasurements)
                    {

                        // Each selected entry removes at most one element, which is the first with
                        // the same file and id. The break also ends the enumeration before the
                        // list change could be iterated over.
                        if (measurementToBeRemoved.TestFile.FileName == bdrMeasurements.TestFile.FileName &&
                            measurementToBeRemoved.MeasurementWindowInfo.MeasurementId.Value ==
                            bdrMeasurements.MeasurementWindowInfo.MeasurementId.Value)
                        {
                            insertedMeasurements.Remove(measurementToBeRemoved);
                            break;
                        }
                    }
                }
            }

            // The result holds the unpaired inputs in their original order, followed by the
            // bidirectional entries in the order they were found or created.
            insertedMeasurements.AddRange(bidirVirtualMeasurements);
            return insertedMeasurements;
        }

        /// <summary>
        /// Shows a failure dialog unless the setting disables it or OK-to-all was already chosen.
        /// The returned flag is meant to be fed back in as isOkToButtonPressed on the next call.
        /// The third parameter is not read, and both buttons are always offered.
        /// </summary>
        private static bool ShowVirtualBdrErrorMessage(string errorMessage, bool isOkToButtonPressed,
                                                       bool showOkToAllButton)
        {
            // When suppressed, the incoming flag is returned unchanged, so a true value stays true
            // for the whole pass.
            if (OtdrProperties.ShowVirtualBdrErrorMessage && !isOkToButtonPressed)
            {
                var dialog =
                    new MessageDialog(SystemIcons.Information,
                                      Ralsanex.FastReporter.Common.Properties.Resources.VirtualFileCreationError,
                                      errorMessage,
                                      Ralsanex.FastReporter.Common.Properties.Resources.Ok,
                                      new[]
                                          {
                                              Ralsanex.FastReporter.Common.Properties.Resources.Ok,
                                              Ralsanex.FastReporter.Common.Properties.Resources.OkToAll
                                          });
                dialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                // Any result other than the plain Ok text counts as OK-to-all. That suppresses
                // every later dialog in the same pairing pass.
                var isToOkClicked = dialog.SelectedButtonText != Ralsanex.FastReporter.Common.Properties.Resources.Ok;

                OtdrProperties.ShowVirtualBdrErrorMessage = true;
                isOkToButtonPressed = isToOkClicked;
            }

            return isOkToButtonPressed;
        }

        /// <summary>
        /// Matches the measurements by direction.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <returns></returns>
        internal static List<IMeasurement> MatchMeasurementsByDirection(List<IMeasurement> measurements)
        {
            // Overload that never shows dialogs. Pairing and virtual file creation still happen,
            // but failures are silent.
            return MatchMeasurementsByDirection(measurements, false);
        }

        /// <summary>
        /// Starts the analysis.
        /// </summary>
        /// <param name="matchFile">The match file.</param>
        /// <param name="failedPairs">The failed pairs.</param>
        /// <returns></returns>
        internal static List<ITestFile> StartBiDirectionalAnalysis(MatchedFilePair matchFile, Dictionary<string, String> failedPairs)
        {
            // One bidirectional test file per wavelength that builds successfully. The list is
            // empty if nothing builds.
            List<ITestFile> analysedBidirFiles = new List<ITestFile>();

            // Each AB-side measurement is paired with the first BA-side measurement that has the
            // same MeasurementWavelength.
            for (int i = 0, size = matchFile.OtdrDataAbFile.Count; i < size; i++)
            {
                OtdrData data = new OtdrData();
                BidirectionalTrace bidir = null;
                OtdrMeasurement measurementAb = matchFile.OtdrDataAbFile[i] as OtdrMeasurement;
                if (measurementAb != null)
                {
                    var abTrace = measurementAb.MeasurementReaderObject as SinglePulseTrace;
                    if (abTrace != null)
                    {
                        // The wavelength is rounded to whole nanometres and used as the
                        // failedPairs key. For example, 1.5503e-6 m gives "1550". A later failure
                        // with the same key replaces the earlier one.
                        var wavelength = Math.Round(abTrace.Wavelength * Math.Pow(10, 9), 0, MidpointRounding.AwayFromZero).ToString(CultureInfo.CurrentCulture);
                        // Find returns the first match only, so a second BA trace at the same
                        // wavelength is ignored.
                        OtdrMeasurement measurementBa = matchFile.OtdrDataBaFile.Find(m => ((OtdrMeasurement)m).MeasurementWavelength == measurementAb.MeasurementWavelength) as OtdrMeasurement;
                        if (measurementBa != null)
                        {
                            var baTrace = measurementBa.MeasurementReaderObject as SinglePulseTrace;
                            if (baTrace != null)
                            {
                                try
                                {
                                    // With ThrowOnBuildError set, an incompatible pulse, differing
                                    // IOR/helix/RBS values or a value out of tolerance surfaces as
                                    // an exception instead of a partial trace. The tolerance is
                                    // derived from the two traces.
                                    var bdr = new BidirectionalAnalysis()
                                    {
                                        CheckCompatiblePulse = true,
                                        CheckDifferentIorHelixRbs = true,
                                        ThrowOnBuildError = true,
                                        Tolerance = BidirCreationService.GetBdrTolerance(abTrace, baTrace)
                                    };
                                    // The AB trace is passed first and the BA trace second.
                                    bidir = bdr.BuildBidirectionalTrace(abTrace, baTrace);

                                    // Thresholds from both single-direction traces are carried
                                    // over onto the new trace, and the date is set to the current
                                    // UTC time.
                                    OtdrThresholdOperations.CopyThresholds(baTrace, abTrace, bidir);
                                    bidir.Date = DateTime.UtcNow;
                                }
                                catch (Exception ex)
                                {
                                    // The pair is skipped because bidir stays null, and only the
                                    // exception message is kept.
                                    failedPairs[wavelength] = ex.Message;
                                }
                            }
                        }
                    }
                }

                // Traces that fail or lack a BA partner produce no file. Those that fail are
                // reported only through failedPairs.
                if (bidir != null)
                {
                    data.BidirectionalTraces.Add(bidir);
                    // Every resulting file takes the name of the first AB measurement's file and
                    // has empty forward and backward source names, so files for different
                    // wavelengths share one name.
                    ITestFile bidirTestFile =
                                    new OtdrFile(data, MeasurementDirection.Bidir, matchFile.OtdrDataAbFile[0].TestFile.FileName, true, FileFormat.Dorlerex, "", "");
                    analysedBidirFiles.Add(bidirTestFile);
                }


            }

            return analysedBidirFiles;
        }
    }
}
