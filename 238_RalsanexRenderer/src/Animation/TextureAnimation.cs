namespace Ralsanex.Renderer.Animation
{
    using System.Collections.Generic;
    using System.Drawing;

    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Layers;

    /// <summary>
    /// Shows the frames' parts of the layer's canvas image one after the other, each for its duration.
    /// </summary>
    public class TextureAnimation : Animation
    {
        private readonly Layer layer;

        private readonly List<TextureAnimationFrame> frames;

        private int frameIndex;

        private int frameCount;

        public TextureAnimation(Layer layer, List<TextureAnimationFrame> frames)
        {
            this.layer = layer;
            this.frames = frames ?? new List<TextureAnimationFrame>();
        }

        protected override bool AnimateFrame()
        {
            if (this.frameIndex >= this.frames.Count)
            {
                return true;
            }

            TextureAnimationFrame frame = this.frames[this.frameIndex];
            var canvas = this.layer.Canvas as Canvas2D;
            if (canvas != null)
            {
                canvas.LocalCoordinate = frame.LocalCoordinate;
                if (!frame.WorldSize.IsEmpty)
                {
                    canvas.WorldCoordinate = new Rectangle(canvas.WorldCoordinate.Location, frame.WorldSize);
                }

                canvas.Dirty = true;
            }

            if (++this.frameCount >= frame.Duration)
            {
                this.frameCount = 0;
                this.frameIndex++;
            }

            return this.frameIndex >= this.frames.Count;
        }
    }
}
