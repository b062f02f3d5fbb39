using System;
using System.Globalization;
using System.Windows.Input;
using Ralsanex.Common.Mobile.Commands;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Converters
{
    /// <summary>
    /// Wraps a command so that it runs only after NumberOfTapsRequired quick taps.
    /// </summary>
    public class CommandToMultiTapConverter : IValueConverter
    {
        public int NumberOfTapsRequired { get; set; } = MultiTapCommand.DefaultNumberOfTapsRequired;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new MultiTapCommand { Command = value as ICommand, NumberOfTapsRequired = NumberOfTapsRequired };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
