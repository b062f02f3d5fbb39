/*
 * Declares blending a source image into a destination at a given alpha.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Ralsanex.Fip.Images
{
    interface IBlender
    {
        void Blend(Image destination, Image source, int sourceAlpha);
    }
}
