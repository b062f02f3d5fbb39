/*
 * Collects the measurement type names the application setting has switched on: every
 * SupportedMeasurements entry whose value is true adds its key's SupportedMeasurementType, in
 * enumeration order, and disabled entries are skipped.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common
{

    public static class ApplicationSettingExtension
    {
        public static List<string> GetAppSupportedMeasurementType(this IApplicationSetting applicationSetting)
        {
            List<string> result = new List<string>();
            foreach (var supportedMeasurement in applicationSetting.SupportedMeasurements)
            {
                if (supportedMeasurement.Value)
                    result.Add(supportedMeasurement.Key.SupportedMeasurementType);
            }
            return result;
        }
    }
}
