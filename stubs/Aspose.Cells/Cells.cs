// Stand-in for Aspose.Cells (commercial, not served): cells, rows, columns, ranges and the search in a sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Aspose.Cells
{
    public enum LookAtType { Contains, EntireContent, StartWith, EndWith }

    public enum LookInType { Values, Formulas, OnlyFormulas, Comments }

    public enum ShiftType { Down, Left, None, Right, Up }

    public enum PasteType { All, Values, Formats, ColumnWidths }

    public class PasteOptions
    {
        public PasteType PasteType { get; set; }
    }

    public struct CellArea
    {
        public int StartRow;
        public int StartColumn;
        public int EndRow;
        public int EndColumn;

        public static CellArea CreateCellArea(int startRow, int startColumn, int endRow, int endColumn)
        {
            return new CellArea { StartRow = startRow, StartColumn = startColumn, EndRow = endRow, EndColumn = endColumn };
        }

        internal bool Contains(int row, int column) => row >= StartRow && row <= EndRow && column >= StartColumn && column <= EndColumn;
    }

    public class FindOptions
    {
        internal CellArea? Area;

        public LookAtType LookAtType { get; set; } = LookAtType.Contains;

        public LookInType LookInType { get; set; } = LookInType.Values;

        /// <summary>True (the default) searches forward (row by row) from the previous cell.</summary>
        public bool SearchNext { get; set; } = true;

        public bool CaseSensitive { get; set; }

        public void SetRange(CellArea area)
        {
            Area = area;
        }
    }

    public class Cell
    {
        private object value;

        internal Cell(Cells owner, int row, int column)
        {
            Owner = owner;
            Row = row;
            Column = column;
        }

        internal Cells Owner { get; }

        internal Style StyleValue { get; set; }

        public Worksheet Worksheet => Owner.Worksheet;

        public int Row { get; internal set; }

        public int Column { get; internal set; }

        public string Name => CellsHelper.CellIndexToName(Row, Column);

        public object Value
        {
            get { return value; }
            set { this.value = value is string text && text.Length == 0 ? text : value; }
        }

        public string StringValue => Value == null ? string.Empty : Convert.ToString(Value, CultureInfo.CurrentCulture);

        public string Formula { get; set; }

        public bool IsFormula => !string.IsNullOrEmpty(Formula);

        public bool IsMerged => Owner.MergedAreaOf(Row, Column).HasValue;

        public CellValueType Type => Value == null ? CellValueType.IsNull : Value is string ? CellValueType.IsString : Value is bool ? CellValueType.IsBool : Value is DateTime ? CellValueType.IsDateTime : CellValueType.IsNumeric;

        public void PutValue(object newValue)
        {
            Value = newValue;
        }

        public void PutValue(string text, bool isConverted)
        {
            double number;
            Value = isConverted && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ? (object)number : text;
        }

        public void SetFormula(string formula, object result)
        {
            Formula = formula;
            Value = result;
        }

        public Style GetStyle() => (StyleValue ?? new Style()).Clone();

        public Style GetDisplayStyle() => GetStyle();

        public void SetStyle(Style style)
        {
            StyleValue = style?.Clone();
        }

        public void SetStyle(Style style, StyleFlag flag)
        {
            StyleValue = GetStyle().Apply(style, flag);
        }

        public Range GetMergedRange()
        {
            var area = Owner.MergedAreaOf(Row, Column);
            return area.HasValue ? Owner.CreateRange(area.Value.StartRow, area.Value.StartColumn, area.Value.EndRow - area.Value.StartRow + 1, area.Value.EndColumn - area.Value.StartColumn + 1) : null;
        }

        /// <summary>Takes the value, formula and style of another cell.</summary>
        public void Copy(Cell source)
        {
            Value = source.Value;
            Formula = source.Formula;
            StyleValue = source.StyleValue?.Clone();
        }

        public override string ToString() => Name + ": " + StringValue;
    }

    public enum CellValueType { IsBool, IsDateTime, IsError, IsNull, IsNumeric, IsString, IsUnknown }

    public class Row
    {
        private readonly Cells cells;

        internal Row(Cells cells, int index)
        {
            this.cells = cells;
            Index = index;
        }

        public int Index { get; }

        public bool IsHidden
        {
            get { return cells.HiddenRows.Contains(Index); }
            set { if (value) cells.HiddenRows.Add(Index); else cells.HiddenRows.Remove(Index); }
        }

        public double Height
        {
            get { double h; return cells.RowHeights.TryGetValue(Index, out h) ? h : Cells.StandardHeight; }
            set { cells.RowHeights[Index] = value; }
        }

        public Cell FirstCell => cells.CellsOfRow(Index).FirstOrDefault();

        public Cell LastCell => cells.CellsOfRow(Index).LastOrDefault();

        public Cell GetCellOrNull(int column) => cells.Find(Index, column);
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly Cells cells;

        internal RowCollection(Cells cells)
        {
            this.cells = cells;
        }

        /// <summary>The rows in use: up to the last row that holds a cell.</summary>
        public int Count => cells.MaxRow + 1;

        public Row this[int index] => new Row(cells, index);

        public IEnumerator<Row> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Column
    {
        private readonly Cells cells;

        internal Column(Cells cells, int index)
        {
            this.cells = cells;
            Index = index;
        }

        public int Index { get; }

        public bool IsHidden
        {
            get { return cells.HiddenColumns.Contains(Index); }
            set { if (value) cells.HiddenColumns.Add(Index); else cells.HiddenColumns.Remove(Index); }
        }

        public double Width
        {
            get { double w; return cells.ColumnWidths.TryGetValue(Index, out w) ? w : Cells.StandardWidth; }
            set { cells.ColumnWidths[Index] = value; }
        }
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly Cells cells;

        internal ColumnCollection(Cells cells)
        {
            this.cells = cells;
        }

        public int Count => cells.MaxColumn + 1;

        public Column this[int index] => new Column(cells, index);

        public IEnumerator<Column> GetEnumerator()
        {
            for (var i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The cells of a sheet, kept by (row, column), with the merged areas, row heights and column widths.</summary>
    public class Cells : IEnumerable<Cell>
    {
        internal const double StandardHeight = 15;
        internal const double StandardWidth = 8.43;

        private SortedDictionary<long, Cell> map = new SortedDictionary<long, Cell>();

        internal Cells(Worksheet worksheet)
        {
            Worksheet = worksheet;
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
        }

        internal List<CellArea> MergedAreas { get; private set; } = new List<CellArea>();
        internal HashSet<int> HiddenRows { get; private set; } = new HashSet<int>();
        internal HashSet<int> HiddenColumns { get; private set; } = new HashSet<int>();
        internal Dictionary<int, double> RowHeights { get; private set; } = new Dictionary<int, double>();
        internal Dictionary<int, double> ColumnWidths { get; private set; } = new Dictionary<int, double>();

        public Worksheet Worksheet { get; }

        public RowCollection Rows { get; }

        public ColumnCollection Columns { get; }

        public Cell this[int row, int column] => GetCell(row, column);

        public Cell this[string cellName]
        {
            get
            {
                int row, column;
                CellsHelper.CellNameToIndex(cellName, out row, out column);
                return GetCell(row, column);
            }
        }

        public int Count => map.Count;

        public int MaxRow => map.Count == 0 ? -1 : map.Values.Max(c => c.Row);

        public int MaxColumn => map.Count == 0 ? -1 : map.Values.Max(c => c.Column);

        public int MinRow => map.Count == 0 ? -1 : map.Values.Min(c => c.Row);

        public int MinColumn => map.Count == 0 ? -1 : map.Values.Min(c => c.Column);

        public int MaxDataRow => DataCells.Any() ? DataCells.Max(c => c.Row) : -1;

        public int MaxDataColumn => DataCells.Any() ? DataCells.Max(c => c.Column) : -1;

        public int MinDataRow => DataCells.Any() ? DataCells.Min(c => c.Row) : -1;

        public int MinDataColumn => DataCells.Any() ? DataCells.Min(c => c.Column) : -1;

        public Cell FirstCell => map.Values.FirstOrDefault();

        public Cell LastCell => map.Values.LastOrDefault();

        /// <summary>The range from A1 to the last row and column in use.</summary>
        public Range MaxDisplayRange => map.Count == 0 ? null : CreateRange(0, 0, MaxRow + 1, MaxColumn + 1);

        public ArrayList MergedCells => new ArrayList(MergedAreas);

        private IEnumerable<Cell> DataCells => map.Values.Where(c => c.Value != null && !(c.Value is string s && s.Length == 0));

        private static long Key(int row, int column) => ((long)row << 20) | (uint)column;

        public Cell GetCell(int row, int column)
        {
            Cell cell;
            if (!map.TryGetValue(Key(row, column), out cell))
            {
                cell = new Cell(this, row, column);
                map[Key(row, column)] = cell;
            }

            return cell;
        }

        internal Cell Find(int row, int column)
        {
            Cell cell;
            return map.TryGetValue(Key(row, column), out cell) ? cell : null;
        }

        public Style GetCellStyle(int row, int column) => (Find(row, column)?.StyleValue ?? new Style()).Clone();

        public Row GetRow(int row) => Rows[row];

        internal IEnumerable<Cell> CellsOfRow(int row) => map.Values.Where(c => c.Row == row).OrderBy(c => c.Column);

        public double GetRowHeight(int row) => Rows[row].Height;

        public int GetRowHeightPixel(int row) => (int)Math.Round(Rows[row].Height * 96 / 72);

        public double GetColumnWidth(int column) => Columns[column].Width;

        public int GetColumnWidthPixel(int column) => (int)Math.Round(Columns[column].Width * 7 + 5);

        public void SetRowHeight(int row, double height) => Rows[row].Height = height;

        public void SetColumnWidth(int column, double width) => Columns[column].Width = width;

        public bool IsBlankColumn(int column) => !DataCells.Any(c => c.Column == column);

        internal CellArea? MergedAreaOf(int row, int column)
        {
            foreach (var area in MergedAreas)
            {
                if (area.Contains(row, column))
                {
                    return area;
                }
            }

            return null;
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var area = new CellArea { StartRow = firstRow, StartColumn = firstColumn, EndRow = firstRow + totalRows - 1, EndColumn = firstColumn + totalColumns - 1 };
            MergedAreas.RemoveAll(a => Overlaps(a, area));
            if (totalRows > 1 || totalColumns > 1)
            {
                MergedAreas.Add(area);
            }
        }

        public void UnMerge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var area = new CellArea { StartRow = firstRow, StartColumn = firstColumn, EndRow = firstRow + totalRows - 1, EndColumn = firstColumn + totalColumns - 1 };
            MergedAreas.RemoveAll(a => Overlaps(a, area));
        }

        private static bool Overlaps(CellArea a, CellArea b) => a.StartRow <= b.EndRow && b.StartRow <= a.EndRow && a.StartColumn <= b.EndColumn && b.StartColumn <= a.EndColumn;

        public Range CreateRange(int firstRow, int firstColumn, int totalRows, int totalColumns) => new Range(this, firstRow, firstColumn, totalRows, totalColumns);

        public Range CreateRange(string upperLeftCell, string lowerRightCell)
        {
            int r1, c1, r2, c2;
            CellsHelper.CellNameToIndex(upperLeftCell, out r1, out c1);
            CellsHelper.CellNameToIndex(lowerRightCell, out r2, out c2);
            return CreateRange(Math.Min(r1, r2), Math.Min(c1, c2), Math.Abs(r2 - r1) + 1, Math.Abs(c2 - c1) + 1);
        }

        /// <summary>A range by its address, "B2:D5" or "B2" (dollar signs and a sheet name are ignored).</summary>
        public Range CreateRange(string address)
        {
            address = address.Substring(address.LastIndexOf('!') + 1).Replace("$", string.Empty);
            var parts = address.Split(':');
            return CreateRange(parts[0], parts.Length > 1 ? parts[1] : parts[0]);
        }

        public Range CreateRange(int firstIndex, int number, bool isVertical)
        {
            return isVertical ? CreateRange(0, firstIndex, MaxRow + 1, number) : CreateRange(firstIndex, 0, number, MaxColumn + 1);
        }

        /// <summary>
        /// The first cell after previousCell (or from the start of the area) whose text, or formula where the
        /// options look in formulas, matches what is sought; null when there is none.
        /// </summary>
        public Cell Find(object what, Cell previousCell, FindOptions options)
        {
            options = options ?? new FindOptions();
            var sought = Convert.ToString(what, CultureInfo.CurrentCulture) ?? string.Empty;
            var comparison = options.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            IEnumerable<Cell> candidates = map.Values;
            if (!options.SearchNext)
            {
                candidates = candidates.Reverse();
            }

            var started = previousCell == null;
            foreach (var cell in candidates.ToList())
            {
                if (!started)
                {
                    started = cell.Row == previousCell.Row && cell.Column == previousCell.Column;
                    continue;
                }

                if (options.Area.HasValue && !options.Area.Value.Contains(cell.Row, cell.Column))
                {
                    continue;
                }

                var text = (options.LookInType == LookInType.Formulas || options.LookInType == LookInType.OnlyFormulas) && cell.IsFormula ? cell.Formula : cell.StringValue;
                if (options.LookInType == LookInType.OnlyFormulas && !cell.IsFormula)
                {
                    continue;
                }

                if (Matches(text, sought, options.LookAtType, comparison))
                {
                    return cell;
                }
            }

            return null;
        }

        private static bool Matches(string text, string sought, LookAtType lookAt, StringComparison comparison)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            switch (lookAt)
            {
                case LookAtType.EntireContent:
                    return string.Equals(text, sought, comparison);
                case LookAtType.StartWith:
                    return text.StartsWith(sought, comparison);
                case LookAtType.EndWith:
                    return text.EndsWith(sought, comparison);
                default:
                    return text.IndexOf(sought, comparison) >= 0;
            }
        }

        public void InsertRow(int rowIndex) => InsertRows(rowIndex, 1);

        public void InsertRows(int rowIndex, int totalRows) => InsertRows(rowIndex, totalRows, true);

        /// <summary>Inserts rows before rowIndex: the cells, merged areas, heights and pictures below move down.</summary>
        public void InsertRows(int rowIndex, int totalRows, bool updateReference)
        {
            Shift(c => c.Row >= rowIndex, c => c.Row += totalRows);
            MergedAreas = MergedAreas.Select(a => a.StartRow >= rowIndex ? new CellArea { StartRow = a.StartRow + totalRows, EndRow = a.EndRow + totalRows, StartColumn = a.StartColumn, EndColumn = a.EndColumn } : a.EndRow >= rowIndex ? new CellArea { StartRow = a.StartRow, EndRow = a.EndRow + totalRows, StartColumn = a.StartColumn, EndColumn = a.EndColumn } : a).ToList();
            HiddenRows = new HashSet<int>(HiddenRows.Select(r => r >= rowIndex ? r + totalRows : r));
            RowHeights = RowHeights.ToDictionary(p => p.Key >= rowIndex ? p.Key + totalRows : p.Key, p => p.Value);
            Worksheet.Pictures.ShiftRows(rowIndex, totalRows);
            Worksheet.ListObjects.ShiftRows(rowIndex, totalRows);
        }

        public void DeleteRow(int rowIndex) => DeleteRows(rowIndex, 1);

        public void DeleteRows(int rowIndex, int totalRows) => DeleteRows(rowIndex, totalRows, true);

        public void DeleteRows(int rowIndex, int totalRows, bool updateReference)
        {
            foreach (var cell in map.Values.Where(c => c.Row >= rowIndex && c.Row < rowIndex + totalRows).ToList())
            {
                map.Remove(Key(cell.Row, cell.Column));
            }

            Shift(c => c.Row >= rowIndex + totalRows, c => c.Row -= totalRows);
            MergedAreas = MergedAreas.Where(a => a.StartRow < rowIndex || a.StartRow >= rowIndex + totalRows).Select(a => a.StartRow >= rowIndex + totalRows ? new CellArea { StartRow = a.StartRow - totalRows, EndRow = a.EndRow - totalRows, StartColumn = a.StartColumn, EndColumn = a.EndColumn } : a.EndRow >= rowIndex ? new CellArea { StartRow = a.StartRow, EndRow = Math.Max(a.StartRow, a.EndRow - totalRows), StartColumn = a.StartColumn, EndColumn = a.EndColumn } : a).ToList();
            HiddenRows = new HashSet<int>(HiddenRows.Where(r => r < rowIndex || r >= rowIndex + totalRows).Select(r => r >= rowIndex ? r - totalRows : r));
            RowHeights = RowHeights.Where(p => p.Key < rowIndex || p.Key >= rowIndex + totalRows).ToDictionary(p => p.Key >= rowIndex ? p.Key - totalRows : p.Key, p => p.Value);
            Worksheet.Pictures.ShiftRows(rowIndex, -totalRows);
            Worksheet.ListObjects.ShiftRows(rowIndex, -totalRows);
        }

        public void InsertColumn(int columnIndex) => InsertColumns(columnIndex, 1);

        public void InsertColumns(int columnIndex, int totalColumns)
        {
            Shift(c => c.Column >= columnIndex, c => c.Column += totalColumns);
            MergedAreas = MergedAreas.Select(a => a.StartColumn >= columnIndex ? new CellArea { StartRow = a.StartRow, EndRow = a.EndRow, StartColumn = a.StartColumn + totalColumns, EndColumn = a.EndColumn + totalColumns } : a.EndColumn >= columnIndex ? new CellArea { StartRow = a.StartRow, EndRow = a.EndRow, StartColumn = a.StartColumn, EndColumn = a.EndColumn + totalColumns } : a).ToList();
            HiddenColumns = new HashSet<int>(HiddenColumns.Select(c => c >= columnIndex ? c + totalColumns : c));
            ColumnWidths = ColumnWidths.ToDictionary(p => p.Key >= columnIndex ? p.Key + totalColumns : p.Key, p => p.Value);
        }

        public void DeleteColumn(int columnIndex) => DeleteColumns(columnIndex, 1, true);

        public void DeleteColumns(int columnIndex, int totalColumns, bool updateReference)
        {
            foreach (var cell in map.Values.Where(c => c.Column >= columnIndex && c.Column < columnIndex + totalColumns).ToList())
            {
                map.Remove(Key(cell.Row, cell.Column));
            }

            Shift(c => c.Column >= columnIndex + totalColumns, c => c.Column -= totalColumns);
            MergedAreas = MergedAreas.Where(a => a.StartColumn < columnIndex || a.StartColumn >= columnIndex + totalColumns).Select(a => a.StartColumn >= columnIndex + totalColumns ? new CellArea { StartRow = a.StartRow, EndRow = a.EndRow, StartColumn = a.StartColumn - totalColumns, EndColumn = a.EndColumn - totalColumns } : a.EndColumn >= columnIndex ? new CellArea { StartRow = a.StartRow, EndRow = a.EndRow, StartColumn = a.StartColumn, EndColumn = Math.Max(a.StartColumn, a.EndColumn - totalColumns) } : a).ToList();
            HiddenColumns = new HashSet<int>(HiddenColumns.Where(c => c < columnIndex || c >= columnIndex + totalColumns).Select(c => c >= columnIndex ? c - totalColumns : c));
            ColumnWidths = ColumnWidths.Where(p => p.Key < columnIndex || p.Key >= columnIndex + totalColumns).ToDictionary(p => p.Key >= columnIndex ? p.Key - totalColumns : p.Key, p => p.Value);
        }

        /// <summary>Inserts blank cells in the area, moving the cells beside it right (or those below it down).</summary>
        public void InsertRange(CellArea area, ShiftType shiftType)
        {
            var rows = area.EndRow - area.StartRow + 1;
            var columns = area.EndColumn - area.StartColumn + 1;
            if (shiftType == ShiftType.Down)
            {
                Shift(c => c.Row >= area.StartRow && c.Column >= area.StartColumn && c.Column <= area.EndColumn, c => c.Row += rows);
            }
            else
            {
                Shift(c => c.Column >= area.StartColumn && c.Row >= area.StartRow && c.Row <= area.EndRow, c => c.Column += columns);
            }
        }

        public void InsertRange(CellArea area, int shiftNumber, ShiftType shiftType, bool updateReference)
        {
            InsertRange(area, shiftType);
        }

        public void DeleteRange(int startRow, int startColumn, int endRow, int endColumn, ShiftType shiftType)
        {
            var area = new CellArea { StartRow = startRow, StartColumn = startColumn, EndRow = endRow, EndColumn = endColumn };
            foreach (var cell in map.Values.Where(c => area.Contains(c.Row, c.Column)).ToList())
            {
                map.Remove(Key(cell.Row, cell.Column));
            }

            if (shiftType == ShiftType.Up)
            {
                Shift(c => c.Row > endRow && c.Column >= startColumn && c.Column <= endColumn, c => c.Row -= endRow - startRow + 1);
            }
            else if (shiftType == ShiftType.Left)
            {
                Shift(c => c.Column > endColumn && c.Row >= startRow && c.Row <= endRow, c => c.Column -= endColumn - startColumn + 1);
            }
        }

        public void ClearContents(int startRow, int startColumn, int endRow, int endColumn)
        {
            foreach (var cell in map.Values.Where(c => c.Row >= startRow && c.Row <= endRow && c.Column >= startColumn && c.Column <= endColumn))
            {
                cell.Value = null;
                cell.Formula = null;
            }
        }

        public void ClearContents(CellArea area) => ClearContents(area.StartRow, area.StartColumn, area.EndRow, area.EndColumn);

        /// <summary>Copies a row of a sheet (values, formulas, styles, merged areas and height) onto a row here.</summary>
        public void CopyRow(Cells sourceCells, int sourceRowIndex, int destinationRowIndex) => CopyRows(sourceCells, sourceRowIndex, destinationRowIndex, 1);

        public void CopyRows(Cells sourceCells, int sourceRowIndex, int destinationRowIndex, int rowNumber)
        {
            var sourceRows = sourceCells.map.Values.Where(c => c.Row >= sourceRowIndex && c.Row < sourceRowIndex + rowNumber).Select(c => new { c.Row, c.Column, c.Value, c.Formula, Style = c.StyleValue?.Clone() }).ToList();
            var areas = sourceCells.MergedAreas.Where(a => a.StartRow >= sourceRowIndex && a.EndRow < sourceRowIndex + rowNumber).ToList();
            var heights = Enumerable.Range(sourceRowIndex, rowNumber).Where(r => sourceCells.RowHeights.ContainsKey(r)).ToDictionary(r => r, r => sourceCells.RowHeights[r]);
            foreach (var cell in map.Values.Where(c => c.Row >= destinationRowIndex && c.Row < destinationRowIndex + rowNumber))
            {
                cell.Value = null;
                cell.Formula = null;
                cell.StyleValue = null;
            }

            var offset = destinationRowIndex - sourceRowIndex;
            foreach (var source in sourceRows)
            {
                var cell = GetCell(source.Row + offset, source.Column);
                cell.Value = source.Value;
                cell.Formula = source.Formula;
                cell.StyleValue = source.Style;
            }

            foreach (var area in areas)
            {
                Merge(area.StartRow + offset, area.StartColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
            }

            foreach (var height in heights)
            {
                RowHeights[height.Key + offset] = height.Value;
            }
        }

        internal void CopyFrom(Cells source)
        {
            map.Clear();
            foreach (var cell in source.map.Values)
            {
                GetCell(cell.Row, cell.Column).Copy(cell);
            }

            MergedAreas = source.MergedAreas.ToList();
            HiddenRows = new HashSet<int>(source.HiddenRows);
            HiddenColumns = new HashSet<int>(source.HiddenColumns);
            RowHeights = new Dictionary<int, double>(source.RowHeights);
            ColumnWidths = new Dictionary<int, double>(source.ColumnWidths);
        }

        private void Shift(Func<Cell, bool> which, Action<Cell> move)
        {
            var moving = map.Values.Where(which).ToList();
            foreach (var cell in moving)
            {
                map.Remove(Key(cell.Row, cell.Column));
            }

            foreach (var cell in moving)
            {
                move(cell);
                map[Key(cell.Row, cell.Column)] = cell;
            }
        }

        public IEnumerator<Cell> GetEnumerator() => map.Values.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A block of cells of a sheet.</summary>
    public class Range : IEnumerable
    {
        private readonly Cells cells;

        internal Range(Cells cells, int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            this.cells = cells;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int FirstRow { get; }
        public int FirstColumn { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }
        public int Count => RowCount * ColumnCount;
        public string Name { get; set; }
        public Worksheet Worksheet => cells.Worksheet;

        public string Address => CellsHelper.CellIndexToName(FirstRow, FirstColumn) + ":" + CellsHelper.CellIndexToName(FirstRow + RowCount - 1, FirstColumn + ColumnCount - 1);

        public string RefersTo => "='" + Worksheet.Name + "'!" + Regex.Replace(Address, "([A-Z]+)([0-9]+)", "$$$1$$$2");

        /// <summary>The cell at (row, column) counted from the range's first cell.</summary>
        public Cell this[int row, int column] => cells.GetCell(FirstRow + row, FirstColumn + column);

        /// <summary>The value of the first cell; setting it sets every cell of the range.</summary>
        public object Value
        {
            get { return this[0, 0].Value; }
            set
            {
                foreach (Cell cell in this)
                {
                    cell.Value = value;
                }
            }
        }

        public void Merge() => cells.Merge(FirstRow, FirstColumn, RowCount, ColumnCount);

        public void UnMerge() => cells.UnMerge(FirstRow, FirstColumn, RowCount, ColumnCount);

        public void SetStyle(Style style)
        {
            foreach (Cell cell in this)
            {
                cell.SetStyle(style);
            }
        }

        public void ApplyStyle(Style style, StyleFlag flag)
        {
            foreach (Cell cell in this)
            {
                cell.SetStyle(style, flag);
            }
        }

        public void SetOutlineBorders(CellBorderType borderStyle, System.Drawing.Color borderColor)
        {
            for (var r = 0; r < RowCount; r++)
            {
                for (var c = 0; c < ColumnCount; c++)
                {
                    var cell = this[r, c];
                    var style = cell.GetStyle();
                    if (r == 0) style.Borders[BorderType.TopBorder].Set(borderStyle, borderColor);
                    if (r == RowCount - 1) style.Borders[BorderType.BottomBorder].Set(borderStyle, borderColor);
                    if (c == 0) style.Borders[BorderType.LeftBorder].Set(borderStyle, borderColor);
                    if (c == ColumnCount - 1) style.Borders[BorderType.RightBorder].Set(borderStyle, borderColor);
                    cell.SetStyle(style);
                }
            }
        }

        /// <summary>Copies the cells (values, formulas and styles) and merged areas of another range onto this one.</summary>
        public void Copy(Range source)
        {
            Copy(source, new PasteOptions { PasteType = PasteType.All });
        }

        public void Copy(Range source, PasteOptions options)
        {
            if (options?.PasteType == PasteType.ColumnWidths)
            {
                for (var c = 0; c < source.ColumnCount; c++)
                {
                    cells.Columns[FirstColumn + c].Width = source.cells.Columns[source.FirstColumn + c].Width;
                }

                return;
            }

            var snapshot = new List<Tuple<int, int, object, string, Style>>();
            for (var r = 0; r < source.RowCount; r++)
            {
                for (var c = 0; c < source.ColumnCount; c++)
                {
                    var from = source.cells.Find(source.FirstRow + r, source.FirstColumn + c);
                    snapshot.Add(Tuple.Create(r, c, from?.Value, from?.Formula, from?.StyleValue?.Clone()));
                }
            }

            foreach (var item in snapshot)
            {
                var to = this[item.Item1, item.Item2];
                if (options?.PasteType != PasteType.Formats)
                {
                    to.Value = item.Item3;
                    to.Formula = item.Item4;
                }

                if (options?.PasteType != PasteType.Values)
                {
                    to.StyleValue = item.Item5;
                }
            }

            foreach (var area in source.cells.MergedAreas.Where(a => a.StartRow >= source.FirstRow && a.EndRow < source.FirstRow + source.RowCount && a.StartColumn >= source.FirstColumn && a.EndColumn < source.FirstColumn + source.ColumnCount).ToList())
            {
                cells.Merge(area.StartRow - source.FirstRow + FirstRow, area.StartColumn - source.FirstColumn + FirstColumn, area.EndRow - area.StartRow + 1, area.EndColumn - area.StartColumn + 1);
            }
        }

        public void CopyStyle(Range source)
        {
            Copy(source, new PasteOptions { PasteType = PasteType.Formats });
        }

        public void CopyValue(Range source)
        {
            Copy(source, new PasteOptions { PasteType = PasteType.Values });
        }

        public bool IsIntersect(Range other)
        {
            return other != null && FirstRow <= other.FirstRow + other.RowCount - 1 && other.FirstRow <= FirstRow + RowCount - 1 && FirstColumn <= other.FirstColumn + other.ColumnCount - 1 && other.FirstColumn <= FirstColumn + ColumnCount - 1;
        }

        public Range Intersect(Range other)
        {
            if (!IsIntersect(other))
            {
                return null;
            }

            var firstRow = Math.Max(FirstRow, other.FirstRow);
            var firstColumn = Math.Max(FirstColumn, other.FirstColumn);
            var lastRow = Math.Min(FirstRow + RowCount, other.FirstRow + other.RowCount) - 1;
            var lastColumn = Math.Min(FirstColumn + ColumnCount, other.FirstColumn + other.ColumnCount) - 1;
            return cells.CreateRange(firstRow, firstColumn, lastRow - firstRow + 1, lastColumn - firstColumn + 1);
        }

        public IEnumerator GetEnumerator()
        {
            for (var r = 0; r < RowCount; r++)
            {
                for (var c = 0; c < ColumnCount; c++)
                {
                    yield return this[r, c];
                }
            }
        }
    }

    public static class CellsHelper
    {
        public static string ColumnIndexToName(int column)
        {
            var name = string.Empty;
            column++;
            while (column > 0)
            {
                var remainder = (column - 1) % 26;
                name = (char)('A' + remainder) + name;
                column = (column - 1) / 26;
            }

            return name;
        }

        public static int ColumnNameToIndex(string columnName)
        {
            var index = 0;
            foreach (var ch in columnName.ToUpperInvariant())
            {
                index = index * 26 + (ch - 'A' + 1);
            }

            return index - 1;
        }

        public static string CellIndexToName(int row, int column) => ColumnIndexToName(column) + (row + 1).ToString(CultureInfo.InvariantCulture);

        public static void CellNameToIndex(string cellName, out int row, out int column)
        {
            var match = Regex.Match(cellName.Replace("$", string.Empty).Trim(), "^([A-Za-z]+)([0-9]+)$");
            if (!match.Success)
            {
                throw new CellsException("Invalid cell name: " + cellName);
            }

            column = ColumnNameToIndex(match.Groups[1].Value);
            row = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) - 1;
        }
    }
}
