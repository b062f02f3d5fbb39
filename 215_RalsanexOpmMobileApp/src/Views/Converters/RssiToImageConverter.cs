using System;
using System.Globalization;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    /// <summary>
    /// A converter to translate a received signal strength (RSSI) to a signal strength image
    /// </summary>
    public class RssiToImageConverter : IValueConverter
    {
        /// <summary>
        /// Level 1 is the weakest signal and level 5 the strongest, matching the order of the
        /// checks below.
        /// </summary>
        private const string ImageSourceOfSignalStrengthLevel1 = "ic_signal_strength_level_1.png";
        private const string ImageSourceOfSignalStrengthLevel2 = "ic_signal_strength_level_2.png";
        private const string ImageSourceOfSignalStrengthLevel3 = "ic_signal_strength_level_3.png";
        private const string ImageSourceOfSignalStrengthLevel4 = "ic_signal_strength_level_4.png";
        private const string ImageSourceOfSignalStrengthLevel5 = "ic_signal_strength_level_5.png";


        /// <summary>
        /// Convert the RSSI to an image that represents its signal strength
        /// </summary>
        /// <param name="value">RSSI value as an integer</param>
        /// <param name="targetType">Type of element in which this is used</param>
        /// <param name="parameter">Anything you'd like to pass to the method</param>
        /// <param name="culture">Which language you are trying to translate to</param>
        /// <returns>The image source name, or null if the value is not an integer</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int valueAsRssi;

            // Make sure the type is correct before proceeding (error checking)
            if (value is int)
            {
                valueAsRssi = (int)value;
            }
            else
            {
                // A boxed long, short or string does not match the int check, so it returns null
                // rather than being converted.
                return null;
            }

            return GetSignalStrengthFromRssi(valueAsRssi);
        }

        /// <summary>
        /// Thresholds are checked from strongest to weakest, so each band's lower bound is
        /// inclusive. For example, -77 gives level 5, -80 gives level 4, -92 gives level 3, -102
        /// gives level 2, and -103 or lower gives level 1.
        /// </summary>
        private static string GetSignalStrengthFromRssi(int rssi)
        {
            if (rssi >= -77)
            {
                return ImageSourceOfSignalStrengthLevel5;
            }
            else if (rssi >= -86)
            {
                return ImageSourceOfSignalStrengthLevel4;
            }
            else if (rssi >= -92)
            {
                return ImageSourceOfSignalStrengthLevel3;
            }
            else if (rssi >= -102)
            {
                return ImageSourceOfSignalStrengthLevel2;
            }

            return ImageSourceOfSignalStrengthLevel1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way, so an image name is never turned back into an RSSI.
            return null;
        }
    }
}
