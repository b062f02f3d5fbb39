/*
 * Re-runs analysis of a stored PonXplorer measurement. It empties the measurement's link results,
 * link elements and single-pulse traces, keeping a cloned copy of the traces to work from. It then
 * picks a node-analysis routine from the optimode "OperationType" parameter and the Tier1Test
 * flag. The first wavelengths of the local reference and the RL nulling are checked against the
 * measurement to decide whether those references are passed on, dropped or cause the reanalysis to
 * be refused.
 */
using System;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Signal;
using Ralsanex.Kernos.Signal.PreProcessing;
using Ralsanex.Kernos.Signal.PostProcessing;
using Ralsanex.Otdr.Analysis;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.RawCurveProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public partial class OlmNodeAnalysis
    {
        internal const double dilatationCoeff = 0.00001;

        // Esure that an SNR of at least 2.38 is present in the results of an HRD analaysis, 
        //		to ensure that an SM link with a propper MUX clip will not have insane splice loss estimation in the second half of the fiber
        //		(especially when communicating)
        private const double SNR_HrdNoiseFloor = 2.38;
        // Underestimated res/rd loss clipped on the instrument if the HRD SNR is higher than the following SNR
        private const double SNR_HrdUnderestimatedLossThreshold = 4.0;
        

        /// <summary>
        /// editedBaseline is used only by the EditBaseline branch. When skipSinglePulseReanalyse is
        /// true, the cloned traces keep their raw samples and event tables.
        /// </summary>
        public static void NodeReAnalysis(OlmMeasurement measure, OlmMeasurement localReference, OlmMeasurement rlNulling, OlmMeasurement editedBaseline, bool skipSinglePulseReanalyse)
        {
            // Other measurement types return at once, leaving results, elements and traces
            // untouched.
            if (!measure.IsMeasurementType("PonXplorer"))
                return;

            // A missing parameter yields an empty string, which matches none of the named
            // operations and so falls through to the Tier1 or Monitor branch.
            string operationType = OlmMeasurement.GetOptimodeParameter(measure.MeasurementType, "OperationType", "");
            measure.LinkResults.Clear();
            measure.LinkElements.Clear();

            // The clone is taken before Clear so the traces survive; the analysis routines receive
            // the copy while measure.SinglePulseTraces starts empty.
            SinglePulseTraceCollection sptraces = (SinglePulseTraceCollection)measure.SinglePulseTraces.Clone();
            measure.SinglePulseTraces.Clear();

            FullAnalysisType analysisType;

            if (!skipSinglePulseReanalyse)
            {
                foreach (SinglePulseTrace spt in sptraces)
                {
                    spt.RawSamples = null;      // Absolutely Required!!! If not, foresees 2 lethal flaws... Much memory usage and potential rawcurve reusage conflicts...
                    spt.EventTable.Clear();
                }
            }

            bool isCompatibleNlLocRef = true;
            // Only the first wavelength is compared, with a 1e-9 tolerance. A null reference
            // counts as compatible. For example, 1650 against 1625 differs by 25 and marks the
            // reference incompatible.
            if (localReference != null && Math.Abs(localReference.WavelengthsUsed[0] - measure.WavelengthsUsed[0]) > 0.000000001)
                isCompatibleNlLocRef = false;

            bool isCompatibleNlRlNl = true;
            if (rlNulling != null && Math.Abs(rlNulling.WavelengthsUsed[0] - measure.WavelengthsUsed[0]) > 0.000000001)
                isCompatibleNlRlNl = false;

            // Baseline tolerates an incompatible local reference by dropping both it and the RL
            // nulling. RL nulling compatibility is not checked in this branch.
            if (string.Equals(operationType, "Baseline", StringComparison.OrdinalIgnoreCase))
            {
                if (isCompatibleNlLocRef)
                {
                    analysisType = FullAnalysisType.Baseline;
                    NodeAnalyseInitLink(measure, sptraces, localReference, rlNulling, analysisType);
                }
                else
                {
                    analysisType = FullAnalysisType.Baseline;
                    NodeAnalyseInitLink(measure, sptraces, null, null, analysisType);
                }
            }
            else if (!isCompatibleNlLocRef || !isCompatibleNlRlNl)
            {
                throw new Exception("Invalid nulling or baseline... Reanalysis impossible");
            }
            else if (string.Equals(operationType, "RLNulling", StringComparison.OrdinalIgnoreCase))
            {
                bool isFinalBaseline = false;
                // The local reference counts as a final baseline if any one of its traces passes
                // IsTraceFinalAnalysis.
                if (localReference != null && localReference.SinglePulseTraces != null)
                {
                    foreach (SinglePulseTrace sp1 in localReference.SinglePulseTraces)
                    {
                        if(OlmMeasurement.IsTraceFinalAnalysis(sp1))
                        {
                            isFinalBaseline = true;
                            break;
                        }
                    }
                }

                // Without a final baseline, the nulling measurement is analysed as a baseline
                // instead.
                if (isCompatibleNlLocRef && isFinalBaseline)        // The Nulling is defined on the local reference, and the baseline is present and valid
                    NodeAnalyseNullingRd(measure, sptraces, localReference, rlNulling);
                else
                {
                    analysisType = FullAnalysisType.Baseline;
                    NodeAnalyseInitLink(measure, sptraces, localReference, rlNulling, analysisType);
                }
            }
            else if (string.Equals(operationType, "AdHocRD", StringComparison.OrdinalIgnoreCase) || string.Equals(operationType, "InstallRD", StringComparison.OrdinalIgnoreCase))
            {
                NodeAnalyseInstallRd(measure, sptraces, localReference, rlNulling);
            }
            else if (string.Equals(operationType, "AnchorRD", StringComparison.OrdinalIgnoreCase))
            {
                // AnchorRD always throws; the measurement has already been cleared by then.
                throw new InvalidOperationException("Cannot debug AnchorRD analysis... No analysis is performed");
            }
            else if (string.Equals(operationType, "EditBaseline", StringComparison.OrdinalIgnoreCase))
            {
                // EditBaseline works on editedBaseline and localReference only, so measure and the
                // cloned traces are not used and measure keeps its cleared results.
                NodeAnalyseEditLink(editedBaseline, localReference);
            }
            else if (string.Equals(operationType, "RecoverBaseline", StringComparison.OrdinalIgnoreCase))
            {
                analysisType = FullAnalysisType.Recover;
                NodeAnalyseInitLink(measure, sptraces, localReference, rlNulling, analysisType);
            }
            else if (measure.Tier1Test)
            {
                // First detect special cases ... HRD broken fibers
                bool isHrdFiber = false;
                // The loop does not stop at the first match; any EndOfFiber expected element
                // selects HRD surveillance.
                foreach (LinkElement le in measure.ExpectedLinkElements)
                {
                    if (le.Type == LinkElementType.EndOfFiber)
                        isHrdFiber = true;
                }

                if (isHrdFiber)
                {
                    NodeAnalyseHrdSurveillance(measure, sptraces, localReference, rlNulling);
                }
                else
                {
                    // Link loss monitoring receives no RL nulling.
                    NodeAnalyseLinkLossMonitoring(measure, sptraces, localReference);
                }
            }
            else        // now assuming the measurement is a Monitor measurement
            {
                // Any operation type not matched above is analysed as a Monitor measurement.
                analysisType = FullAnalysisType.Monitor;
                NodeAnalyseInitLink(measure, sptraces, localReference, rlNulling, analysisType);
            }
        }
    }
}
