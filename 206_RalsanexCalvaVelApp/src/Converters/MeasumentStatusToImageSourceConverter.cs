using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// The status icon of a verdict.
/// </summary>
public class MeasumentStatusToImageSourceConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            MeasurementStatus.Pass => "ic_status_pass",
            MeasurementStatus.Fail => "ic_status_fail",
            MeasurementStatus.Conflict => "ic_conflict",
            MeasurementStatus.NotDone => "ic_status_notdone",
            MeasurementStatus.NoStatus => "ic_status_nostatus",
            _ => "ic_status_unknown"
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
