namespace Ralsanex.Renderer.Animation
{
    /// <summary>
    /// A move in pixels along both axes.
    /// </summary>
    public struct Vector
    {
        public Vector(int x, int y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }
    }
}
