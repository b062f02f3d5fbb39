/*
 * Binding converter that positions a measurement value by its Validity. Overrange, underrange and
 * invalid readings are placed at the end of their slot, and every other validity fills it.
 * Converting back is not supported.
 */
using System;
using System.Globalization;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class ValidityToLayoutOptionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is null or is not a Validity.
            var validity = (Validity)value;

            if (validity == Validity.Overrange
                || validity == Validity.Underrange
                || validity == Validity.Invalid)
            {
                return LayoutOptions.End;
            }
            else
            {
                return LayoutOptions.Fill;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
