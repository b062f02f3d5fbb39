using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// Negates a boolean, both ways.
/// </summary>
public class InverseBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
}
