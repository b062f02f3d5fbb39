using System;
namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Specifies the border style for the button.
    /// </summary>
    public enum XButtonBorderStyle
    {
        /// <summary>
        /// Normal border style.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Solid border style.
        /// </summary>
        Solid = 1,

        /// <summary>
        /// Double border style.
        /// </summary>
        SolidDouble = 2,
    }
}
