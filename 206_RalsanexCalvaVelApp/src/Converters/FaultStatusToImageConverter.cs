using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The status icon of a monitoring result: a fault shows the failure icon.
/// </summary>
public class FaultStatusToImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is FaultStatus status && status == FaultStatus.Fault ? "ic_status_fail" : "ic_status_pass";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
