using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// A picture box holding a verdict or warning icon; the report builders (152, 154, 157, 158) take the icon from it
    /// as an image of its own, which stays usable once the box is disposed.
    /// </summary>
    public class CustomPictureBox : PictureBox
    {
        public CustomPictureBox(Image image)
        {
            Image = image;
            SizeMode = PictureBoxSizeMode.AutoSize;
        }

        /// <summary>A copy of the shown image, or null when it shows none.</summary>
        public Image GetImage()
        {
            return Image == null ? null : new Bitmap(Image);
        }
    }
}
