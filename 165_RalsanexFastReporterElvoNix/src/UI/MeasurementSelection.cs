using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Conversions the measurement filters apply to the limits the user types before comparing them with the values
    /// of the EC server's file list.
    /// </summary>
    internal static class MeasurementSelection
    {
        /// <summary>
        /// Distance limits are typed in the application's distance unit; the server lists distances in metres (as
        /// ElvoNixBrowser's span length column reads them). Other parameters are returned unchanged.
        /// </summary>
        internal static void GetConvertedValueFromAppUnit(double minValue, double maxValue, out double convertedMinValue, out double convertedMaxValue, string parameter)
        {
            Unit appUnit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
            convertedMinValue = Kernos.Convert.ToUnit(minValue, appUnit, DistanceConstants.METRES);
            convertedMaxValue = Kernos.Convert.ToUnit(maxValue, appUnit, DistanceConstants.METRES);
        }
    }
}
