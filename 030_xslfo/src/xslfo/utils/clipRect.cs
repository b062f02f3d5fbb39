/*
 * Holds an integer rectangle that counts as valid only when all four fields are nonzero; rotate
 * swaps width and height.
 */
namespace xslfo.utils
{
    public class ClipRect
    {
        public int left;
        public int top;
        public int width;
        public int height;

        public bool isValid()
        {
            // A rectangle with left or top at 0 counts as invalid.
            return ((((this.left != 0) && (this.top != 0)) && (this.width != 0)) && (this.height != 0));
        }

        public void rotate()
        {
            int width = this.width;
            this.width = this.height;
            this.height = width;
        }
    }
}
