/*
 * Picks a primary measurement builder from the runtime type of a pair's primary measurement. A
 * SinglePulseTrace gets an OtdrPrimaryMeasurent, and a BidirectionalTrace gets an
 * OtdrBidirectionalPrimaryMeasurement. The chosen builder is stored on the pair and also returned.
 */
#region Using Directives

using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

#endregion

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    public class PrimaryMeasurementBuilderFactory
    {
        public static IPrimaryMeasurementBuilder CreatePrimaryMeasurementBuilder(MeasurementPair measurementPair)
        {
            IPrimaryMeasurementBuilder primaryMeasurementBuilder = null;
            IMeasure measure = measurementPair.PrimaryMeasurement;
            var trace = measure as SinglePulseTrace;
            // The single-pulse check runs first, so a measurement that is both kinds gets the
            // single-pulse builder.
            if (trace != null)
            {
                primaryMeasurementBuilder = new OtdrPrimaryMeasurent();
                measurementPair.PrimaryMeasurementBuilder = primaryMeasurementBuilder;
            }
            else
            {
                var bdrTrace = measure as BidirectionalTrace;
                if (bdrTrace != null)
                {
                    primaryMeasurementBuilder = new OtdrBidirectionalPrimaryMeasurement();
                    measurementPair.PrimaryMeasurementBuilder = primaryMeasurementBuilder;
                }
            }

            // Any other measurement type returns null, and the pair's existing builder is not
            // changed.
            return primaryMeasurementBuilder;
        }
    }
}
