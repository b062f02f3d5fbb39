/*
 * Copies time format and time-difference flag from the registered application setting service into
 * statics shared by all callers.
 */
#nullable enable
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal class OlmApplicationPreference
    {
        public OlmApplicationPreference()
        {
            var setting = BaseServiceRepository.FastReporterHaService.GetService<IApplicationSetting>() ;
            // Without that service, the statics keep earlier values, or defaults before any
            // instance sets them.
            if (setting is not null)
            {
                OlmTimeFormat = setting.TimeFormat;
                ShowTimeDiff = setting.ShowTimeDifference;
            }
        }

        public static TimeFormat OlmTimeFormat { get; private set; }
        public static bool ShowTimeDiff { get; private set; }
    }
}
