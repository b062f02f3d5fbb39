using System;
using System.Drawing;
using System.IO;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Icons of the files the toolbox shows as buttons.
    /// </summary>
    public static class IconHelper
    {
        /// <summary>
        /// The icon of a file (the one its type is associated with). When the file has none, or can't
        /// be read, the system's application icon is returned and usedDefaultIcon is true.
        /// </summary>
        public static Icon LargeIconOfFile(string fileName, bool linkOverlay, bool large, out bool usedDefaultIcon)
        {
            Icon icon = null;
            try
            {
                if (File.Exists(fileName))
                {
                    icon = Icon.ExtractAssociatedIcon(fileName);
                }
            }
            catch (ArgumentException)
            {
            }
            usedDefaultIcon = icon == null;
            return icon ?? (Icon)SystemIcons.Application.Clone();
        }
    }
}
