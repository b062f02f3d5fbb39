/*
 * Assembles the three summary groups of an OLM measurement, Results, TestParameters and
 * TestSettings, in that order. After its settings change, only the TestSettings group is rebuilt.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Ofm.Summary
{
    internal class SummaryInformation
    {
        public static GroupCollection BuildSummaryInformation(OlmMeasurement olmMeasurement)
        {
            GroupCollection groups = new GroupCollection();

            groups.Add(OfmSummaryResults.BuildResultInfo(olmMeasurement));
            groups.Add(OfmSummaryTestParameters.BuildTestParameterInfo(olmMeasurement));
            groups.Add(OfmSummaryTestSettings.BuildTestSettingsInfo(olmMeasurement));

            return groups;
        }

        public static void UpdateTestSettingInfo(IMeasurement measurement)
        {
            // Replaces the TestSettings group under the Summary entry with a freshly built one, so
            // edited IOR or backscatter values appear without rebuilding the other groups.
            measurement.MeasurementData[Common.Properties.Resources.Summary].GroupsList["TestSettings"] = OfmSummaryTestSettings.BuildTestSettingsInfo(measurement.MeasurementReaderObject as OlmMeasurement);
        }
    }
}
