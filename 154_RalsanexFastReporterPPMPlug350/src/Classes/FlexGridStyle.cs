/*
 * Creates on first request, or fetches afterwards, named cell styles in a C1FlexGrid's own style
 * collection. Each style is built once per grid, and every later call returns that same CellStyle
 * object, so a change a caller makes to a returned style lasts for the whole grid. The result
 * styles share right-centred text, character trimming and text-only display, and differ only in
 * name and foreground colour. The caption style is centred and uses a bold font.
 */
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    internal class FlexGridStyle
    {
        /// <summary>
        /// Looks the style up by name first and adds and configures it only when the grid has none.
        /// A style that other code already added under this name is returned as it is, without
        /// these settings being applied.
        /// </summary>
        public static CellStyle GetColumnCaptionStyle(C1FlexGrid grid)
        {
            CellStyle columnCaptionStyle = null;
            if (grid.Styles.Contains("ColumnCaption"))
            {
                columnCaptionStyle = grid.Styles["ColumnCaption"];
            }
            else
            {
                columnCaptionStyle = grid.Styles.Add("ColumnCaption");
                columnCaptionStyle.ImageAlign = ImageAlignEnum.CenterCenter;
                // The bold font is derived from the grid's font when the style is first created,
                // so a later change to grid.Font does not reach this cached style.
                columnCaptionStyle.Font =
                    new Font(grid.Font, FontStyle.Bold);
                columnCaptionStyle.TextAlign = TextAlignEnum.CenterCenter;
                columnCaptionStyle.Trimming = StringTrimming.Character;
            }

            return columnCaptionStyle;
        }

        /// <summary>
        /// Fail cells get white text, and this method sets no background colour.
        /// </summary>
        public static CellStyle GetFailStyle(C1FlexGrid grid)
        {
            CellStyle failStyle = null;
            if (grid.Styles.Contains("FailStyle"))
            {
                failStyle = grid.Styles["FailStyle"];
            }
            else
            {
                failStyle = grid.Styles.Add("FailStyle");
                failStyle.ImageAlign = ImageAlignEnum.RightCenter;
                failStyle.ForeColor = Color.White;
                failStyle.TextAlign = TextAlignEnum.RightCenter;
                failStyle.Trimming = StringTrimming.Character;
                failStyle.Display = DisplayEnum.TextOnly;
            }

            return failStyle;
        }

        /// <summary>
        /// Same layout as the fail style, but with black text.
        /// </summary>
        public static CellStyle GetPassStyle(C1FlexGrid grid)
        {
            CellStyle passStyle = null;
            if (grid.Styles.Contains("PassStyle"))
            {
                passStyle = grid.Styles["PassStyle"];
            }
            else
            {
                passStyle = grid.Styles.Add("PassStyle");
                passStyle.ImageAlign = ImageAlignEnum.RightCenter;
                passStyle.ForeColor = Color.Black;
                passStyle.TextAlign = TextAlignEnum.RightCenter;
                passStyle.Trimming = StringTrimming.Character;
                passStyle.Display = DisplayEnum.TextOnly;
            }

            return passStyle;
        }

        /// <summary>
        /// Uses black text like the pass style, but is kept under its own name so it can be changed
        /// without affecting the pass style.
        /// </summary>
        public static CellStyle GetUnknownStyle(C1FlexGrid grid)
        {
            CellStyle unknownStyle = null;
            if (grid.Styles.Contains("UnknownStyle"))
            {
                unknownStyle = grid.Styles["UnknownStyle"];
            }
            else
            {
                unknownStyle = grid.Styles.Add("UnknownStyle");
                unknownStyle.ImageAlign = ImageAlignEnum.RightCenter;
                unknownStyle.ForeColor = Color.Black;
                unknownStyle.TextAlign = TextAlignEnum.RightCenter;
                unknownStyle.Trimming = StringTrimming.Character;
                unknownStyle.Display = DisplayEnum.TextOnly;
            }

            return unknownStyle;
        }

        /// <summary>
        /// Registers under the name "UnknownStyles", separate from GetUnknownStyle's
        /// "UnknownStyle", and uses white text. The two getters therefore return two different
        /// style objects.
        /// </summary>
        public static CellStyle GetUnknownStyle1(C1FlexGrid grid)
        {
            CellStyle unknownStyle = null;
            if (grid.Styles.Contains("UnknownStyles"))
            {
                unknownStyle = grid.Styles["UnknownStyles"];
            }
            else
            {
                unknownStyle = grid.Styles.Add("UnknownStyles");
                unknownStyle.ImageAlign = ImageAlignEnum.RightCenter;
                unknownStyle.ForeColor = Color.White;
                unknownStyle.TextAlign = TextAlignEnum.RightCenter;
                unknownStyle.Trimming = StringTrimming.Character;
                unknownStyle.Display = DisplayEnum.TextOnly;
            }

            return unknownStyle;
        }

        /// <summary>
        /// Black text with the shared right-aligned, text-only layout, stored under "WarningStyle".
        /// </summary>
        public static CellStyle GetWarningStyle(C1FlexGrid grid)
        {
            CellStyle warningStyle = null;
            if (grid.Styles.Contains("WarningStyle"))
            {
                warningStyle = grid.Styles["WarningStyle"];
            }
            else
            {
                warningStyle = grid.Styles.Add("WarningStyle");
                warningStyle.ImageAlign = ImageAlignEnum.RightCenter;
                warningStyle.ForeColor = Color.Black;
                warningStyle.TextAlign = TextAlignEnum.RightCenter;
                warningStyle.Trimming = StringTrimming.Character;
                warningStyle.Display = DisplayEnum.TextOnly;
            }

            return warningStyle;
        }
    }
}
