namespace Ralsanex.FastReporter.OfmPlug
{
    namespace HelperClasses
    {
        /// <summary>
        /// Bounding box of an element in screen coordinates built from its start and end points.
        /// </summary>
        public struct ElementRectangle
        {
            public int MinX;
            public int MaxX;
            public int MinY;
            public int MaxY;


            /// <summary>
            /// Returns a rectangle around an element depending the Start and End Point.
            /// </summary>
            /// <param name="minX">The minimum X value of the start or end point.</param>
            /// <param name="minY">The minimum Y value of the start or end point.</param>
            /// <param name="maxX">The maximum X value of the start or end point.</param>
            /// <param name="maxY">The maximum Y value of the start or end point.</param>
            public ElementRectangle(int minX, int minY, int maxX, int maxY)
            {
                MinX = minX;
                MaxX = maxX;
                MinY = minY;
                MaxY = maxY;
            }
        }
    }
}
