/*
 * Supplies the default test parameters: analysis, centering and focus on, capture off, high
 * magnification, brightness 50 on auto and connector "sf_std". Brightness and Connector build a
 * new object on every access, so callers never share a default instance.
 */
using Ralsanex.Fip.Device;
using Ralsanex.Fip.Models.TestParameters;

namespace Ralsanex.Fip.Models.TestParameters
{
    public static class TestParametersDefaultValue
    {
        public static bool AutoAnalysis
        {
            get { return true; }
        }

        public static bool AutoCapture
        {
            get { return false; }
        }

        public static bool AutoCenter
        {
            get { return true; }
        }

        public static bool AutoFocus
        {
            get { return true; }
        }

        public static Magnification MagnificationLevel
        {
            get { return Magnification.High; }
        }

        public static BrightnessModel Brightness
        {
            get { return new BrightnessModel(); }
        }
        
        public static ConnectorModel Connector
        {
            get { return new ConnectorModel(); }
        }
    }
}
