/*
 * Defines the per-measurement operations the link view needs: its physical elements and
 * thresholds, link length and statuses, element status and diagnostics updates, direction,
 * thresholds, wavelengths and loopback extraction. Every operation takes the measurement to work
 * on as an argument, and all of them are abstract, so each concrete builder supplies its own. The
 * only shared code is the mapping from a measurement state to a link view status, which subclasses
 * can call from their status methods.
 */
#region Using Directives

using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

#endregion

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

    /// <summary>
    /// Implements two builder interfaces, so one instance can be handed to code that expects either
    /// contract.
    /// </summary>
    public abstract class PrimaryMeasurementBuilder : IPrimaryMeasurementBuilder,
        Ralsanex.Olm.UI.LinkView.LinkViewData.IBasePrimaryMeasurementBuilder
    {
        #region Memebers

        /// <summary>
        /// Returns the measurement's physical events, which serve as the link elements shown in the
        /// view.
        /// </summary>
        public abstract Ralsanex.Otdr.PhysicalEventCollection LinkELements(IMeasure measure);

        public abstract ThresholdsValidator GetThresholdsValidator(IMeasure measure);

        #endregion

        #region IPrimaryMeasurementBuilder Members

        public abstract LinkViewData.DataEntity BuildLinkLength(IMeasure measure);

        public abstract LinkViewData.Status GetLinkLengthStatus(IMeasure measure);

        /// <summary>
        /// Takes the link view model and a measurement, and updates the model's link loss status
        /// from that measurement.
        /// </summary>
        public abstract void RefreshLinkLossStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdaptee,
            IMeasure bdrMeasure);

        public abstract void UpdateGlobalStatus(LinkViewData.LinkViewDataModel linkViewSpecificAdoptee, IMeasure bdrMeasure);
        public abstract LinkViewData.Status UpdateMeasurementStatus(IMeasure measure);

        public abstract void UpdateLinkElementStatus(PhysicalEvent linkevent, OtdrLinkEvent olmLinkevent,
            IMeasure bdrMeasure);

        public abstract void UpdateDiagnostics(IEvent otdrEvent, IMeasure bdrMeasure);
        public abstract LinkViewData.MeasureDirection UpdateMeasurementDirection(IMeasure measure);
        public abstract BasicThreshold Thresholds(IMeasure measure);
        public abstract double[] WavelengthsUsed(IMeasure measure);
        public abstract bool LoopbackExtract(IMeasure measure);

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps a measurement state to a link view status. Only Fail and Pass are mapped;
        /// every other state stays Unknown.
        /// </summary>
        protected LinkViewData.Status GetLinkViewStatus(MeasureState measureState)
        {
            // Starting at Unknown means any state other than Fail or Pass falls through unchanged.
            var status = LinkViewData.Status.Unknown;
            if (measureState == MeasureState.Fail)
            {
                status = LinkViewData.Status.Fail;
            }
            else if (measureState == MeasureState.Pass)
            {
                status = LinkViewData.Status.Pass;
            }

            return status;
        }

        #endregion
    }
}
