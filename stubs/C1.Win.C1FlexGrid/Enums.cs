// Stand-in for ComponentOne FlexGrid (not served): the enumerations its callers set on the grid, its rows and cells.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowFreezingEnum { None, Columns, Rows, Both }
    public enum AllowMergingEnum { None, Free, RestrictRows, RestrictCols, RestrictAll, FixedOnly, Spill, Nodes, Custom }
    public enum AllowResizingEnum { None, Columns, Rows, Both, ColumnsUniform, RowsUniform, BothUniform }
    public enum AllowSortingEnum { None, SingleColumn, MultiColumn }
    public enum AutoSearchEnum { None, FromTop, FromCursor }
    public enum BorderDirEnum { Both, Horizontal, Vertical }
    public enum CellStyleEnum { Normal, Alternate, Fixed, Highlight, Focus, Editor, Search, Frozen, NewRow, EmptyArea, SelectedColumnHeader, SelectedRowHeader, Subtotal0 }
    public enum CheckEnum { None, Checked, Unchecked, TSChecked, TSUnchecked, TSGrayed, Grayed }
    [Flags] public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum DropModeEnum { None, Manual, Automatic }
    [Flags] public enum EditFlags { None = 0, AutoSearch = 1, CycleOnDoubleClick = 2, MultiCheck = 4, All = 7, AllDefault = 3 }
    public enum FocusRectEnum { None, Light, Heavy, Solid, Inset, Raised }
    public enum HighLightEnum { Never, Always, WithFocus }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, TopLeft, ColumnResize, RowResize }
    public enum ImageAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, Scale, Stretch, Tile, Hide }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, Column, ColumnRange, ListBox, MultiRange, ByRow }
    public enum ShowThemedHeadersEnum { None, Rows, Columns, Both, Always }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2, UseColSort = 4, IgnoreCase = 8 }
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralTop, GeneralCenter, GeneralBottom }
    public enum KeyActionEnum { None, MoveDown, MoveAcross, MoveAcrossOut }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Light3D, XpThemes }
}

namespace C1.Win.C1FlexGrid
{
    public enum DisplayEnum { TextImage, TextOnly, ImageOnly, Overlay, Stack, None }
    [Flags] public enum ClearFlags { Content = 1, Style = 2, UserData = 4, All = 7 }
    public enum BorderStyleEnum { None, Flat, Double, Raised, Inset, Groove, Fillet, Dotted }
}
