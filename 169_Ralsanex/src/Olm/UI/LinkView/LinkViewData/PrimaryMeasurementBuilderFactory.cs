/*
 * Picks the primary-measurement builder that matches the runtime type of a pair's primary
 * measurement, stores it on the pair and also returns it.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    class PrimaryMeasurementBuilderFactory
    {
        internal static IPrimaryMeasurementBuilder CreatePrimaryMeasurementBuilder(FastReporter.LinkViewData.LinearViewData.MeasurementPair measurementPair)
        {
            IPrimaryMeasurementBuilder builder=null;
            // The type tests run in order, so the first match wins; a measurement of neither type
            // leaves the pair's builder untouched and returns null.
            if (measurementPair.PrimaryMeasurement is OlmMeasurement)
            {
                builder = new OlmPrimaryMeasurent();
                measurementPair.PrimaryMeasurementBuilder = builder;
            }
            else if (measurementPair.PrimaryMeasurement is OlmBidirectionalMeasurement)
            {
                builder = new OlmBidirectionalPrimaryMeasurement();
                measurementPair.PrimaryMeasurementBuilder = builder;

            }
            return builder;
        }
    }
}
