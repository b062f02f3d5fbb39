using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The losses of the link results, one per wavelength.
/// </summary>
public class LinkResultsToLossConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not IEnumerable<Models.LinkResult> results)
        {
            return "-";
        }

        return string.Join(" / ", results.Select(result => string.IsNullOrEmpty(result.FormattedLoss) ? result.Loss.ToString("0.00", culture) + " dB" : result.FormattedLoss));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
