using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Gives a date and time as a short date and a short time in the current culture.
    /// </summary>
    public class DateTimeToFormattedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime ? Convert(dateTime, false) : value;
        }

        /// <summary>
        /// Callable from code as well; <paramref name="dateOnly"/> leaves the time out.
        /// </summary>
        public string Convert(DateTime dateTime, bool dateOnly)
        {
            return dateTime.ToString(dateOnly ? "d" : "g", CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
