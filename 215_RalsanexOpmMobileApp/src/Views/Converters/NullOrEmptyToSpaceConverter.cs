using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    /// <summary>
    /// Gives a single space for a null or empty text, so that a label keeps its height.
    /// </summary>
    public class NullOrEmptyToSpaceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            return string.IsNullOrEmpty(text) ? " " : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
