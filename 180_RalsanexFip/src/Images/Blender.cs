/*
 * Draws one image over another with a uniform opacity: the source is stretched onto the whole
 * destination through a colour matrix that scales only the alpha channel. A null source or
 * destination returns without drawing.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Fip.Images
{
    internal class Blender : IBlender
    {
        public void Blend(Image destination, Image source, int sourceAlpha)
        {
            if (source == null || destination == null)
                return;
            
            // Percent to factor, capped at 100: a sourceAlpha of 40 gives 0.4, 250 gives 1.0.
            float transparency = (float) (System.Math.Min(sourceAlpha, 100) / 100d);
            var ThresholdMatrix = new ColorMatrix { Matrix00 = 1, Matrix11 = 1, Matrix22 = 1, Matrix33 = transparency, Matrix44 = 1 };
            using (var ImageThresholdAttributes = new ImageAttributes())
            {
                ImageThresholdAttributes.SetColorMatrix(ThresholdMatrix);

                using (var g = Graphics.FromImage(destination))
                {
                    g.DrawImage(source, new Rectangle(0, 0, destination.Width, destination.Height), 0, 0, source.Width,
                                source.Height, GraphicsUnit.Pixel, ImageThresholdAttributes);
                }
            }
        }
    }
}
