/*
 * Supplies fixed flags saying whether each link, element and section threshold applies its default
 * value, plus a small min/max range value type. Every flag in OtdrOlmValueRange is a compile-time
 * true constant, and each public property just returns its matching constant, so all of them read
 * true. OtdrOlmRange pairs a lower and an upper bound and cannot be changed once built.
 */
using Ralsanex.FastReporter.OTDRPlug;

namespace Ralsanex.FastReporter.OLMPlug
{
    public static class OtdrOlmValueRange
    {
        /// <summary>
        /// These constants are private, so outside code reads them only through the properties
        /// below.
        /// </summary>
        private const bool MINIMUM_LINK_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_LINK_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool LINK_ORL_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_SPLICE_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_CONNECTOR_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_COUPLER_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_CONNECTOR_REFLECTANCE_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_COUPLER_REFLECTANCE_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_SPLITTER_LOSS_APPLY_DEFAULT_VALUE = true;
        private const bool MINIMUM_LINK_LENGTH_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_LINK_LENGTH_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_SECTION_ATTENUATION_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_SPLITTER_REFLECTANCE_APPLY_DEFAULT_VALUE = true;
        private const bool MAXIMUM_ATTENUATION_APPLY_DEFAULT_VALUE = true; 

        /// <summary>
        /// Every property has only a getter, so no default can be switched at run time.
        /// </summary>
        public static bool MaximumAttenuationApplyDefaultValue
        {
            get { return MAXIMUM_ATTENUATION_APPLY_DEFAULT_VALUE; }
        }

        public static bool MinimumLinkLossApplyDefaultValue
        {
            get { return MINIMUM_LINK_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool LinkOrlApplyDefaultValue
        {
            get { return LINK_ORL_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumLinkLossApplyDefaultValue
        {
            get { return MAXIMUM_LINK_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumSpliceLossApplyDefaultValue
        {
            get { return MAXIMUM_SPLICE_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumConnectorLossApplyDefaultValue
        {
            get { return MAXIMUM_CONNECTOR_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumCouplerLossApplyDefaultValue
        {
            get { return MAXIMUM_COUPLER_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumConnectorReflectanceApplyDefaultValue
        {
            get { return MAXIMUM_CONNECTOR_REFLECTANCE_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumCouplerReflectanceApplyDefaultValue
        {
            get { return MAXIMUM_COUPLER_REFLECTANCE_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumSplitterLossApplyDefaultValue
        {
            get { return MAXIMUM_SPLITTER_LOSS_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumLinkLengthApplyDefaultValue
        {
            get { return MAXIMUM_LINK_LENGTH_APPLY_DEFAULT_VALUE; }
        }

        public static bool MinimumLinkLengthApplyDefaultValue
        {
            get { return MINIMUM_LINK_LENGTH_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumSectionAttenuationApplyDefaultValue
        {
            get { return MAXIMUM_SECTION_ATTENUATION_APPLY_DEFAULT_VALUE; }
        }

        public static bool MaximumSplitterReflectanceApplyDefaultValue
        {
            get { return MAXIMUM_SPLITTER_REFLECTANCE_APPLY_DEFAULT_VALUE; }
        }
    }

    /// <summary>
    /// A default-constructed OtdrOlmRange has both bounds at 0. The constructor stores its
    /// arguments as given, so keeping minValue at or below maxValue is up to the caller.
    /// </summary>
    public struct OtdrOlmRange
    {
        /// <summary>
        /// The this() call zero-initializes the whole struct before the two getter-only properties
        /// are assigned.
        /// </summary>
        public OtdrOlmRange(double minValue, double maxValue) : this()
        {
            MinAllowedValue = minValue;
            MaxAllowedValue = maxValue;
        }

        /// <summary>
        /// Getter-only, so changing a bound means creating a new instance.
        /// </summary>
        public double MaxAllowedValue { get; }

        public double MinAllowedValue { get; }
    }
}
