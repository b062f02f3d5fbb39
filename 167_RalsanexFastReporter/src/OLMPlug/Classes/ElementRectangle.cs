/*
 * Holds integer minimum and maximum X and Y bounds; the constructor takes them in min-X, min-Y,
 * max-X, max-Y order.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    public struct ElementRectangle
    {
        public int MinX;
        public int MaxX;
        public int MinY;
        public int MaxY;

        public ElementRectangle(int minX, int minY, int maxX, int maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }
    }
}
