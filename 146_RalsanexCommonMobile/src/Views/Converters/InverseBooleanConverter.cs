using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Gives the opposite of a boolean.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
