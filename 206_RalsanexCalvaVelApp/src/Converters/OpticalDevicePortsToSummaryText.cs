using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// A short text for a port or link: the technology kind, or the link length and its losses.
/// </summary>
public class OpticalDevicePortsToSummaryText : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Models.LinkResults links)
        {
            var losses = links.Results == null ? string.Empty : string.Join(" / ", links.Results.Select(result => result.FormattedLoss));
            return $"{links.Length.ToString("0.###", culture)} m {losses}".Trim();
        }

        return string.IsNullOrEmpty(value?.ToString()) ? "-" : value.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
