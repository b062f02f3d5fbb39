using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// True when the route type (its name) is the route type given as parameter.
/// </summary>
public class OpticalRouteTypeToBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Enum.TryParse(value?.ToString(), out OpticalRouteType type) && Equals(type, parameter ?? OpticalRouteType.PonOpticalRoute);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
