using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Gives the text in capitals.
    /// </summary>
    public class StringToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
