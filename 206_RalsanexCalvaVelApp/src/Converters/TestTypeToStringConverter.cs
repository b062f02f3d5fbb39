using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The name of a test type shown to the user.
/// </summary>
public class TestTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            TestType.StandardiOLM or TestType.iOLM => "iOLM",
            TestType.RemoteiOLM => "Remote iOLM",
            TestType.HRD => "HRD",
            _ => value?.ToString()
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
