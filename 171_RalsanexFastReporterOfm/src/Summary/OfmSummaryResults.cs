/*
 * Builds the read-only "Results" group of an OFM summary from a measurement's completion status.
 * BuildResultInfo wraps the one field made by BuildAcquisitionStatus, which turns the
 * CompletionStatus enum into localized display text through GetAcquisitionStatus.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Ofm.Properties;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal class OfmSummaryResults
    {
        /// <summary>
        /// Returns a group keyed "Results" with exactly one field, so readers of the summary find
        /// the acquisition status under Results, field "Acquisition status".
        /// </summary>
        internal static Group BuildResultInfo(OlmMeasurement ofmMeasurement)
        {
            FieldCollection fields = new FieldCollection();

            Field acquisitionStatus = BuildAcquisitionStatus(ofmMeasurement);

            fields.Add(acquisitionStatus);

            return new Group("Results", fields);
        }

        private static Field BuildAcquisitionStatus(OlmMeasurement ofmMeasurement)
        {
            string acquisitionStatus = GetAcquisitionStatus(ofmMeasurement.CompletionStatus);

            return new Field("Acquisition status", Common.Properties.Resources.CompletionStatus, acquisitionStatus) { IsReadOnly = true };
        }

        /// <summary>
        /// Maps each handled status to its resource text. A value outside the five listed cases
        /// falls through the switch and yields an empty string. Aborted is shown as stopped by the
        /// user.
        /// </summary>
        private static string GetAcquisitionStatus(CompletionStatus completionStatus)
        {
            string acquisitionStatus = string.Empty;
            switch (completionStatus)
            {
                case CompletionStatus.Aborted:
                    acquisitionStatus = Common.Properties.Resources.StoppedByUser;
                    break;
                case CompletionStatus.Completed:
                    acquisitionStatus = Common.Properties.Resources.Completed;
                    break;
                case CompletionStatus.HardwareError:
                    acquisitionStatus = Common.Properties.Resources.HardwareError;
                    break;
                case CompletionStatus.LiveFiber:
                    acquisitionStatus = Common.Properties.Resources.LiveFiberNotDetected;
                    break;
                case CompletionStatus.NotDone:
                    acquisitionStatus = Common.Properties.Resources.NotCompleted;
                    break;
            }

            return acquisitionStatus;
        }
    }
}
