using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Sets the icon of a ribbon item or button from the program's icon files (the Icons folder
    /// beside the program), scaled to the size asked; an icon that is not there leaves a blank
    /// image of that size.
    /// </summary>
    public static class IconManager
    {
        /// <summary>
        /// The icon sizes.
        /// </summary>
        public enum IconSize
        {
            SIZE16x16 = 16,
            SIZE24x24 = 24,
            SIZE32x32 = 32
        }

        public static void UpdateImages(object target, string iconFileName)
        {
            UpdateImages(target, iconFileName, IconSize.SIZE16x16);
        }

        public static void UpdateImages(object target, string iconFileName, IconSize size)
        {
            Image image = LoadIcon(iconFileName, (int)size);
            switch (target)
            {
                case ButtonItem buttonItem:
                    buttonItem.Image = image;
                    break;
                case LabelItem labelItem:
                    labelItem.Image = image;
                    break;
                case ButtonBase button:
                    button.Image = image;
                    break;
                case PictureBox pictureBox:
                    pictureBox.Image = image;
                    break;
                case ToolStripItem toolStripItem:
                    toolStripItem.Image = image;
                    break;
            }
        }

        private static Image LoadIcon(string iconFileName, int size)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", iconFileName ?? string.Empty);
            if (File.Exists(path))
            {
                using (var source = Image.FromFile(path))
                {
                    return new Bitmap(source, size, size);
                }
            }

            return new Bitmap(size, size);
        }
    }
}
