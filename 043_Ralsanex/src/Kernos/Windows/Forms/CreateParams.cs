/*
 * Holds window-creation settings as independent read/write properties; each setter stores its
 * value unchanged with no checks, and no member reads another, so callers may set them in any
 * order.
 */
using System;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// Encapsulates Win32 CreateWindowEx parameters.
    /// </summary>
    public class CreateParams
    {
        /// <summary>
        /// Caption and ClassName stay null until assigned, because the constructor sets nothing.
        /// </summary>
        private string caption;
        private string className;
        /// <summary>
        /// The style fields are plain ints with no flag validation, so any bit combination,
        /// including negative values, is stored exactly as given.
        /// </summary>
        private int classStyle;
        private int style;
        private int extendedStyle;
        /// <summary>
        /// Height, Width, X and Y start at 0 and keep negative values, since no setter checks
        /// ranges.
        /// </summary>
        private int height;

        /// <summary>
        /// Param and Parent start as IntPtr.Zero; nothing here releases or checks these handles, so
        /// their owner must manage their lifetime.
        /// </summary>
        private IntPtr param;
        private IntPtr parent;

        private int width;
        private int x;
        private int y;

        /// <summary>
        /// Leaves every field at its type default, so all values come from the property setters.
        /// </summary>
        public CreateParams()
        {
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        public string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }

        public int ClassStyle
        {
            get
            {
                return classStyle;
            }
            set
            {
                classStyle = value;
            }
        }

        public int Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public IntPtr Param
        {
            get
            {
                return param;
            }
            set
            {
                param = value;
            }
        }

        public int ExtendedStyle
        {
            get
            {
                return extendedStyle;
            }
            set
            {
                extendedStyle = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public IntPtr Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
    }
}
