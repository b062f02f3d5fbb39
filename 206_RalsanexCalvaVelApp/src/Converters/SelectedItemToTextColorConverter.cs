using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The text colour of a list item: the accent colour when it is selected.
/// </summary>
public class SelectedItemToTextColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var key = value is true ? "DorlerexLightBlue" : "PrimaryTextColor";
        return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var color) ? color : null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
