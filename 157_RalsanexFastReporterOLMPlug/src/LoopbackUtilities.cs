/*
 * Helpers for loop-back OLM measurements and for enabling the create-bidirectional and
 * create-unidirectional actions. Every check reads the current selection from the shared
 * measurement and file window services. A loop-back result is undone by un-splitting the
 * measurement and clearing its loop. A measurement can be cloned into a fresh one-measure file,
 * and the plug's loop-back working collections can be emptied before a new run.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.Loopback;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OLMPlug {
    internal class LoopbackUtilities {
        /// <summary>
        /// Acts only on a measurement marked as a loop-back extract. Any exception from
        /// un-splitting or clearing is swallowed, so the caller gets no sign of failure.
        /// </summary>
        internal static void UndoLoopback(OlmMeasurement olmMeasurement) {
            try {
                if (olmMeasurement.LoopbackExtract) {
                    LoopbackLinkAnalysis loopbackAnalysis = new LoopbackLinkAnalysis {
                        OlmMeasurement = olmMeasurement
                    };
                    // Un-splitting runs before the loop is cleared from the link elements.
                    loopbackAnalysis.UnsplitLoopbackMeasurement();
                    LoopbackLinkAnalysis.ClearLoop(olmMeasurement.LinkElements);
                }
            } catch {
                /* In the failed case, do nothing */
            }
        }


        /// <summary>
        /// Enabled only when more than one measurement is selected, the selection is OLM only, and
        /// at least two selected measurements are single-mode and not loop-back extracts. With
        /// three selected, one multimode and two single-mode non-loop-back ones, the counter
        /// reaches 2 and the loop breaks with true.
        /// </summary>
        internal static bool IsCreateBidirectionalAllowed() {

            // Any unbalanced splitter measurement in the selection disables this action, and the
            // unidirectional one below uses the same check.
            if (OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected()) {
                return false;
            }

            bool isEnabled = false;
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1 &&
                OlmFileProcessing.IsOnlyOlmType(ServiceRepository.MeasurementWindowServices.SelectedType)) {
                int unidirectionalMeasurementCount = 0;
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements) {
                    if (measurement is OlmMeasurment) {
                        OlmMeasurement olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
                        if (!OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeasurement) && !olmMeasurement.LoopbackExtract) {
                            unidirectionalMeasurementCount++;
                            if (unidirectionalMeasurementCount > 1) {
                                isEnabled = true;
                                break;
                            }
                        }
                    }
                }
            }

            return isEnabled;
        }

        /// <summary>
        /// Needs at least one selected file, an OLM-only selection type and at least one selected
        /// measurement of the OlmMeasurment type; the first such measurement ends the search.
        /// </summary>
        internal static bool IsCreateUnidirectionalAllowed() {

            if (OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected()) {
                return false;
            }

            bool isEnabled = false;
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Count > 0 &&
                OlmFileProcessing.IsOnlyOlmType(ServiceRepository.MeasurementWindowServices.SelectedType)) {
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements) {
                    if (measurement is OlmMeasurment) {
                        isEnabled = true;
                        break;
                    }
                }
            }

            return isEnabled;
        }

        /// <summary>
        /// Maps AB and BA to arrow text and Bidir to its enum name; any other value gives an empty
        /// string.
        /// </summary>
        internal static string DisplayDirectionFromEnum(MeasurementDirection dir) {

            string displayDirection = string.Empty;

            if (dir == MeasurementDirection.AB) {
                displayDirection = "A->B";
            } else if (dir == MeasurementDirection.BA) {
                displayDirection = "B->A";
            } else if (dir == MeasurementDirection.Bidir) {
                displayDirection = MeasurementDirection.Bidir.ToString();
            }

            return displayDirection;
        }

        internal static bool IsLoopBackGeneratedMeasurement(IMeasurement measurement) {

            bool isLoopbackGenerated = false;
            // The && short-circuits, so the reader object is cast to OlmMeasurement only for
            // measurements already known to be OlmMeasurment.
            if (measurement is OlmMeasurment && ((OlmMeasurement)measurement.MeasurementReaderObject).LoopbackExtract) {
                isLoopbackGenerated = true;
            }
            return isLoopbackGenerated;
        }

        /// <summary>
        /// Builds a detached copy. The reader object is cloned, placed alone in a new OlmData, and
        /// wrapped in a new OlmFile under the source file name with direction AB. Since the data
        /// holds just the clone, Measurements[0] is taken as its wrapper.
        /// </summary>
        internal static IMeasurement CreateClone(IMeasurement measurement) {
            OlmMeasurement newMeasure = ((OlmMeasurement)measurement.MeasurementReaderObject).Clone() as OlmMeasurement;
            OlmData newData = new OlmData();
            newData.OlmMeasures.Add(newMeasure);

            return ((ITestFile)new OlmFile(newData, measurement.TestFile.FileName, MeasurementDirection.AB, false)).Measurements[0];
        }

        /// <summary>
        /// Empties the plug's loop-back collections in place. MeasurementCollection is cleared
        /// without a check; the others are cleared only when they exist.
        /// </summary>
        internal static void ClearLoopbackData(PlugData plugSpecificData) {

            if (plugSpecificData.FilesToProcessForLoopback != null) { plugSpecificData.FilesToProcessForLoopback.Clear(); }
            if (plugSpecificData.SummaryFiles != null) { plugSpecificData.SummaryFiles.Clear(); }
            plugSpecificData.CommonData.MeasurementCollection.Clear();
            if (plugSpecificData.CommonData.MeasurementPairCollection != null) { plugSpecificData.CommonData.MeasurementPairCollection.Clear(); }
            if (plugSpecificData.CommonData.UnMatchedPairs != null) { plugSpecificData.CommonData.UnMatchedPairs.Clear(); }
        }


    }
}
