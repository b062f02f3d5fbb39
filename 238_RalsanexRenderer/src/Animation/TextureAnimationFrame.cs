namespace Ralsanex.Renderer.Animation
{
    using System.Drawing;

    /// <summary>
    /// The part of a layer's canvas image to show (its LocalCoordinate), held for a number of frames; with a world
    /// size, the layer also takes that size.
    /// </summary>
    public class TextureAnimationFrame
    {
        public TextureAnimationFrame(Rectangle localCoordinate, int duration)
            : this(localCoordinate, Size.Empty, duration)
        {
        }

        public TextureAnimationFrame(Rectangle localCoordinate, Size worldSize, int duration)
        {
            this.LocalCoordinate = localCoordinate;
            this.WorldSize = worldSize;
            this.Duration = duration;
        }

        public Rectangle LocalCoordinate { get; private set; }

        public Size WorldSize { get; private set; }

        public int Duration { get; private set; }
    }
}
