using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Gives ValueIfTrue for true and ValueIfFalse otherwise.
    /// </summary>
    public class BooleanToValueConverter : IValueConverter
    {
        public object ValueIfTrue { get; set; }
        public object ValueIfFalse { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? ValueIfTrue : ValueIfFalse;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
