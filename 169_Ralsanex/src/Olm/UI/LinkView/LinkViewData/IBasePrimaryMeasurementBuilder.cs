/*
 * Per-measure builder contract for link view data. It derives the link length and its status, the
 * measurement's status and direction, the wavelengths used and a loopback flag. It also refreshes
 * the loss and global statuses of a LinkViewDataModel.
 */
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Umm;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public interface IBasePrimaryMeasurementBuilder
    {
        DataEntity BuildLinkLength(IMeasure measure);

        Status GetLinkLengthStatus(IMeasure measure);

        void RefreshLinkLossStatus(LinkViewDataModel linkViewSpecificAdaptee, IMeasure bdrMeasure);

        void UpdateGlobalStatus(LinkViewDataModel linkViewSpecificAdoptee, IMeasure bdrMeasure);

        Status UpdateMeasurementStatus(IMeasure measure);
        
        /// <summary>
        /// Returns the FastReporter MeasureDirection, the type the alias above names.
        /// </summary>
        MeasureDirection UpdateMeasurementDirection(IMeasure measure);

        double[] WavelengthsUsed(IMeasure measure);

        bool LoopbackExtract(IMeasure measure);
    }
}
