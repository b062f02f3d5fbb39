/*
 * Binding converter that aligns text by Validity. Overrange, underrange and invalid readings align
 * to the start, and any other validity aligns to the end. This is the reverse of how the layout
 * converter treats the same three cases. Converting back is not supported.
 */
using System;
using System.Globalization;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class ValidityToTextAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var validity = (Validity) value;

            if (validity == Validity.Overrange
                || validity == Validity.Underrange
                || validity == Validity.Invalid)
            {
                return TextAlignment.Start;
            }
            else
            {
                return TextAlignment.End;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
