namespace Ralsanex.Renderer.Animation
{
    using System.Collections.Generic;
    using System.Drawing;

    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Layers;

    /// <summary>
    /// Moves layers by Direction, spread evenly over Duration frames (the last frame takes what rounding left), by
    /// moving their canvas transform.
    /// </summary>
    public class Transform2DAnimation : Animation
    {
        private readonly List<Layer> layers;

        private readonly int duration;

        private int frame;

        private Vector moved;

        public Transform2DAnimation(Layer layer, Vector direction, int duration)
            : this(new List<Layer> { layer }, direction, duration)
        {
        }

        public Transform2DAnimation(List<Layer> layers, Vector direction, int duration)
        {
            // The list is copied, so layers added to the caller's list later are not moved.
            this.layers = new List<Layer>(layers);
            this.Direction = direction;
            this.duration = duration < 1 ? 1 : duration;
        }

        public Vector Direction { get; private set; }

        protected override bool AnimateFrame()
        {
            this.frame++;
            int x = this.Direction.X * this.frame / this.duration;
            int y = this.Direction.Y * this.frame / this.duration;
            int stepX = x - this.moved.X;
            int stepY = y - this.moved.Y;
            this.moved = new Vector(x, y);

            foreach (Layer layer in this.layers)
            {
                var canvas = layer.Canvas as Canvas2D;
                if (canvas == null)
                {
                    continue;
                }

                Rectangle transform = canvas.TransformCoordinate;
                transform.Offset(stepX, stepY);
                canvas.TransformCoordinate = transform;
                Rectangle world = canvas.WorldCoordinate;
                world.Offset(stepX, stepY);
                canvas.WorldCoordinate = world;
                canvas.Dirty = true;
            }

            return this.frame >= this.duration;
        }
    }
}
