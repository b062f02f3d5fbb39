using System.Collections.Generic;
using Ralsanex.Olm.Settings;
using FastReporterResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug;

namespace Ralsanex.FastReporter.OtdrOlm
{
    /// <summary>
    /// Provides threshold related helper information and methods for OLM specific datas.
    /// </summary>
    public static class OtdrOlmThresholdHelper
    {
        /// <summary>
        /// The defaults are captured once, when the type is first used. Later changes to
        /// DefaultValues are not reflected in SplitterLossDefaultValue.
        /// </summary>
        static OtdrOlmThresholdHelper()
        {
            SetSplitterDefaultValue(new DefaultValues());
        }

        /// <summary>
        /// To set splitter loss default values
        /// </summary>
        /// <param name="defaultValues">The default values</param>
        private static void SetSplitterDefaultValue(DefaultValues defaultValues)
        {
            // Keys are the split ratio N of a 1:N splitter, from 2 to 128 in powers of two.
            // Looking up any other ratio throws KeyNotFoundException.
            SplitterLossDefaultValue = new Dictionary<int, double>
                                           {
                                               {2, defaultValues.DefaultSplitterLoss1By2},
                                               {4, defaultValues.DefaultSplitterLoss1By4},
                                               {8, defaultValues.DefaultSplitterLoss1By8},
                                               {16, defaultValues.DefaultSplitterLoss1By16},
                                               {32, defaultValues.DefaultSplitterLoss1By32},
                                               {64, defaultValues.DefaultSplitterLoss1By64},
                                               {128, defaultValues.DefaultSplitterLoss1By128}
                                           };
        }

        /// <summary>
        /// Gets the Splitter Loss default value
        /// </summary>
        public static Dictionary<int, double> SplitterLossDefaultValue { get; private set; }

        /// <summary>
        /// To Get the minimum and maximum range defined for Splitter loss 
        /// </summary>
        /// <param name="ratio">Splitter ratio</param>
        /// <returns> OtdrOlmRange value</returns>
        public static OtdrOlmRange GetMaxMinRange(int ratio)
        {
            // A fresh DefaultValues is created on every call, unlike the cached loss defaults.
            var defaultValue = new DefaultValues();
            switch (ratio)
            {
                case 2:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By2, defaultValue.MaximumSplitterLoss1By2);
                case 4:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By4, defaultValue.MaximumSplitterLoss1By4);
                case 8:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By8, defaultValue.MaximumSplitterLoss1By8);
                case 16:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By16, defaultValue.MaximumSplitterLoss1By16);
                case 32:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By32, defaultValue.MaximumSplitterLoss1By32);
                case 64:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By64, defaultValue.MaximumSplitterLoss1By64);
                case 128:
                    return new OtdrOlmRange(defaultValue.MinimumSplitterLoss1By128,
                                            defaultValue.MaximumSplitterLoss1By128);
                default:
                    // Unsupported ratios get a default-constructed range rather than an exception.
                    return new OtdrOlmRange();
            }
        }

        /// <summary>
        /// Check if this threshold is about power
        /// </summary>
        /// <param name="thresholdItem"> Threshold Item data</param>
        /// <returns>Returns whether the threshold value is power</returns>
        public static bool IsPowerThreshold(ThresholdItem thresholdItem)
        {
            // Matching is done against localized resource captions, so the threshold item names
            // must use the same resource strings.
            return thresholdItem.Name == FastReporterResources.MinimumPower ||
                   thresholdItem.Name == FastReporterResources.MaximumPower;
        }
    }
}
