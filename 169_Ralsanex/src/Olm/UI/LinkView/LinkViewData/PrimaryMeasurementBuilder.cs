/*
 * Abstract base for turning one primary measure into link-view data: it declares, per IMeasure,
 * the link elements, thresholds and their validator, link length and its status, measurement
 * status and direction, wavelengths used and a loopback flag, plus refresh steps that write loss,
 * global, element and diagnostic status into a LinkViewDataModel or element. The only shared code
 * is the status mapping, which concrete builders can use when filling those statuses.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;
using Ralsanex.Olm.UI.LinkView;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    abstract class PrimaryMeasurementBuilder :IPrimaryMeasurementBuilder
    {
        /// <summary>
        /// Maps a measure state onto the three link-view statuses: Passed gives Pass, Failed gives
        /// Fail, and every other state falls to Unknown.
        /// </summary>
        protected Status GetLinkViewStatus(MeasureState measureState)
        {
            switch (measureState)
            {
                case MeasureState.Passed:
                   return Status.Pass;
                case MeasureState.Failed:
                    return Status.Fail;
                default:
                    return Status.Unknown;
            }
        }

        #region IPrimaryMeasurementBuilder Members


        /// <summary>
        /// Each member takes the IMeasure it works on as an argument; this class itself keeps no
        /// fields or state between calls.
        /// </summary>
        public abstract List<LinkElement> LinkELements(IMeasure measure);

        public abstract ThresholdsValidator GetThresholdsValidator(IMeasure measure);

        public abstract FastReporter.LinkViewData.LinkViewData.DataEntity BuildLinkLength(IMeasure measure);

        public abstract FastReporter.LinkViewData.LinkViewData.Status GetLinkLengthStatus(IMeasure measure);

        public abstract void RefreshLinkLossStatus(FastReporter.LinkViewData.LinkViewData.LinkViewDataModel linkViewSpecificAdaptee, IMeasure bdrMeasure);

        public abstract void UpdateGlobalStatus(FastReporter.LinkViewData.LinkViewData.LinkViewDataModel linkViewSpecificAdoptee, IMeasure bdrMeasure);

        public abstract FastReporter.LinkViewData.LinkViewData.Status UpdateMeasurementStatus(IMeasure measure);

        public abstract void UpdateLinkELementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, IMeasure bdrMeasure);

        public abstract void UpdateDiagnostics(FastReporter.LinkViewData.Interfaces.IElement element, IMeasure bdrMeasure);

        public abstract MeasureDirection UpdateMeasurementDirection(IMeasure measure);

        public abstract Thresholds Thresholds(IMeasure measure);

        public abstract double[] WavelengthsUsed(IMeasure measure);

        public abstract bool LoopbackExtract(IMeasure measure);

        #endregion
    }
}
