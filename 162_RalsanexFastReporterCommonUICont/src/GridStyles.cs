using C1.Win.C1FlexGrid;
using System;
using System.Collections;
using System.Drawing;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// This class create Flex Grid Styles and saves
    /// it in the Styles sheet. In case the style used earlier
    /// the particular style is returned from the sheet.
    /// All the custom Flex Grid styles are to be created here.
    /// </summary>
    public static class GridStyles
    {
        /// <summary>
        /// The BaseGrid object is used to add constant Cell Styles.
        /// </summary>
        private static readonly ExtendedGrid BaseGrid = new ExtendedGrid();

        /// <summary>
        /// Global StyleTable object to store all the created Flex cell styles.
        /// </summary>
        private static readonly Hashtable StyleTable = new Hashtable();

        /// <summary>
        /// Getter property for ReadOnlyValue Style.
        /// </summary>
        public static CellStyle ReadOnlyStyle
        {
            // Each read returns the one cached instance, not a copy. A property that a caller sets
            // on the returned style stays set for every later reader of this property.
            get { return getReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for ReadOnlyValue Style for White Background Color.
        /// </summary>
        internal static CellStyle ReadOnlyWhiteBackGroundStyle
        {
            get { return getReadOnlyWhiteBackGroundStyle(); }
        }

        /// <summary>
        /// Getter property for ReadOnly Threshold Title Style.
        /// </summary>
        internal static CellStyle ReadOnlyThresholdTitleStyle
        {
            get { return getReadOnlyThresholdTitleStyle(); }
        }

        /// <summary>
        /// Getter property for Normal Style.
        /// </summary>
        internal static CellStyle NormalStyle
        {
            get { return GetNormalStyle(); }
        }

        /// <summary>
        /// Getter property for Editable Style.
        /// </summary>
        internal static CellStyle EditableStyle
        {
            get { return GetEditableStyle(); }
        }

        /// <summary>
        /// Getter property for Bold Value Read only Style.
        /// </summary>
        internal static CellStyle BoldReadOnlyStyle
        {
            get { return getBoldReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for Boolean Value Read only Style.
        /// </summary>
        internal static CellStyle BoolReadOnlyStyle
        {
            get { return getBoolReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for Boolean type value Read Write Style.
        /// </summary>
        internal static CellStyle BoolEditableStyle
        {
            get { return GetBoolEditableStyle(); }
        }

        /// <summary>
        /// Getter property for TriState Boolean type value Read Write Style.
        /// </summary>
        internal static CellStyle TriStateBoolEditableStyle
        {
            get { return GetTriStateBoolEditableStyle(); }
        }

        /// <summary>
        /// Getter property for TriState Boolean type value non editable Style.
        /// </summary>
        internal static CellStyle TriStateBoolNonEditableStyle
        {
            get { return GetTriStateBoolNonEditableStyle(); }
        }

        /// <summary>
        /// Getter property for Number Value Read only Style.
        /// </summary>
        internal static CellStyle NumberReadOnlyStyle
        {
            get { return getNumberReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for Set As Reference Style.
        /// </summary>
        public static CellStyle SetAsReferenceStyle
        {
            get { return GetSetAsReferenceStyle(); }
        }

        /// <summary>
        /// Getter property for Number Value Read-Write Style.
        /// </summary>
        internal static CellStyle NumberEditableStyle
        {
            get { return GetNumberEditableStyle(); }
        }

        /// <summary>
        /// Getter property for Number Value Read-Write Style with gray background.
        /// </summary>
        internal static CellStyle NumberEditableStyleWithGrayBackground
        {
            get { return GetNumberEditableStyleWithGrayBackground(); }
        }

        /// <summary>
        /// Getter property for Checked Value Read-Write Style.
        /// </summary>
        public static CellStyle CheckedStyle
        {
            get { return GetCheckedStyle(); }
        }

        /// <summary>
        /// Getter property for Unchecked Value Read-Write Style.
        /// </summary>
        internal static CellStyle UnCheckedStyle
        {
            get { return GetUnCheckedStyle(); }
        }

        /// <summary>
        /// Getter property for Unchecked Value Non Editable Style.
        /// </summary>
        internal static CellStyle NonEditableUnCheckedStyle
        {
            get { return GetNonEditableUnCheckedStyle(); }
        }

        /// <summary>
        /// Getter property for Double Value Style.
        /// </summary>
        internal static CellStyle DoubleFormatStyle
        {
            get { return GetDoubleFormatStyle(); }
        }

        /// <summary>
        /// Getter property for string Value with unit Style.
        /// </summary>
        internal static CellStyle DoubleWithUnitFormatStyle
        {
            get { return GetDoubleFormatWithUnitStyle(); }
        }

        /// <summary>
        /// Getter property for Fail Style.
        /// </summary>
        public static CellStyle FailStyle
        {
            get { return GetFailStyle(); }
        }

        /// <summary>
        /// Getter property for Pass Style.
        /// </summary>
        internal static CellStyle PassStyle
        {
            get { return GetPassStyle(); }
        }

        /// <summary>
        /// Getter property for Fail Style With Left Text Align.
        /// </summary>
        public static CellStyle FailStyleWithTextLeftAlign
        {
            get { return GetFailStyleWithTextLeftAlign(); }
        }

        /// <summary>
        /// Getter property for FailStyleWithTextRightAlign.
        /// This is used when there are conditional return values.
        /// </summary>
        public static CellStyle FailStyleWithTextRightAlign
        {
            get { return GetFailStyleWithTextRightAlign(); }
        }

        /// <summary>
        /// Getter property for Fail Style With Center Text Align.
        /// </summary>
        public static CellStyle FailStyleWithTextCenterAlign
        {
            get { return GetFailStyleWithTextCenterAlign(); }
        }

        /// <summary>
        /// Getter property for WarningStyleWithTextRightAlign.
        /// This is used when there are conditional return values.
        /// </summary>
        public static CellStyle WarningStyleWithTextRightAlign
        {
            get { return GetWarningStyleWithTextRightAlign(); }
        }

        /// <summary>
        /// Getter property for WarningStyle.
        /// </summary>
        public static CellStyle WarningStyle
        {
            get { return GetWarningStyle(); }
        }

        /// <summary>
        /// Getter property for DefaultStyle.
        /// </summary>
        public static CellStyle DefaultStyle
        {
            get { return GetDefaultStyle(); }
        }

        /// <summary>
        /// Getter property for DefaultStyleWithTextRightAlign
        /// </summary>
        public static CellStyle DefaultStyleWithTextRightAlign
        {
            get { return GetDefaultStyleWithTextRightAlign(); }
        }

        /// <summary>
        /// Getter property for DefaultStyleWithDarkGray.
        /// </summary>
        public static CellStyle DefaultStyleWithForeColorDarkGray
        {
            get { return GetDefaultStyleWithForeColorDarkGray(); }
        }

        /// <summary>
        /// Getter property for Status Fail Style.
        /// </summary>
        public static CellStyle StatusFailStyle
        {
            get { return GetStatusFailStyle(); }
        }

        /// <summary>
        /// Getter property for Status Pass Style.
        /// </summary>
        public static CellStyle StatusPassStyle
        {
            get { return GetStatusPassStyle(); }
        }

        /// <summary>
        /// Getter property for Status Pass Style For Selected Rows
        /// used to highligth selected row when the background is green.
        /// </summary>
        public static CellStyle StatusPassStyleHighLight
        {
            get { return GetStatusForHighLightPassStyle(); }
        }

        /// <summary>
        /// Getter property for Grey Default Style.
        /// </summary>
        public static CellStyle DefaultGreyStyle
        {
            get { return GetDefaultGreyStyle(); }
        }

        /// <summary>
        /// Getter property for Title Style.
        /// </summary>
        internal static CellStyle TitleStyle
        {
            get { return GetTitleStyle(); }
        }

        /// <summary>
        /// Getter property for Invalid Value Style.
        /// </summary>
        public static CellStyle InvalidValueStyle
        {
            get { return GetInvalidValueStyle(); }
        }

        /// <summary>
        /// Getter property for Unknown Status Cell Style.
        /// </summary>
        public static CellStyle StatusUnknownStyle
        {
            get { return GetStatusUnknownStyle(); }
        }

        /// <summary>
        /// Getter property for UnChecked ReadOnly Style.
        /// </summary>
        internal static CellStyle UncheckReadOnlyStyle
        {
            get { return getUncheckedReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for Pass Green Style.
        /// </summary>
        public static CellStyle StatusPassGreenStyle
        {
            get { return GetStatusPassGreenStyle(); }
        }

        /// <summary>
        /// Getter property for TriState ReadOnly Style.
        /// This style is used to display a Checkbox in the indeterminate/Null state.
        /// </summary>
        internal static CellStyle TriStateReadOnlyStyle
        {
            get { return GetTriStateReadOnlyStyle(); }
        }

        /// <summary>
        /// Getter property for ReadOnlyLeftAlign StringType colums.
        /// </summary>
        internal static CellStyle ReadOnlyLeftAlignStyle
        {
            get { return getReadOnlyStyleLeftAlignStyle(); }
        }

        /// <summary>
        /// Getter property for LinkStyle Style.
        /// </summary>
        internal static CellStyle LinkStyle
        {
            get { return GetLinkStyle(); }
        }

        /// <summary>
        /// Returns the cellstyle for strings with bold font and Read only style.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getBoldReadOnlyStyle()
        {
            CellStyle requiredStyle = GetStyle("BoldReadOnly");
            if (requiredStyle == null)
            {
                // The build below runs only when GetStyle returned null. The object then goes into
                // StyleTable under the same name string that was passed to BaseGrid.Styles.Add.
                // Every builder in this class follows that pattern. There is no lock between the
                // lookup and StyleTable.Add, so builders must run on one thread at a time. If two
                // callers passed the null check together, both would build the look, and the
                // second Hashtable.Add would throw ArgumentException on the duplicate key.
                requiredStyle = BaseGrid.Styles.Add("BoldReadOnly");
                // Same LightGray back and Black border as ReadOnly, with the bold font added and
                // no fore color set.
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                // The Font is created once, when the look is first built, and stays with the
                // cached style for the life of the process. The size 8 is in points, the default
                // unit of Font.
                Font boldFont = new Font("Tahoma", 8, FontStyle.Bold);
                requiredStyle.Font = boldFont;
                StyleTable.Add("BoldReadOnly", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the CellStyle for Bool type values and read only.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getBoolReadOnlyStyle()
        {
            CellStyle requiredStyle = GetStyle("BoolReadOnly");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("BoolReadOnly");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                // A bool DataType makes the grid show the value as a checkbox. ImageAlign centers
                // that box in the cell.
                requiredStyle.DataType = typeof(bool);
                requiredStyle.ImageAlign = ImageAlignEnum.CenterCenter;
                StyleTable.Add("BoolReadOnly", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the CellStyle for Bool type values and Editable.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetBoolEditableStyle()
        {
            CellStyle requiredStyle = GetStyle("BoolEditable");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("BoolEditable");
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                // Same settings as BoolReadOnly except the White back color.
                requiredStyle.DataType = typeof(bool);
                requiredStyle.ImageAlign = ImageAlignEnum.CenterCenter;
                StyleTable.Add("BoolEditable", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the CellStyle for Tri State Bool type values and Editable.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetTriStateBoolEditableStyle()
        {
            CellStyle requiredStyle = GetStyle("TristateBoolEditable");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("TristateBoolEditable");
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                // DataType object, rather than bool, so the cell is not limited to true and false
                // and can keep a null value for the indeterminate state. BoolEditable uses bool
                // and has no third state.
                requiredStyle.DataType = typeof(object);
                requiredStyle.ImageAlign = ImageAlignEnum.CenterCenter;
                StyleTable.Add("TristateBoolEditable", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the CellStyle for Tri State Bool type values for non editable.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetTriStateBoolNonEditableStyle()
        {
            CellStyle requiredStyle = GetStyle("TristateBoolNonEditable");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("TristateBoolNonEditable");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                // Same object DataType and centered image as TristateBoolEditable. Only the
                // LightGray back color differs.
                requiredStyle.DataType = typeof(object);
                requiredStyle.ImageAlign = ImageAlignEnum.CenterCenter;
                StyleTable.Add("TristateBoolNonEditable", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates and returns the ReadOnly Threshold Title Style.
        /// </summary>
        private static CellStyle getReadOnlyThresholdTitleStyle()
        {
            CellStyle requiredStyle = GetStyle("ReadOnlyThresholdTitleStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("ReadOnlyThresholdTitleStyle");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("ReadOnlyThresholdTitleStyle", requiredStyle);
            }
            return requiredStyle;
        }
        
        /// <summary>
        /// Creates and return the ReadOnly Style for grid rows.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getReadOnlyStyle()
        {
            CellStyle requiredStyle = GetStyle("ReadOnly");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("ReadOnly");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("ReadOnly", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates and return the ReadOnly Style with white background for grid rows.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getReadOnlyWhiteBackGroundStyle()
        {
            CellStyle requiredStyle = GetStyle("ReadOnlyWhiteBackGround");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("ReadOnlyWhiteBackGround");
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("ReadOnlyWhiteBackGround", requiredStyle);
            }
            return requiredStyle;
        }      

        /// <summary>
        /// Creates and returns the Grid style with Editable State.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetEditableStyle()
        {
            CellStyle requiredStyle = GetStyle("Editable");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("Editable");
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                StyleTable.Add("Editable", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates and return the ReadOnly Style for number values.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getNumberReadOnlyStyle()
        {
            CellStyle requiredStyle = GetStyle("NumReadOnly");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("NumReadOnly");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.ForeColor = Color.Black;
                // Same settings as ReadOnlyThresholdTitleStyle, but cached under its own key. The
                // two are separate objects, and a change to one does not show in the other.
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("NumReadOnly", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the unChecked read only style with left aligned text and color.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getUncheckedReadOnlyStyle()
        {
            CellStyle requiredStyle = GetStyle("UnCheckedReadOnly");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("UnCheckedReadOnly");
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("UnCheckedReadOnly", requiredStyle);
            }

            // This line runs on every call, not only when the look is first built. Any TextAlign a
            // caller changed on the shared object is put back to LeftCenter each time this look is
            // fetched. None of the other builders here reset a property after a cache hit.
            requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
            return requiredStyle;
        }

        /// <summary>
        /// Returns the Editable style for number format.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetNumberEditableStyle()
        {
            CellStyle requiredStyle = GetStyle("NumEditable");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("NumEditable");
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("NumEditable", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Checked style with left align and a color.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetCheckedStyle()
        {
            CellStyle requiredStyle = GetStyle("Checked");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("Checked");
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("Checked", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the unChecked style with left align and a color.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetUnCheckedStyle()
        {
            CellStyle requiredStyle = GetStyle("UnChecked");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("UnChecked");
                // Gray text is the only difference from Checked. Both keep a Black border and
                // LeftCenter text.
                requiredStyle.ForeColor = Color.Gray;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("UnChecked", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the non editable unChecked style with left align and a color.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetNonEditableUnCheckedStyle()
        {
            CellStyle requiredStyle = GetStyle("NonEditableUnChecked");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("NonEditableUnChecked");
                requiredStyle.ForeColor = Color.Gray;
                requiredStyle.Border.Color = Color.Black;
                // Adds a LightGray back color to the UnChecked settings.
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("NonEditableUnChecked", requiredStyle);
            }
            return requiredStyle;
        }       

        /// <summary>
        /// Returns the Cell Style for double Values.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDoubleFormatStyle()
        {
            CellStyle requiredStyle = GetStyle("DoubleFormat");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("DoubleFormat");
                // Values with this look are handled as double. Text with a unit after the number
                // belongs in DoubleUnitFormat instead.
                requiredStyle.DataType = typeof(double);
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("DoubleFormat", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the Cell Style for string datatype valus with a unit.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDoubleFormatWithUnitStyle()
        {
            CellStyle requiredStyle = GetStyle("DoubleUnitFormat");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("DoubleUnitFormat");
                // DataType is string although the look is named for doubles. A value such as 2.5
                // mm keeps its unit text instead of being read as a number.
                requiredStyle.DataType = typeof(string);
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("DoubleUnitFormat", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Pass style with Backcolor as Lime Green.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetPassStyle()
        {
            CellStyle requiredStyle = GetStyle("PassStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("PassStyle");
                // LimeGreen back with Black text. StatusPassGreenStyle has the same back color but
                // leaves the text color unset.
                requiredStyle.BackColor = Color.LimeGreen;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("PassStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Fail style with Backcolor as Red.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetFailStyle()
        {
            CellStyle requiredStyle = GetStyle("FailStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("FailStyle");
                // Red back with White text so the text stays readable on red. The three aligned
                // Fail looks repeat these colors under their own keys, so each can be changed
                // alone.
                requiredStyle.BackColor = Color.Red;
                requiredStyle.ForeColor = Color.White;
                StyleTable.Add("FailStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Fail style with Back color as Red and alignment to left.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetFailStyleWithTextLeftAlign()
        {
            CellStyle requiredStyle = GetStyle("FailStyleWithTextLeftAlign");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("FailStyleWithTextLeftAlign");
                requiredStyle.BackColor = Color.Red;
                requiredStyle.ForeColor = Color.White;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("FailStyleWithTextLeftAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Fail style with Text aligned RHS
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetFailStyleWithTextRightAlign()
        {
            CellStyle requiredStyle = GetStyle("FailStyleWithTextRightAlign");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("FailStyleWithTextRightAlign");
                requiredStyle.BackColor = Color.Red;
                requiredStyle.ForeColor = Color.White;
                requiredStyle.TextAlign = TextAlignEnum.RightCenter;
                StyleTable.Add("FailStyleWithTextRightAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Fail style with Text center align
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetFailStyleWithTextCenterAlign()
        {
            // The key is spelled FailStyleWithTextCentertAlign in all three places. Any new lookup
            // of this look must use exactly that spelling.
            CellStyle requiredStyle = GetStyle("FailStyleWithTextCentertAlign");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("FailStyleWithTextCentertAlign");
                requiredStyle.BackColor = Color.Red;
                requiredStyle.ForeColor = Color.White;
                requiredStyle.TextAlign = TextAlignEnum.CenterCenter;
                StyleTable.Add("FailStyleWithTextCentertAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Warning style with Backcolor as Yellow.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetWarningStyle()
        {
            CellStyle requiredStyle = GetStyle("WarningStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("WarningStyle");
                // Yellow back with Black text. WarningStyleWithTextRightAlign repeats the colors
                // and adds RightCenter alignment.
                requiredStyle.BackColor = Color.Yellow;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("WarningStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Warning style with Text aligned - RHS
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetWarningStyleWithTextRightAlign()
        {
            CellStyle requiredStyle = GetStyle("WarningStyleWithTextRightAlign");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("WarningStyleWithTextRightAlign");
                requiredStyle.BackColor = Color.Yellow;
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.RightCenter;
                StyleTable.Add("WarningStyleWithTextRightAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Default style with Backcolor as White and ForeColor as Black.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDefaultStyleWithTextRightAlign()
        {
            CellStyle requiredStyle = GetStyle("DefaultStyleWithTextRightAlign");
            if (requiredStyle == null)
            {
                // TextAlign is set to RightCenter in this builder.
                requiredStyle = BaseGrid.Styles.Add("DefaultStyleWithTextRightAlign");
                requiredStyle.BackColor = Color.White;
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.RightCenter;
                StyleTable.Add("DefaultStyleWithTextRightAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Default style with Backcolor as White and ForeColor as Black.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDefaultStyle()
        {
            CellStyle requiredStyle = GetStyle("DefaultStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("DefaultStyle");
                requiredStyle.BackColor = Color.White;
                requiredStyle.ForeColor = Color.Black;
                // DefaultStyle, NORMAL STYLE and DefaultStyleWithTextRightAlign are built with the
                // same White back and Black text. They are still three distinct objects under
                // three keys.
                StyleTable.Add("DefaultStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Default style with Backcolor as White and ForeColor as Gray.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDefaultStyleWithForeColorDarkGray()
        {
            // The key is DefaultGrayStyle. It is a different key from GreyDefaultStyle, which
            // DefaultGreyStyle uses, so the two are separate looks with different colors.
            CellStyle requiredStyle = GetStyle("DefaultGrayStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("DefaultGrayStyle");
                requiredStyle.BackColor = Color.White;
                requiredStyle.ForeColor = Color.Gray;
                StyleTable.Add("DefaultGrayStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Fail style with ForeColor as Red.
        /// This Style is to be used for Status Fail Values.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetStatusFailStyle()
        {
            CellStyle requiredStyle = GetStyle("StatusFailStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("StatusFailStyle");
                // Red text only. Unlike FailStyle, the back color is left at the style default.
                requiredStyle.ForeColor = Color.Red;
                StyleTable.Add("StatusFailStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Pass style with ForeColor as Black.
        /// This Style is to be used for Status Pass values.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetStatusPassStyle()
        {
            CellStyle requiredStyle = GetStyle("StatusPassStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("StatusPassStyle");
                // Black text only. No back color is set, so this look does not turn the cell green
                // the way PassStyle does.
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("StatusPassStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// This style is used to highlight a pass status which has backcolor green.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetStatusForHighLightPassStyle()
        {
            CellStyle requiredStyle = GetStyle("HighLightStatusPassStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("HighLightStatusPassStyle");
                // Only ForeColor is set: White, for text drawn over a green back color. The green
                // itself is not part of this look.
                requiredStyle.ForeColor = Color.White;
                StyleTable.Add("HighLightStatusPassStyle", requiredStyle);
            }

            return requiredStyle;
        }

        /// <summary>
        /// Creates the Grey Default style with Backcolor as LightGray.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetDefaultGreyStyle()
        {
            CellStyle requiredStyle = GetStyle("GreyDefaultStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("GreyDefaultStyle");
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("GreyDefaultStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Title style with Font as 8 and style bold.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetTitleStyle()
        {
            CellStyle requiredStyle = GetStyle("TitleStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("TitleStyle");
                // A new Font with the same face, size and weight as the one in BoldReadOnly. It is
                // a separate object, so changing one leaves the other as it is.
                requiredStyle.Font = new Font("Tahoma", 8, FontStyle.Bold);
                requiredStyle.Border.Color = Color.Black;
                // BorderDirEnum.Both draws the border on both the horizontal and vertical cell
                // edges. The other looks leave Direction at its default.
                requiredStyle.Border.Direction = BorderDirEnum.Both;
                StyleTable.Add("TitleStyle", requiredStyle);
            }
            return requiredStyle;
        }
       
        /// <summary>
        /// Creates the Invalid value style with orange.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetInvalidValueStyle()
        {
            CellStyle requiredStyle = GetStyle("InvalidValue");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("InvalidValue");
                // Orange back with Black text. The key differs from SetAsReferenceStyle, so the
                // two looks are separate objects.
                requiredStyle.BackColor = Color.Orange;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("InvalidValue", requiredStyle);
            }
            return requiredStyle;
        }
      
        /// <summary>
        /// Creates the Reference Style with orange(to be used with setrefcolval button).
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetSetAsReferenceStyle()
        {
            CellStyle requiredStyle = GetStyle("SetAsReferenceStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("SetAsReferenceStyle");
                // Same Orange back color as InvalidValue, but only that is set. The text color is
                // left at the style default.
                requiredStyle.BackColor = Color.Orange;
                StyleTable.Add("SetAsReferenceStyle", requiredStyle);
            }
            return requiredStyle;
        }        

        /// <summary>
        /// Creates the Unknown Status style.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetStatusUnknownStyle()
        {
            CellStyle requiredStyle = GetStyle("StatusUnknownStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("StatusUnknownStyle");
                requiredStyle.ForeColor = Color.Black;
                // UserData is only carried on the style object, and the grid itself does not draw
                // it. The "---" appears only where other code reads it from this look and writes
                // it into a cell.
                requiredStyle.UserData = "---";
                StyleTable.Add("StatusUnknownStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates the Normal style with Backcolor as White and ForeColor as Black.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetNormalStyle()
        {
            // The key is in capitals and contains a space. Hashtable compares string keys
            // case-sensitively, so it must be written exactly like this everywhere.
            CellStyle requiredStyle = GetStyle("NORMAL STYLE");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("NORMAL STYLE");
                requiredStyle.BackColor = Color.White;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("NORMAL STYLE", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// This function looks for the required style from the stylesheet.
        /// </summary>
        /// <param name="requiredStyle">Name of the Style</param>
        /// <returns>Required style if it exists else null.</returns>
        private static CellStyle GetStyle(string requiredStyle)
        {
            // Null means the look has not been built yet, and each builder treats it as the signal
            // to create one. Hashtable throws ArgumentNullException on a null key, so the name
            // passed in must never be null.
            CellStyle myStyle = null;
            // The name here must be the same string the builder gives to StyleTable.Add. If the
            // two differ, the first call caches under the other key. The second call then misses
            // again and reaches StyleTable.Add with a key already present, which throws
            // ArgumentException. If a name is already used by another builder, this lookup returns
            // that builder's look, and its own settings are never applied.
            if (StyleTable.ContainsKey(requiredStyle))
            {
                myStyle = (CellStyle)StyleTable[requiredStyle];
            }

            return myStyle;
        }

        /// <summary>
        /// Gets the Pass with Backcolor as LimeGreen.
        /// Use only for back color. Add foreground as required.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetStatusPassGreenStyle()
        {
            CellStyle requiredStyle = GetStyle("StatusPassGreenStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("StatusPassGreenStyle");
                // Only BackColor is set. Fore color, border and alignment stay at the style
                // defaults.
                requiredStyle.BackColor = Color.LimeGreen;               
                StyleTable.Add("StatusPassGreenStyle", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Gets the TriState ReadOnly value Style.
        /// This style is used to display a Checkbox in the indeterminate/Null state.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetTriStateReadOnlyStyle()
        {
            // The key is spelled Tristate, with a lower-case s and a space before ReadOnly, and it
            // must match exactly.
            CellStyle requiredStyle = GetStyle("Tristate ReadOnly");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("Tristate ReadOnly");
                // White back color and LeftCenter text, unlike the LightGray back color of the
                // other ReadOnly looks.
                requiredStyle.BackColor = Color.White;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.ForeColor = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("Tristate ReadOnly", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the Editable style for number format with Graybackground.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetNumberEditableStyleWithGrayBackground()
        {
            CellStyle requiredStyle = GetStyle("NumEditableWithGrayBackGround");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("NumEditableWithGrayBackGround");
                // Same settings as NumEditable except the LightGray back color instead of White.
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.Border.Color = Color.Black;
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                StyleTable.Add("NumEditableWithGrayBackGround", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Returns the ReadOnly Left Align Style.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle getReadOnlyStyleLeftAlignStyle()
        {
            CellStyle requiredStyle = GetStyle("ReadOnlyLeftAlign");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("ReadOnlyLeftAlign");
                // No border color is set here. NumReadOnly otherwise has the same back color, text
                // color and alignment.
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                requiredStyle.BackColor = Color.LightGray;
                requiredStyle.ForeColor = Color.Black;
                StyleTable.Add("ReadOnlyLeftAlign", requiredStyle);
            }
            return requiredStyle;
        }

        /// <summary>
        /// Creates and return the Link text Style for grid rows.
        /// </summary>
        /// <returns>CellStyle</returns>
        private static CellStyle GetLinkStyle()
        {
            CellStyle requiredStyle = GetStyle("LinkStyle");
            if (requiredStyle == null)
            {
                requiredStyle = BaseGrid.Styles.Add("LinkStyle");
                requiredStyle.TextAlign = TextAlignEnum.LeftCenter;
                // Blue text is the only mark of a link here. No underline or other font change is
                // set.
                requiredStyle.ForeColor = Color.Blue;
                StyleTable.Add("LinkStyle", requiredStyle);
            }
            return requiredStyle;
        }
    }
}
