using System.Drawing;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// The background colours the element and auto-naming views give to parts that cannot be used
    /// (disabled) and to the frame around the active part (inactive).
    /// </summary>
    public static class ControlColors
    {
        public static Color DisabledColor
        {
            get { return SystemColors.Control; }
        }

        public static Color InactiveColor
        {
            get { return SystemColors.ControlLight; }
        }
    }
}
