using System.Globalization;

namespace Ralsanex.CalvaVel.App.Converters;

/// <summary>
/// ValueIfTrue or ValueIfFalse after a boolean; both can be bound to resources.
/// </summary>
public class FromBoolToCustomValueConverter : BindableObject, IValueConverter
{
    public static readonly BindableProperty ValueIfTrueProperty = BindableProperty.Create(nameof(ValueIfTrue), typeof(object), typeof(FromBoolToCustomValueConverter));
    public static readonly BindableProperty ValueIfFalseProperty = BindableProperty.Create(nameof(ValueIfFalse), typeof(object), typeof(FromBoolToCustomValueConverter));

    public object ValueIfTrue { get => GetValue(ValueIfTrueProperty); set => SetValue(ValueIfTrueProperty, value); }

    public object ValueIfFalse { get => GetValue(ValueIfFalseProperty); set => SetValue(ValueIfFalseProperty, value); }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is true ? ValueIfTrue : ValueIfFalse;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, ValueIfTrue);
}
