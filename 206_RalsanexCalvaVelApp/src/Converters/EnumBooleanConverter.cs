using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// True when the bound enum value equals the parameter (a radio button per value); checking one sets the value.
/// </summary>
public class EnumBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null && value.Equals(parameter);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? parameter : Binding.DoNothing;
}
