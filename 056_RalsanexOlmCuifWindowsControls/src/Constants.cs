/*
 * Shared appearance, grid-column and validation constants for the identifier controls: cell colors
 * and fonts, the column names of the identifier grid, allowed ranges and defaults for
 * auto-increment values, and two regular-expression patterns for checking typed text.
 */
using System.Drawing;
using Ralsanex.Olm.Cuif.Windows.Controls.Properties;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    public static class Constants
    {
        public static readonly Color CELL_ENABLE_COLOR = Color.White;
        public static readonly Color CELL_DISABLE_COLOR = Color.FromArgb(236, 233, 216);
        public static readonly Color CELL_SELECTED_COLOR = Color.FromArgb(49, 106, 197);
        public static readonly Color ENABLE_CELL_FORECOLOR = Color.FromArgb(0, 0, 0);
        public static readonly Color DISABLE_CELL_FORECOLOR = Color.FromArgb(172, 168, 153);
        /// <summary>
        /// Taken from the resource strings when the class is first used, so it follows the resource
        /// culture then in effect.
        /// </summary>
        public static readonly string IDENTIFIER_DEFAULT_VALUE = Resources.CMB_ITEM_NONE;
        public static readonly Color IDENTIFIER_BOX_COLOR = Color.DarkBlue;
        public const string GRIDVIEW_COLUMN_IDENTIFIER = "subIdentifier";
        public const string GRIDVIEW_COLUMN_IMAGE_AUTOINCREMENT = "imgAutoIncrement";
        public const string GRIDVIEW_COLUMN_AUTOINCREMENT = "autoIncrement";
        public const string GRIDVIEW_COLUMN_START = "start";
        public const string GRIDVIEW_COLUMN_STOP = "stop";
        public const string GRIDVIEW_COLUMN_STEP = "step";
        public const string GRIDVIEW_COLUMN_IMAGE_CHECKED = "checkedImage";
        public const string GRIDVIEW_COLUMN_IMAGE_UNCHECKED = "unCheckedImage";
        /// <summary>
        /// Unlike the fields above, this field and the font below are not readonly, so any code can
        /// replace them for every user of the class.
        /// </summary>
        public static Color LETTERS_COLOR = Color.FromArgb(41, 90, 140);
        public static Font TEXT_FONT = new Font("Tahoma", 9f, FontStyle.Regular);
        /// <summary>
        /// Start, stop and step all default into the range 1 to 9999; the defaults give 1, 2, 3 …
        /// 64.
        /// </summary>
        public const int AUTOINCREMENT_START_DEFAULT_VALUE = 1;
        public const int AUTOINCREMENT_START_MINIMUM_RANGE = 1;
        public const int AUTOINCREMENT_START_MAXIMUM_RANGE = 9999;
        public const int AUTOINCREMENT_STOP_DEFAULT_VALUE = 64;
        public const int AUTOINCREMENT_STOP_MINIMUM_RANGE = 1;
        public const int AUTOINCREMENT_STOP_MAXIMUM_RANGE = 9999;
        public const int AUTOINCREMENT_STEP_DEFAULT_VALUE = 1;
        public const int AUTOINCREMENT_STEP_MINIMUM_RANGE = 1;
        public const int AUTOINCREMENT_STEP_MAXIMUM_RANGE = 9999;
        public const int IDENTIFIER_CHAR_LENGTH_FOR_SCROLLBAR = 160;
        /// <summary>
        /// Four digits is enough for the largest allowed value, 9999.
        /// </summary>
        public const int MAX_AUTOINCREMENT_LENGTH = 4;
        public const int MAX_IDENTIFIER_LENGTH = 15;
        /// <summary>
        /// Anchored at both ends, it accepts text with none of | * ? : / " &lt; &gt;; "ID-01"
        /// matches, "A/B" does not.
        /// </summary>
        public const string SPECIAL_CHARACTERS = @"^(a-z|A-Z|0-9)*[^|*?://""<>]*$";
        /// <summary>
        /// One or more digits only: "0042" matches, while "", "-1" and "4 2" do not.
        /// </summary>
        public const string NUMERICS = @"^[0-9]+[0-9]*$";
    }
}
