using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// FailObject for a failed verdict, DefaultObject otherwise; text values are read as the target type.
/// </summary>
public class MeasurementStatusToOjectConverter : BindableObject, IValueConverter
{
    public static readonly BindableProperty DefaultObjectProperty = BindableProperty.Create(nameof(DefaultObject), typeof(object), typeof(MeasurementStatusToOjectConverter));
    public static readonly BindableProperty FailObjectProperty = BindableProperty.Create(nameof(FailObject), typeof(object), typeof(MeasurementStatusToOjectConverter));

    public object DefaultObject { get => GetValue(DefaultObjectProperty); set => SetValue(DefaultObjectProperty, value); }

    public object FailObject { get => GetValue(FailObjectProperty); set => SetValue(FailObjectProperty, value); }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var result = value is MeasurementStatus.Fail ? FailObject : DefaultObject;
        return result is string text && targetType == typeof(bool) ? bool.Parse(text) : result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}
