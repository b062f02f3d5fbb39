/*
 * Holds the exception message texts for link view data as string constants; the class has no logic
 * of its own.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    internal class Constant
    {
        public const string PRIMARY_MEASURE_EXCP_MSG = "Primary measurement should be of type OLM";
        public const string MEASUREPAIR_EXCP_MSG = "MeasurePair shouldn't be null";
        public const string TARGET_MEASUREMENT_EXCP_MSG ="TargetMeasurements shouldn't be null";
    }
}
