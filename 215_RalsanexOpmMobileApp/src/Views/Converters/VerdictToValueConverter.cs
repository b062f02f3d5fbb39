/*
 * Binding converter that maps a Verdict to one of three settable objects: Fail gives FailValue,
 * Pass gives PassValue and every other verdict gives OtherValue. The binding overload unboxes the
 * value and delegates to the typed overload, which code can also call directly with a Verdict.
 */
using System;
using System.Globalization;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class VerdictToValueConverter : IValueConverter
    {
        public object PassValue { get; set; }
        public object FailValue { get; set; }
        public object OtherValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is null or is not a Verdict.
            return Convert((Verdict) value);
        }

        public object Convert(Verdict verdict)
        {
            switch (verdict)
            {
                case Verdict.Fail:
                    return FailValue;
                case Verdict.Pass:
                    return PassValue;
                default:
                    return OtherValue;
            }
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
