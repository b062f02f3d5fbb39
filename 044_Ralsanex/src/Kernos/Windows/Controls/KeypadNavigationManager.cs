using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Holds the global keypad navigation setting
    /// </summary>
    public static class KeypadNavigationManager
    {
        /// <summary>
        /// Off by default, as for any bool; the setting is shared by the whole process.
        /// </summary>
        public static bool KeypadNavigationEnabled { get; set; }
    }
}
