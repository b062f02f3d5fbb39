using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// An empty text is shown as a dash.
/// </summary>
public class NullOrEmptyToDashConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return string.IsNullOrEmpty(value?.ToString()) ? "-" : value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
