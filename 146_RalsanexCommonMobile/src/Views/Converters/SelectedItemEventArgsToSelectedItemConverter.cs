using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Gives the item of a list's ItemSelected event.
    /// </summary>
    public class SelectedItemEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as SelectedItemChangedEventArgs)?.SelectedItem;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
