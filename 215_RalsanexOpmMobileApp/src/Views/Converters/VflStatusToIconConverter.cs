/*
 * Binding converter that picks an image name for a VflStatus. Disabled, Cw and Burst each map to
 * their own settable image property, and any other value yields an empty string.
 */
using System;
using System.Globalization;
using Ralsanex.Opm.LiveMeasurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class VflStatusToIconConverter : IValueConverter
    {
        public string VflStatusDisabledImage { get; set; }
        public string VflStatusCwImage { get; set; }
        public string VflStatusBurstImage { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not a VflStatus.
            var status = (VflStatus) value;
            
            switch (status)
            {
                case VflStatus.Disabled:
                    return VflStatusDisabledImage;
                case VflStatus.Cw:
                    return VflStatusCwImage;
                case VflStatus.Burst:
                    return VflStatusBurstImage;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only one-way binding is supported; converting back returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
