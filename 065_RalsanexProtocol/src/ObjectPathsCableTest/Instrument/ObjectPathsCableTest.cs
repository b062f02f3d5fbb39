using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.ObjectPathsCableTest.Instrument
{
    /// <summary>
    /// Provides the XML path information for this namespace only.
    /// </summary>
    public class ObjectPathsCableTest
    {
        /// <summary>
        /// Path from root to "CableTest" element.
        /// </summary>
        public readonly static string CableTestWithSlash = ObjectPaths.Instrument + @"CableTest[@id='{5}']/";
        /// <summary>
        /// Name of the "CableTest" element.
        /// </summary>
        public const string CableTest = "CableTest";
        /// <summary>
        /// Path from "CableTest" element to "CableTestConfiguration".
        /// </summary>
        public const string CableTestConfiguration = "CableTestConfiguration";
        /// <summary>
        /// Path from "CableTest" element to "CableTestStatistic" element.
        /// </summary>
        public const string CableTestStatistic = "CableTestStatistic";
        /// <summary>
        /// Path from "CableTest" element to "CableTestPairStatistic".
        /// </summary>
        public const string CableTestPairStatistic = "CableTestPairStatistic";
        /// <summary>
        /// Path from "CableTest" element to "CableTestThresholdInjection".
        /// </summary>
        public const string CableTestThresholdInjection = "CableTestThresholdInjection";
        /// <summary>
        /// Path from "CableTest" element to "CableTestPairThresholdStatistic".
        /// </summary>
        public const string CableTestPairThresholdStatistic = "CableTestPairThresholdStatistic";
    }
}
