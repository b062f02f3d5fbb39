/*
 * Builds and hands out named cell styles for C1FlexGrid tables, one method per style. Each method
 * looks the name up in the grid's own style collection and returns the existing style, or adds it
 * and sets its alignment, wrapping, trimming, border and text colour the first time it is asked
 * for. Because styles are stored per grid under fixed names, every cell given the same style
 * shares one instance, and changing a returned style changes all of those cells. The styles come
 * in pairs: the "Top" variant sets a vertical border direction, the "Bottom" variant does not, and
 * the threshold table code uses Top for rows above the last row of a block and Bottom for the last
 * row.
 */
using C1.Win.C1FlexGrid;
using DrawingColor = System.Drawing.Color;
using DrawingStringTrimming = System.Drawing.StringTrimming;
using TextAlignEnum = C1.Win.C1FlexGrid.TextAlignEnum;
using BorderDirEnum = C1.Win.C1FlexGrid.BorderDirEnum;
using ImageAlignEnum = C1.Win.C1FlexGrid.ImageAlignEnum;

namespace Ralsanex.FastReporter.ProbePlug.Classes;
/// <summary>
/// Holds no state of its own; all created styles live in the grid passed in, so a second grid gets
/// its own copies.
/// </summary>
internal class FlexGridStyle
{
    /// <summary>
    /// Gets the top border unknown style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetTopBorderUnknownStyle(C1FlexGrid grid)
    {
        CellStyle grpStyle = null;
        // Checking first keeps the name unique in the grid's collection and makes repeated calls
        // cheap, because the settings below run only once per grid.
        if (grid.Styles.Contains("TopBorderUnknown"))
        {
            grpStyle = grid.Styles["TopBorderUnknown"];
        }
        else
        {
            // The settings in this branch apply only when the style is first created; editing them
            // later has no effect on a grid that already holds a style of this name.
            grpStyle = grid.Styles.Add("TopBorderUnknown");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.ForeColor = DrawingColor.Gray;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
            // Vertical direction is what sets this style apart from BottomBorderUnknown, which
            // otherwise differs only in the order its properties are set.
            grpStyle.Border.Direction = BorderDirEnum.Vertical;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the bottom border unknown style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetBottomBorderUnknownStyle(C1FlexGrid grid)
    {
        // Same pattern as the other getters; the threshold table uses this style for the last row
        // of a block whose result is Unknown.
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("BottomBorderUnknown"))
        {
            grpStyle = grid.Styles["BottomBorderUnknown"];
        }
        else
        {
            grpStyle = grid.Styles.Add("BottomBorderUnknown");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.ForeColor = DrawingColor.Gray;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
            // Both is the one direction in this file beyond Vertical; the other Bottom styles
            // leave Border.Direction at the grid's default.
            grpStyle.Border.Direction = BorderDirEnum.Both;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the top border style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetTopBorderStyle(C1FlexGrid grid)
    {
        // Also used by the header code for the zone name row that sits above the "ZoneN" row.
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("TopBorder"))
        {
            grpStyle = grid.Styles["TopBorder"];
        }
        else
        {
            grpStyle = grid.Styles.Add("TopBorder");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
            grpStyle.Border.Direction = BorderDirEnum.Vertical;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the bottom border style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetBottomBorderStyle(C1FlexGrid grid)
    {
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("BottomBorder"))
        {
            grpStyle = grid.Styles["BottomBorder"];
        }
        else
        {
            // No direction is set here, so this style keeps the library default, which is what
            // separates it from TopBorder.
            grpStyle = grid.Styles.Add("BottomBorder");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the top row fail style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetTopRowFailStyle(C1FlexGrid grid)
    {
        // The four row pass and fail styles repeat the same top and bottom pairing, differing only
        // in fore colour.
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("TopRowFail"))
        {
            grpStyle = grid.Styles["TopRowFail"];
        }
        else
        {
            grpStyle = grid.Styles.Add("TopRowFail");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            // White text is the only difference from TopRowPass; no back colour is set in this
            // method.
            grpStyle.ForeColor = DrawingColor.White;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Border.Direction = BorderDirEnum.Vertical;
            grpStyle.Trimming = DrawingStringTrimming.Character;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the top row pass style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetTopRowPassStyle(C1FlexGrid grid)
    {
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("TopRowPass"))
        {
            grpStyle = grid.Styles["TopRowPass"];
        }
        else
        {
            grpStyle = grid.Styles.Add("TopRowPass");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            // Black text here against white in TopRowFail is the only way pass and fail are told
            // apart among these styles.
            grpStyle.ForeColor = DrawingColor.Black;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Border.Direction = BorderDirEnum.Vertical;
            grpStyle.Trimming = DrawingStringTrimming.Character;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the bottom row fail style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetBottomRowFailStyle(C1FlexGrid grid)
    {
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("BottomRowFail"))
        {
            grpStyle = grid.Styles["BottomRowFail"];
        }
        else
        {
            // Like TopRowFail but without the vertical border direction, for the last row of a
            // block.
            grpStyle = grid.Styles.Add("BottomRowFail");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.ForeColor = DrawingColor.White;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
        }
        return grpStyle;
    }

    /// <summary>
    /// Gets the bottom row pass style.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns></returns>
    public static CellStyle GetBottomRowPassStyle(C1FlexGrid grid)
    {
        CellStyle grpStyle = null;
        if (grid.Styles.Contains("BottomRowPass"))
        {
            grpStyle = grid.Styles["BottomRowPass"];
        }
        else
        {
            // Like BottomRowFail with black text; together with the three above it completes the
            // top and bottom, pass and fail set.
            grpStyle = grid.Styles.Add("BottomRowPass");
            grpStyle.ImageAlign = ImageAlignEnum.CenterCenter;
            grpStyle.WordWrap = true;
            grpStyle.Border.Color = DrawingColor.Black;
            grpStyle.ForeColor = DrawingColor.Black;
            grpStyle.TextAlign = TextAlignEnum.CenterCenter;
            grpStyle.Trimming = DrawingStringTrimming.Character;
        }
        return grpStyle;
    }
}
