using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The icon of the worst loss verdict of the link results.
/// </summary>
public class OpticalDevicePortsToGlobalVerdictImage : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var verdicts = (value as Models.LinkResults)?.Results?.Select(result => result.LossVerdict).ToList();
        if (verdicts == null || verdicts.Count == 0)
        {
            return "ic_status_unknown";
        }

        if (verdicts.Any(verdict => string.Equals(verdict, nameof(MeasurementStatus.Fail), StringComparison.OrdinalIgnoreCase)))
        {
            return "ic_status_fail";
        }

        return verdicts.All(verdict => string.Equals(verdict, nameof(MeasurementStatus.Pass), StringComparison.OrdinalIgnoreCase)) ? "ic_status_pass" : "ic_status_unknown";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
