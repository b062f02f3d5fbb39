// Stand-in for ComponentOne FlexGrid (not served): rows and columns, their collections, cell ranges, hit tests and
// the grid's event arguments. Rows and columns keep their own settings; a row keeps its cell values (or reads and
// writes the DataRowView it is bound to), so that data follow a row or column when it moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>What rows and columns share.</summary>
    public abstract class RowCol
    {
        private bool visible = true;
        private CellStyle style;
        internal C1FlexGridBase grid;

        public int Index { get; internal set; } = -1;
        // Visible, Height and Width set again to the same value lay nothing out anew: the grids set them while they paint.
        public bool Visible { get => visible; set { if (visible == value) return; visible = value; grid?.StructureChanged(); } }
        public object UserData { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowMerging { get; set; }
        public bool AllowResizing { get; set; } = true;
        public bool AllowDragging { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        public string Format { get; set; }
        private Type dataType;
        // The data type is held in the row's or column's own style, which setting it creates.
        public Type DataType { get => dataType; set { dataType = value; _ = StyleNew; } }
        public string ComboList { get; set; }
        public IDictionary DataMap { get; set; }
        public IDictionary ImageMap { get; set; }
        public bool ImageAndText { get; set; } = true;
        public Control Editor { get; set; }
        public TextAlignEnum TextAlign { get => Style?.TextAlign ?? TextAlignEnum.GeneralCenter; set => StyleNew.TextAlign = value; }
        public CellStyle Style { get => style; set { style = value; grid?.Invalidate(); } }
        public CellStyle StyleNew => style ?? (style = new CellStyle(null, grid?.Styles.Normal));
        // The style the row or column shows with (its own, on the Normal style); a change to it stays.
        public CellStyle StyleDisplay => StyleNew;
        internal CellStyle styleFixed;
        // The style the row's or column's fixed (header) cells show with, on the grid's Fixed style; a change to it stays.
        public CellStyle StyleFixedDisplay => styleFixed ?? (styleFixed = new CellStyle(null, grid?.Styles.Fixed));
        public TextAlignEnum TextAlignFixed { get => styleFixed?.TextAlign ?? TextAlignEnum.GeneralCenter; set => StyleFixedDisplay.TextAlign = value; }
        public abstract bool Selected { get; set; }
        public bool IsVisible => visible;
    }

    /// <summary>A row: its height, selection, values and bound data row.</summary>
    public class Row : RowCol
    {
        internal readonly Dictionary<Column, object> values = new Dictionary<Column, object>();
        internal bool selected;
        private int height = -1;

        public int Height { get => height; set { if (height == value) return; height = value; grid?.StructureChanged(); } }
        public int HeightDisplay { get => height < 0 ? (grid?.Rows.DefaultSize ?? 20) : height; set => Height = value; }
        /// <summary>The DataRowView of the bound data source this row shows (null when unbound).</summary>
        public object DataSource { get; internal set; }
        public int DataIndex { get; internal set; } = -1;
        public string Caption { get => this[0]?.ToString(); set => this[0] = value; }
        public override bool Selected { get => selected; set { selected = value; grid?.SelectionChanged(); } }
        public bool IsNode => NodeLevel >= 0;
        internal int NodeLevel = -1;
        /// <summary>The outline node this row heads (null for a plain row).</summary>
        public Node Node => IsNode ? new Node(this) : null;
        /// <summary>The row's bottom edge, in pixels from the top of the first row.</summary>
        public int Bottom { get { int y = 0; for (int i = 0; i <= Index; i++) if (grid.Rows[i].Visible) y += grid.Rows[i].HeightDisplay; return y; } }
        public object this[int col] { get => grid.GetData(Index, col); set => grid.SetData(Index, col, value); }
        // A column the grid does not hold reads as an empty cell's text (as does a cell range at column -1).
        public object this[string colName] { get => grid.Cols.IndexOf(colName) < 0 ? "" : grid.GetData(Index, colName); set => grid.SetData(Index, grid.Cols.IndexOf(colName), value); }
        public void Clear(ClearFlags flags) { if ((flags & ClearFlags.Content) != 0) values.Clear(); if ((flags & ClearFlags.Style) != 0) Style = null; }
    }

    /// <summary>A column: its name, caption, width, data type and sort order.</summary>
    public class Column : RowCol
    {
        private int width = -1;
        private string caption;
        internal bool selected;

        // An unnamed column's name is empty: the grids search every column's name (fixed ones too) for a part.
        public string Name { get; set; } = string.Empty;
        public string Caption { get => caption ?? Name; set { caption = value; grid?.Invalidate(); } }
        public int Width { get => width; set { if (width == value) return; width = value; grid?.StructureChanged(); } }
        public int WidthDisplay { get => width < 0 ? (grid?.Cols.DefaultSize ?? 80) : width; set => Width = value; }
        public SortFlags Sort { get; set; }
        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;
        public override bool Selected { get => selected; set { selected = value; grid?.Invalidate(); } }
        public object this[int row] { get => grid.GetData(row, Index); set => grid.SetData(row, Index, value); }
        /// <summary>The index of the data column this column shows (-1 when unbound).</summary>
        public int DataIndex => grid?.DataColumnIndex(Name) ?? -1;
        /// <summary>Moves the column to another position.</summary>
        public void Move(int index) => grid.Cols.Move(Index, index);
    }

    /// <summary>What the row and column collections share: count, fixed and frozen parts, default size.</summary>
    public abstract class RowColCollection<T> : IEnumerable<T>, IEnumerable where T : RowCol, new()
    {
        protected readonly List<T> items = new List<T>();
        internal readonly C1FlexGridBase grid;
        private int fixedCount = 1;

        internal RowColCollection(C1FlexGridBase grid) { this.grid = grid; }

        public int Count
        {
            get => items.Count;
            set
            {
                while (items.Count < value) { var t = new T(); Attach(t); items.Add(t); }
                while (items.Count > value) { items[items.Count - 1].grid = null; items.RemoveAt(items.Count - 1); }
                Changed();
            }
        }
        // On a bound grid the fixed rows or columns come before the bound ones: fewer fixed ones leave fewer in all.
        public int Fixed
        {
            get => fixedCount;
            set
            {
                int old = fixedCount;
                if (Count >= value && value < old && grid?.DataSource != null) RemoveRange(0, Math.Min(old - value, Count));
                fixedCount = value;
                if (Count < value) Count = value;
                else Changed();
            }
        }
        public int Frozen { get; set; }
        public int DefaultSize { get; set; }
        public int MinSize { get; set; }
        public int MaxSize { get; set; }
        public T this[int index] => items[index];
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        public T Add() { var t = new T(); Attach(t); items.Add(t); Changed(); return t; }
        public T Insert(int index) { var t = new T(); Attach(t); items.Insert(index, t); Changed(); return t; }
        public void Remove(int index) { items[index].grid = null; items.RemoveAt(index); Changed(); }
        public void Remove(T item) { if (items.Remove(item)) { item.grid = null; Changed(); } }
        // Fixed rows or columns removed leave fewer fixed ones.
        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count && index < items.Count; i++) { if (index < fixedCount) fixedCount--; items.RemoveAt(index); }
            Changed();
        }
        public void InsertRange(int index, int count) { for (int i = 0; i < count; i++) { var t = new T(); Attach(t); items.Insert(index, t); } Changed(); }
        public void Move(int oldIndex, int newIndex) { var t = items[oldIndex]; items.RemoveAt(oldIndex); items.Insert(newIndex, t); Changed(); }
        public void MoveRange(int index, int count, int newIndex) { for (int i = 0; i < count; i++) Move(index + i, newIndex + i); }
        public bool Contains(T item) => items.Contains(item);
        public int IndexOf(T item) => items.IndexOf(item);
        public void Clear() { Count = fixedCount; }

        protected virtual void Attach(T item) { item.grid = grid; }
        internal void Renumber() { for (int i = 0; i < items.Count; i++) items[i].Index = i; }
        protected void Changed() { Renumber(); grid.StructureChanged(); }
        internal void SetItems(IEnumerable<T> list) { items.Clear(); foreach (var t in list) { Attach(t); items.Add(t); } Changed(); }
    }

    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid) { DefaultSize = 20; }
        public RowCollection Selected
        {
            get { var r = new RowCollection(grid); r.items.AddRange(items.FindAll(x => x.selected)); return r; }
        }
        /// <summary>Inserts an outline node row at the level given.</summary>
        public Row InsertNode(int index, int level) { var row = Insert(index); row.NodeLevel = level; return row; }
        public Row AddNode(int level) { var row = Add(); row.NodeLevel = level; return row; }
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        internal ColumnCollection(C1FlexGridBase grid) : base(grid) { DefaultSize = 80; }
        public Column this[string name] => items.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(string name) { var c = this[name]; return c == null ? -1 : c.Index; }
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public Column Add(string name) { var c = Add(); c.Name = name; return c; }
    }

    /// <summary>A block of cells from (r1, c1) to (r2, c2): their data, style and check state.</summary>
    public class CellRange
    {
        internal C1FlexGridBase grid;
        public int r1, c1, r2, c2;

        public CellRange() { r1 = c1 = r2 = c2 = -1; }
        internal CellRange(C1FlexGridBase grid, int r1, int c1, int r2, int c2) { this.grid = grid; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; }

        public int TopRow => Math.Min(r1, r2);
        public int BottomRow => Math.Max(r1, r2);
        public int LeftCol => Math.Min(c1, c2);
        public int RightCol => Math.Max(c1, c2);
        public bool IsValid => grid != null && r1 >= 0 && c1 >= 0 && r2 >= 0 && c2 >= 0 && BottomRow < grid.Rows.Count && RightCol < grid.Cols.Count;
        public bool IsSingleCell => r1 == r2 && c1 == c2;
        public bool Contains(int row, int col) => row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol;
        public bool ContainsRow(int row) => row >= TopRow && row <= BottomRow;
        public bool ContainsCol(int col) => col >= LeftCol && col <= RightCol;
        public void Normalize() { int t = TopRow, b = BottomRow, l = LeftCol, r = RightCol; r1 = t; r2 = b; c1 = l; c2 = r; }

        /// <summary>The top-left cell's value; setting it sets every cell of the range.</summary>
        public object Data
        {
            get => LeftCol < 0 ? "" : grid.GetData(TopRow, LeftCol);
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetData(r, c, value); }
        }
        public string DataDisplay => grid.GetDataDisplay(TopRow, LeftCol);
        public string Clip
        {
            get
            {
                var lines = new List<string>();
                for (int r = TopRow; r <= BottomRow; r++)
                {
                    var cells = new List<string>();
                    for (int c = LeftCol; c <= RightCol; c++) cells.Add(grid.GetDataDisplay(r, c));
                    lines.Add(string.Join("\t", cells));
                }
                return string.Join("\r", lines);
            }
        }
        /// <summary>The style of the top-left cell (null when it has none); setting it sets every cell's.</summary>
        public CellStyle Style
        {
            get => grid.GetCellStyle(TopRow, LeftCol);
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetCellStyle(r, c, value); }
        }
        /// <summary>A new style of the range's own, based on the top-left cell's.</summary>
        public CellStyle StyleNew
        {
            get
            {
                var own = grid.GetCellStyle(TopRow, LeftCol);
                if (own != null && own.Name == null) { Style = own; return own; }
                var s = new CellStyle(null, own ?? grid.Styles.Normal);
                Style = s;
                return s;
            }
        }
        public CellStyle StyleDisplay => grid.GetCellStyleDisplay(TopRow, LeftCol);
        public CheckEnum Checkbox
        {
            get => grid.GetCellCheck(TopRow, LeftCol);
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetCellCheck(r, c, value); }
        }
        public Image Image
        {
            get => grid.GetCellImage(TopRow, LeftCol);
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetCellImage(r, c, value); }
        }
        public object UserData
        {
            get => grid.GetUserData(TopRow, LeftCol);
            set { for (int r = TopRow; r <= BottomRow; r++) for (int c = LeftCol; c <= RightCol; c++) grid.SetUserData(r, c, value); }
        }
        public void Clear(ClearFlags flags)
        {
            for (int r = TopRow; r <= BottomRow; r++)
                for (int c = LeftCol; c <= RightCol; c++)
                {
                    if ((flags & ClearFlags.Content) != 0) grid.SetData(r, c, null);
                    if ((flags & ClearFlags.Style) != 0) grid.SetCellStyle(r, c, (CellStyle)null);
                    if ((flags & ClearFlags.UserData) != 0) grid.SetUserData(r, c, null);
                }
        }
    }

    /// <summary>An outline node: a row with a level, and the rows under it up to the next node of its level or higher.</summary>
    public class Node
    {
        internal Node(Row row) { Row = row; }
        public Row Row { get; }
        public int Level => Row.NodeLevel;
        /// <summary>The rows under the node (its child nodes and their rows).</summary>
        public int Children
        {
            get
            {
                var rows = Row.grid.Rows; int count = 0;
                for (int i = Row.Index + 1; i < rows.Count && !(rows[i].IsNode && rows[i].NodeLevel <= Level); i++) if (rows[i].IsNode && rows[i].NodeLevel == Level + 1) count++;
                return count;
            }
        }
        /// <summary>The node's row and all rows under it, across all columns.</summary>
        public CellRange GetCellRange()
        {
            var rows = Row.grid.Rows; int last = Row.Index;
            while (last + 1 < rows.Count && !(rows[last + 1].IsNode && rows[last + 1].NodeLevel <= Level)) last++;
            return Row.grid.GetCellRange(Row.Index, 0, last, Row.grid.Cols.Count - 1);
        }
        public bool Expanded { get => true; set { } }
        public bool Collapsed { get => false; set { } }
    }

    /// <summary>What lies under a point of the grid.</summary>
    public class HitTestInfo
    {
        internal HitTestInfo(HitTestTypeEnum type, int row, int column, int x, int y) { Type = type; Row = row; Column = column; X = x; Y = y; }
        public HitTestTypeEnum Type { get; }
        public int Row { get; }
        public int Column { get; }
        public int X { get; }
        public int Y { get; }
        public Point Point => new Point(X, Y);
    }

    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
    public delegate void DragRowColEventHandler(object sender, DragRowColEventArgs e);
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);
    public delegate void GridChangedEventHandler(object sender, GridChangedEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }
    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }
    public class ValidateEditEventArgs : RowColEventArgs
    {
        public ValidateEditEventArgs(int row, int col, CheckEnum check) : base(row, col) { Checkbox = check; }
        public CheckEnum Checkbox { get; }
    }
    public class KeyPressEditEventArgs : KeyPressEventArgs
    {
        public KeyPressEditEventArgs(int row, int col, char key) : base(key) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }
    public class KeyEditEventArgs : KeyEventArgs
    {
        public KeyEditEventArgs(int row, int col, Keys keys) : base(keys) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }
    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }
    }
    public class DragRowColEventArgs : EventArgs
    {
        public DragRowColEventArgs(int col, int position) { Col = col; Row = col; Position = position; }
        public int Col { get; }
        public int Row { get; }
        public int Position { get; set; }
        public bool Cancel { get; set; }
    }
    public class BeforeMouseDownEventArgs : MouseEventArgs
    {
        public BeforeMouseDownEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }
        public bool Cancel { get; set; }
    }
    public class GridChangedEventArgs : EventArgs
    {
        public GridChangedEventArgs(int r1, int c1) { R1 = r1; C1 = c1; }
        public int R1 { get; }
        public int C1 { get; }
    }

    /// <summary>A cell to draw: the caller may draw it, or change its text, image or style and let the grid draw it.</summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGridBase grid;
        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics g, int row, int col, CellStyle style, Rectangle bounds, string text, Image image)
        {
            this.grid = grid; Graphics = g; Row = row; Col = col; Style = style; Bounds = bounds; Text = text; Image = image;
        }
        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle Bounds { get; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Handled { get; set; }
        internal DrawCellFlags Drawn;
        /// <summary>Draws the parts asked for now (background, border, content) with the current text, image and style.</summary>
        public void DrawCell(DrawCellFlags flags)
        {
            grid.PaintCell(Graphics, Bounds, Style, Text, Image, grid.GetCellCheck(Row, Col), flags);
            Drawn |= flags;
        }
        public void DrawCell() => DrawCell(DrawCellFlags.All);
    }
}
