using System.Drawing;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    /// <summary>
    /// This class will hold all the constants usedin the power meter.
    /// </summary>
    internal static class PowerMeterContants
    {
        /// <summary>
        /// This constant holds the tahoma font value
        /// </summary>
        internal static string FONT_FAMILY_NAME = "Tahoma";

        /// <summary>
        /// This constant holds the back pass color
        /// </summary>
        internal static Color BACK_PASS_COLOR = Color.FromArgb(181, 241, 152);

        /// <summary>
        /// This constant holds the back fail color
        /// </summary>
        internal static Color BACK_FAIL_COLOR = Color.FromArgb(173, 15, 15);
    }
}
