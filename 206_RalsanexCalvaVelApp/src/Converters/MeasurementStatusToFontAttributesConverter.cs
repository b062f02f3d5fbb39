using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// A failed verdict is shown in bold.
/// </summary>
public class MeasurementStatusToFontAttributesConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is MeasurementStatus.Fail ? FontAttributes.Bold : FontAttributes.None;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
