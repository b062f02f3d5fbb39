/*
 * Binding converter that returns one of two settable image names for an UpstreamStatus value:
 * Disabled gives the disabled image and Enabled the enabled one. Any other value yields an empty
 * string.
 */
using System;
using System.Globalization;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class UpstreamStatusToIconConverter : IValueConverter
    {
        public string UpstreamDisabledImage { get; set; }
        public string UpstreamEnabledImage { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not an UpstreamStatus.
            var status = (UpstreamStatus) value;
            
            switch (status)
            {
                case UpstreamStatus.Disabled:
                    return UpstreamDisabledImage;
                case UpstreamStatus.Enabled:
                    return UpstreamEnabledImage;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only one-way use is provided; converting back returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
