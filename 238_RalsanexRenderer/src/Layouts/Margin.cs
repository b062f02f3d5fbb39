/*
 * Keeps four side distances that can never go negative: each setter stores the larger of 0 and the
 * value, so -5 becomes 0 and 7 stays 7. Padding adds nothing to Margin; as a separate type it lets
 * LinearLayout look up a LayoutParameter<Padding> by type.
 */
using System;

namespace Ralsanex.Renderer.Layouts
{
    public class Margin
    {
        private int left;
        private int top;
        private int right;
        private int bottom;

        public int Left
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = Math.Max(0, value);
            }
        }

        public int Top
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = Math.Max(0, value);
            }
        }

        public int Right
        {
            get
            {
                return this.right;
            }
            set
            {
                this.right = Math.Max(0, value);
            }
        }

        public int Bottom
        {
            get
            {
                return this.bottom;
            }
            set
            {
                this.bottom = Math.Max(0, value);
            }
        }
    }

    public class Padding : Margin
    {

    }
}
