using System.Drawing;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Measurement identifier type details
    /// </summary>
    internal static class LoopbackHelper
    {
        /// <summary>Header row color </summary>
        internal static Color HeaderColor = Color.FromArgb(240, 240, 240);

        /// <summary>First row color</summary>
        internal static Color FirstRowColor = Color.FromArgb(255, 255, 255);

        /// <summary>Alternate row color</summary>
        internal static Color AlternateRowColor = Color.FromArgb(220, 220, 220);
    }
}
