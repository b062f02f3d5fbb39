/*
 * Holds a mutable pair of integer X and Y coordinates, set at construction or zero by default.
 */
namespace Ralsanex.Fip.SignalProcessing
{
    public class FiberPosition
    {
        /// <summary>
        /// Public fields, so callers can change either coordinate after construction.
        /// </summary>
        public int X;
        public int Y;

        public FiberPosition(int _X, int _Y)
        {
            X = _X;
            Y = _Y;
        }

        public FiberPosition()
        {
            X = 0;
            Y = 0;
        }
    }
}
