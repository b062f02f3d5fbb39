/*
 * Describes how a table column's width or a row's height is sized, as a size mode plus a number
 * that is clamped on every write. Negative numbers become 0, and in Percent mode anything over 100
 * becomes 100. Changing SizeMode writes the stored number back through its own setter, so
 * switching to Percent clamps a value already set. The row style mirrors the column style member
 * for member.
 */
namespace Ralsanex.Renderer.Layouts.TableLayout
{
    using Ralsanex.Renderer.Layouts.LayoutParameters;

    public class TableLayoutColumnStyle
    {
        private LayoutSizeMode sizeMode;
        private int width;

        public TableLayoutColumnStyle()
        {
            // The field is written directly, so the Width setter below already sees Auto.
            this.sizeMode = LayoutSizeMode.Auto;
            this.Width = 0;
        }

        public TableLayoutColumnStyle(LayoutSizeMode sizeMode, int width)
        {
            // SizeMode is assigned before Width, so the clamp in the Width setter tests the
            // requested mode.
            this.SizeMode = sizeMode;
            this.Width = width;
        }

        public LayoutSizeMode SizeMode
        {
            get
            {
                return this.sizeMode;
            }
            set
            {
                // Switching to Percent caps a stored width, e.g. 250 becomes 100, and switching
                // back does not restore 250.
                this.sizeMode = value;

                // raise width
                this.Width = this.width;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                // when the size mode is percent
                // and the value is more than 100
                // the value is 100.
                if (this.sizeMode == LayoutSizeMode.Percent &&
                    value > 100)
                {
                    this.width = 100;
                }
                else if (value < 0)
                {
                    // Negative values become 0 in every mode, Percent included, e.g. -10 gives 0.
                    this.width = 0;
                }
                else
                {
                    this.width = value;
                }
            }
        }
    }


    /// <summary>
    /// Applies the same rules as the column style, to Height instead of Width.
    /// </summary>
    public class TableLayoutRowStyle
    {
        private LayoutSizeMode sizeMode;
        private int height;

        public TableLayoutRowStyle()
        {
            this.sizeMode = LayoutSizeMode.Auto;
            this.Height = 0;
        }

        public TableLayoutRowStyle(LayoutSizeMode sizeMode, int height)
        {
            this.SizeMode = sizeMode;
            this.Height = height;
        }

        public LayoutSizeMode SizeMode
        {
            get
            {
                return this.sizeMode;
            }
            set
            {
                // Switching to Percent caps a stored height above 100, e.g. 150 becomes 100.
                this.sizeMode = value;

                // raise height
                this.Height = this.height;
            }
        }

        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                // when the size mode is percent
                // and the value is more than 100
                // the value is 100.
                if (this.sizeMode == LayoutSizeMode.Percent &&
                    value > 100)
                {
                    this.height = 100;
                }
                else if (value < 0)
                {
                    this.height = 0;
                }
                else
                {
                    this.height = value;
                }
            }
        }
    }
}
