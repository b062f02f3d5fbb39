// Stand-in for ComponentOne FlexGrid (not served): the grid control. Its rows (fixed header rows first), columns,
// values, styles, check boxes and selection are kept here; a DataGridView in virtual mode shows them, one of its
// rows per grid row, and turns its editing, selection, mouse and paint events into the grid's. A DataTable (or
// DataView) data source gives the columns and one row per data row, edited in place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGridBase : Control, ISupportInitialize
    {
        private readonly DataGridView view = new GridView();
        private readonly Dictionary<(Row, Column), CellExtra> extras = new Dictionary<(Row, Column), CellExtra>();
        private object dataSource;
        private DataView boundView;
        private bool redraw = true, structurePending, syncing;
        private int row = -1, col = -1, rowSel = -1, colSel = -1;

        private sealed class CellExtra { public CellStyle Style; public CheckEnum Check; public Image Image; public object UserData; }
        private sealed class GridView : DataGridView
        {
            public GridView() { DoubleBuffered = true; }
            // Ctrl+A selects nothing by itself: the windows that select all rows on it do so through the grid
            // (the measurements and EC windows); the view's own select-all would highlight rows its owner does not hold selected.
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) => e.KeyData == (Keys.Control | Keys.A) || base.ProcessDataGridViewKey(e);
            // Windows raises a click on the release only while the pointer is over the view's own window; Mono raises it on
            // every release of a press, also over a control shown on the grid since the press (165's column filter popup).
            protected override void OnClick(EventArgs e) { if (PointerOnView()) base.OnClick(e); }
            protected override void OnMouseClick(MouseEventArgs e) { if (PointerOnView()) base.OnMouseClick(e); }
            private bool PointerOnView()
            {
                Control hit = TopLevelControl ?? this;
                for (Control next; (next = hit.GetChildAtPoint(hit.PointToClient(MousePosition), GetChildAtPointSkip.Invisible)) != null;) hit = next;
                return hit == this || Contains(hit);
            }
        }
        /// <summary>A text cell that a cell's or row's own combo list edits with a drop-down list of its entries.</summary>
        private sealed class GridTextCell : DataGridViewTextBoxCell
        {
            private string[] Entries(int r) => DataGridView?.Parent is C1FlexGridBase grid ? grid.ComboEntries(r, ColumnIndex) : null;
            public override Type EditType => Entries(RowIndex >= 0 ? RowIndex : DataGridView?.CurrentCellAddress.Y ?? -1) != null ? typeof(DataGridViewComboBoxEditingControl) : base.EditType;
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle style)
            {
                var entries = Entries(rowIndex);
                if (entries == null || !(DataGridView.EditingControl is ComboBox combo)) { base.InitializeEditingControl(rowIndex, initialFormattedValue, style); return; }
                ((IDataGridViewEditingControl)combo).EditingControlRowIndex = rowIndex;
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Items.Clear();
                combo.Items.AddRange(entries);
                combo.SelectedIndex = Array.IndexOf(entries, Convert.ToString(initialFormattedValue));
            }
        }

        public C1FlexGridBase()
        {
            Styles = new CellStyleCollection();
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            view.Dock = DockStyle.Fill;
            view.VirtualMode = true;
            view.ColumnHeadersVisible = false;
            view.RowHeadersVisible = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToResizeRows = false;
            view.AllowUserToOrderColumns = false;
            view.BorderStyle = System.Windows.Forms.BorderStyle.None;
            view.BackgroundColor = SystemColors.AppWorkspace;
            view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            view.CellValueNeeded += (s, e) => e.Value = CellValue(e.RowIndex, e.ColumnIndex);
            view.CellValuePushed += View_CellValuePushed;
            view.CellPainting += View_CellPainting;
            view.CellBeginEdit += View_CellBeginEdit;
            view.CellValidating += View_CellValidating;
            view.CellEndEdit += (s, e) =>
            {
                if (!editLeft) LeaveEdit?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
                editLeft = false;
                AfterEdit?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
            };
            view.EditingControlShowing += View_EditingControlShowing;
            view.CurrentCellChanged += View_CurrentCellChanged;
            view.SelectionChanged += View_SelectionChanged;
            view.CellMouseClick += View_CellMouseClick;
            view.CellMouseEnter += (s, e) => MouseHoverCell?.Invoke(this, EventArgs.Empty);
            view.ColumnWidthChanged += (s, e) => { if (!syncing && e.Column.Index < Cols.Count) { Cols[e.Column.Index].Width = e.Column.Width; AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, e.Column.Index)); } };
            view.Scroll += (s, e) =>
            {
                // The DataGridView reports a scroll once it is done; BeforeScroll is raised first, then AfterScroll.
                BeforeScroll?.Invoke(this, new RangeEventArgs(Selection, Selection));
                AfterScroll?.Invoke(this, new RangeEventArgs(Selection, Selection));
            };
            view.MouseDown += (s, e) =>
            {
                var b = new BeforeMouseDownEventArgs(e);
                BeforeMouseDown?.Invoke(this, b);
                if (!b.Cancel) OnMouseDown(e);
            };
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseEnter += (s, e) => OnMouseEnter(e);
            view.MouseLeave += (s, e) => OnMouseLeave(e);
            view.MouseWheel += (s, e) => OnMouseWheel(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            // Focus that comes back from an open list to its cell's editor does not enter the grid again (Mono's list
            // takes the focus; the grid's own list does not).
            view.Enter += (s, e) => { if (!view.IsCurrentCellInEditMode) OnEnter(e); };
            view.Leave += (s, e) => OnLeave(e);
            view.GotFocus += (s, e) => OnGotFocus(e);
            // Focus that goes to the cell's editor stays in the grid: the grid loses it only when it ends up elsewhere.
            view.LostFocus += (s, e) =>
            {
                if (view.IsCurrentCellInEditMode && IsHandleCreated) BeginInvoke((Action)(() => { if (!view.ContainsFocus) OnLostFocus(e); }));
                else OnLostFocus(e);
            };
            view.DragEnter += (s, e) => OnDragEnter(e);
            view.DragOver += (s, e) => OnDragOver(e);
            view.DragDrop += (s, e) => OnDragDrop(e);
            view.DragLeave += (s, e) => OnDragLeave(e);
            Controls.Add(view);
            // A new grid has 50 rows and 10 columns, the first of each fixed (the OFM element table, 172, sets up its
            // header rows on them and removes the ten columns before binding its table).
            Rows.Count = 50;
            Rows.Fixed = 1;
            Cols.Count = 10;
            Cols.Fixed = 1;
            // The Normal style shows the grid's font, and follows it when it changes.
            Styles.Normal.Font = Font;
        }

        // ---- settings -------------------------------------------------------------------------------------
        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; }
        public bool AllowEditing { get; set; } = true;
        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
        public AllowResizingEnum AllowResizing { get => allowResizing; set { allowResizing = value; view.AllowUserToResizeColumns = value != AllowResizingEnum.None && value != AllowResizingEnum.Rows; } }
        private AllowResizingEnum allowResizing = AllowResizingEnum.Columns;
        public AllowDraggingEnum AllowDragging { get; set; } = AllowDraggingEnum.Columns;
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowFreezingEnum AllowFreezing { get; set; }
        public bool AllowAddNew { get; set; }
        public bool AllowDelete { get; set; }
        public bool AutoClipboard { get; set; }
        public bool AutoGenerateColumns { get; set; } = true;
        public bool AutoResize { get; set; } = true;
        public AutoSearchEnum AutoSearch { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public DropModeEnum DropMode { get; set; }
        public DragModeEnum DragMode { get; set; }
        public EditFlags EditOptions { get; set; } = EditFlags.AllDefault;
        public bool ExtendLastCol { get; set; }
        public FocusRectEnum FocusRect { get; set; } = FocusRectEnum.Light;
        public HighLightEnum HighLight { get; set; } = HighLightEnum.Always;
        public KeyActionEnum KeyActionEnter { get; set; }
        public KeyActionEnum KeyActionTab { get; set; }
        public bool ShowCellLabels { get; set; }
        public bool ShowSort { get; set; } = true;
        /// <summary>Shows the sort glyph of the column given (the order is kept on the column).</summary>
        public void ShowSortAt(SortFlags order, int col)
        {
            foreach (var c in Cols) c.Sort = SortFlags.None;
            if (col >= 0 && col < Cols.Count) { Cols[col].Sort = order; SortColumn = Cols[col]; }
            view.Invalidate();
        }
        public ShowThemedHeadersEnum ShowThemedHeaders { get; set; }
        public bool ShowCursor { get; set; }
        public ShowButtonsEnum ShowButtons { get; set; }
        public bool ScrollTips { get; set; }
        public string StyleInfo { get; set; }
        public Util.BaseControls.BorderStyleEnum BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; view.BorderStyle = value == Util.BaseControls.BorderStyleEnum.None ? System.Windows.Forms.BorderStyle.None : value == Util.BaseControls.BorderStyleEnum.Fixed3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        private Util.BaseControls.BorderStyleEnum borderStyle;
        public ScrollBars ScrollBars { get => view.ScrollBars; set => view.ScrollBars = value; }
        public SelectionModeEnum SelectionMode
        {
            get => selectionMode;
            set
            {
                selectionMode = value;
                view.MultiSelect = value != SelectionModeEnum.Cell && value != SelectionModeEnum.Row;
                view.SelectionMode = value == SelectionModeEnum.Row || value == SelectionModeEnum.RowRange || value == SelectionModeEnum.ListBox || value == SelectionModeEnum.ByRow
                    ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }
        private SelectionModeEnum selectionMode;

        /// <summary>The column layout as a designer writes it: "count,fixed,...,Columns:" and then one entry per column
        /// "index{Name:..;Caption:..;Width:..;Visible:False;DataType:System.Boolean;}" separated by tabs.</summary>
        public string ColumnInfo
        {
            get => columnInfo;
            set
            {
                columnInfo = value;
                if (string.IsNullOrEmpty(value)) return;
                int at = value.IndexOf("Columns:", StringComparison.Ordinal);
                var head = (at < 0 ? value : value.Substring(0, at)).Split(',');
                if (head.Length > 0 && int.TryParse(head[0], out int count)) Cols.Count = count;
                if (head.Length > 1 && int.TryParse(head[1], out int fixedCols)) Cols.Fixed = fixedCols;
                if (at < 0) return;
                foreach (var entry in value.Substring(at + 8).Split('\t'))
                {
                    int brace = entry.IndexOf('{');
                    if (brace < 0 || !int.TryParse(entry.Substring(0, brace), out int index) || index >= Cols.Count) continue;
                    foreach (var pair in entry.Substring(brace + 1).TrimEnd('}').Split(';'))
                    {
                        int colon = pair.IndexOf(':');
                        if (colon < 0) continue;
                        string key = pair.Substring(0, colon), val = pair.Substring(colon + 1).Trim('"');
                        var c = Cols[index];
                        if (key == "Name") c.Name = val;
                        else if (key == "Caption") c.Caption = val;
                        else if (key == "Width" && int.TryParse(val, out int w)) c.Width = w;
                        else if (key == "Visible") c.Visible = !string.Equals(val, "False", StringComparison.OrdinalIgnoreCase);
                        else if (key == "AllowEditing") c.AllowEditing = !string.Equals(val, "False", StringComparison.OrdinalIgnoreCase);
                        else if (key == "DataType") c.DataType = Type.GetType(val);
                    }
                }
            }
        }
        private string columnInfo;

        public bool Redraw
        {
            get => redraw;
            set { redraw = value; if (value && structurePending) StructureChanged(); else if (value) view.Invalidate(); }
        }

        // ---- events ---------------------------------------------------------------------------------------
        public event RowColEventHandler BeforeEdit;
        public event RowColEventHandler StartEdit;
        public event RowColEventHandler AfterEdit;
        public event RowColEventHandler LeaveEdit;
        public event EventHandler RowColChange;
        public event RowColEventHandler SetupEditor;
        public event EventHandler ChangeEdit;
        public event ValidateEditEventHandler ValidateEdit;
        public event KeyPressEditEventHandler KeyPressEdit;
        public event KeyEditEventHandler KeyDownEdit;
        public event RangeEventHandler BeforeRowColChange;
        public event RangeEventHandler AfterRowColChange;
        public event RangeEventHandler BeforeSelChange;
        public event RangeEventHandler AfterSelChange;
        public event EventHandler SelChange;
        public event RangeEventHandler BeforeScroll;
        public event RangeEventHandler AfterScroll;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event SortColEventHandler BeforeSort;
        public event SortColEventHandler AfterSort;
        public event RowColEventHandler AfterResizeColumn;
        public event DragRowColEventHandler BeforeDragColumn;
        public event DragRowColEventHandler AfterDragColumn;
        public event BeforeMouseDownEventHandler BeforeMouseDown;
        public event RowColEventHandler CellButtonClick;
        public event RowColEventHandler CellChecked;
        public event RowColEventHandler ComboCloseUp;
        public event RowColEventHandler CellChanged;
        public event ListChangedEventHandler AfterDataRefresh;
        /// <summary>The mouse moved onto another cell (MouseRow, MouseCol tell which).</summary>
        public event EventHandler MouseHoverCell;

        // ---- data -----------------------------------------------------------------------------------------
        public object this[int row, int col] { get => GetData(row, col); set => SetData(row, col, value); }
        public object this[int row, string colName] { get => GetData(row, colName); set => SetData(row, Cols.IndexOf(colName), value); }

        public object GetData(int row, string colName) => GetData(row, Cols.IndexOf(colName));
        public virtual object GetData(int row, int col)
        {
            if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count) return null;
            Row r = Rows[row]; Column c = Cols[col];
            if (r.DataSource is DataRowView drv && c.Name != null && drv.DataView.Table.Columns.Contains(c.Name))
                return drv[c.Name]; // as the data row holds it: an empty field is DBNull, whose text is empty
            if (ItemProperty(r, c) is PropertyDescriptor p) return p.GetValue(r.DataSource);
            if (r.values.TryGetValue(c, out var value)) return value;
            if (row == 0 && Rows.Fixed > 0) return c.Caption;
            return null;
        }
        public bool SetData(int row, int col, object value) => SetData(row, col, value, true);
        public bool SetData(int row, string colName, object value) => SetData(row, Cols.IndexOf(colName), value, true);
        public virtual bool SetData(int row, int col, object value, bool coerce)
        {
            if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count) return false;
            Row r = Rows[row]; Column c = Cols[col];
            Type type = c.DataType ?? c.Style?.DataType;
            // A fixed (header) row holds caption text, whatever the column's data type.
            if (coerce && row >= Rows.Fixed && value != null && type != null && !type.IsInstanceOfType(value))
            {
                try { value = value is string s && s.Length == 0 && type != typeof(string) ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.CurrentCulture); }
                catch (Exception) { return false; }
            }
            if (r.DataSource is DataRowView drv && c.Name != null && drv.DataView.Table.Columns.Contains(c.Name))
                drv.Row[c.Name] = value ?? DBNull.Value;
            else if (ItemProperty(r, c) is PropertyDescriptor p && !p.IsReadOnly) p.SetValue(r.DataSource, value);
            else if (row == 0 && Rows.Fixed > 0 && !r.values.ContainsKey(c)) c.Caption = value?.ToString();
            else r.values[c] = value;
            CellChanged?.Invoke(this, new RowColEventArgs(row, col));
            InvalidateCell(row, col);
            return true;
        }
        public string GetDataDisplay(int row, int col)
        {
            object v = GetData(row, col);
            if (v == null) return "";
            var c = col >= 0 && col < Cols.Count ? Cols[col] : null;
            var map = c?.DataMap ?? c?.Style?.DataMap;
            if (map != null && map.Contains(v)) v = map[v];
            // A column of an enum type shows the member's name (a bound table holds its number).
            else if (row >= Rows.Fixed && c?.DataType != null && c.DataType.IsEnum && !(v is Enum) && Type.GetTypeCode(v.GetType()) >= TypeCode.SByte && Type.GetTypeCode(v.GetType()) <= TypeCode.UInt64)
                v = Enum.ToObject(c.DataType, v);
            string format = c?.Format ?? c?.Style?.Format;
            if (!string.IsNullOrEmpty(format) && v is IFormattable f) return f.ToString(format, CultureInfo.CurrentCulture);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }
        public string GetDataDisplay(int row, string colName) => GetDataDisplay(row, Cols.IndexOf(colName));
        /// <summary>The display text with the cell's image and check state (a Boolean value counts as a check box).</summary>
        public string GetDataDisplay(int row, int col, out Image image, out CheckEnum check)
        {
            image = GetCellImage(row, col);
            object v = GetData(row, col);
            check = v is bool b ? (b ? CheckEnum.Checked : CheckEnum.Unchecked) : GetCellCheck(row, col);
            return GetDataDisplay(row, col);
        }

        /// <summary>The public property of a list item bound to a row that the column names (null for table rows).</summary>
        private static PropertyDescriptor ItemProperty(Row r, Column c) =>
            r.DataSource != null && !(r.DataSource is DataRowView) && c.Name != null ? TypeDescriptor.GetProperties(r.DataSource)[c.Name] : null;

        /// <summary>The data source: a DataTable, DataView or DataSet table, or a list of objects (one row per item, one
        /// column per public property, read and written in place); its columns and rows become the grid's.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                if (boundView != null) boundView.ListChanged -= BoundView_ListChanged;
                dataSource = value;
                boundView = value is DataView dv ? dv : value is DataTable dt ? dt.DefaultView : (value as BindingSource)?.List as DataView;
                if (boundView != null) boundView.ListChanged += BoundView_ListChanged;
                Bind(true);
            }
        }
        public string DataMember { get; set; }
        internal int DataColumnIndex(string name) => boundView != null && name != null ? boundView.Table.Columns.IndexOf(name) : -1;

        private void BoundView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { view.Invalidate(); return; }
            if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex >= 0 && e.NewIndex < boundView.Count)
            {
                var row = Rows.Insert(Rows.Fixed + e.NewIndex);
                row.DataSource = boundView[e.NewIndex];
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemDeleted && e.NewIndex >= 0 && Rows.Fixed + e.NewIndex < Rows.Count)
            {
                Rows.Remove(Rows.Fixed + e.NewIndex);
                return;
            }
            Bind(e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged, e.ListChangedType == ListChangedType.PropertyDescriptorAdded);
        }

        /// <summary>Rebinds; when the table gained a column (keepRows), a row already shown stays, with its cells' own styles.</summary>
        private void Bind(bool columns, bool keepRows = false)
        {
            int fixedRows = Rows.Fixed;
            if (boundView == null)
            {
                if (dataSource is IList list) BindList(list, columns, fixedRows);
                else if (dataSource == null) Rows.Count = fixedRows;
                return;
            }
            DataTable table = boundView.Table;
            if (columns && AutoGenerateColumns)
            {
                int fixedCols = Cols.Fixed;
                var list = new List<Column>();
                for (int i = 0; i < fixedCols; i++) list.Add(i < Cols.Count ? Cols[i] : new Column());
                foreach (DataColumn dc in table.Columns)
                {
                    var c = Cols[dc.ColumnName] ?? new Column();
                    c.Name = dc.ColumnName;
                    c.Caption = dc.Caption;
                    c.DataType = dc.DataType;
                    list.Add(c);
                }
                Cols.SetItems(list);
            }
            var rows = new List<Row>();
            for (int i = 0; i < fixedRows; i++) rows.Add(i < Rows.Count ? Rows[i] : new Row());
            var shown = new Dictionary<DataRow, Row>();
            if (keepRows) foreach (var r in Rows) if (r.DataSource is DataRowView v) shown[v.Row] = r;
            for (int i = 0; i < boundView.Count; i++)
            {
                if (!shown.TryGetValue(boundView[i].Row, out var r)) r = new Row();
                r.DataSource = boundView[i]; r.DataIndex = i; rows.Add(r);
            }
            Rows.SetItems(rows);
            AfterDataRefresh?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void BindList(IList list, bool columns, int fixedRows)
        {
            if (columns && AutoGenerateColumns)
            {
                Type itemType = list.GetType().IsGenericType ? list.GetType().GetGenericArguments()[0] : list.Count > 0 ? list[0].GetType() : null;
                var items = new List<Column>();
                for (int i = 0; i < Cols.Fixed; i++) items.Add(i < Cols.Count ? Cols[i] : new Column());
                if (itemType != null)
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(itemType))
                    {
                        var c = Cols[p.Name] ?? new Column();
                        c.Name = p.Name;
                        c.Caption = p.DisplayName;
                        c.DataType = p.PropertyType;
                        items.Add(c);
                    }
                Cols.SetItems(items);
            }
            var rows = new List<Row>();
            for (int i = 0; i < fixedRows; i++) rows.Add(i < Rows.Count ? Rows[i] : new Row());
            for (int i = 0; i < list.Count; i++) rows.Add(new Row { DataSource = list[i], DataIndex = i });
            Rows.SetItems(rows);
            AfterDataRefresh?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        // ---- cell styles, check boxes, images -------------------------------------------------------------
        private CellExtra Extra(int row, int col, bool create)
        {
            if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count) return null;
            var key = (Rows[row], Cols[col]);
            if (!extras.TryGetValue(key, out var x) && create) extras[key] = x = new CellExtra();
            return x;
        }
        public CellStyle GetCellStyle(int row, int col) => Extra(row, col, false)?.Style;
        public void SetCellStyle(int row, int col, CellStyle style) { var x = Extra(row, col, true); if (x != null) { x.Style = style; InvalidateCell(row, col); } }
        public void SetCellStyle(int row, int col, string styleName) => SetCellStyle(row, col, Styles[styleName]);
        /// <summary>The style a cell is drawn with: its own over its row's, its column's and the grid's.</summary>
        public CellStyle GetCellStyleDisplay(int row, int col)
        {
            bool fixedCell = row < Rows.Fixed || col < Cols.Fixed;
            CellStyle s = fixedCell ? Styles.Fixed : Styles.Normal;
            if (!fixedCell && (row - Rows.Fixed) % 2 == 1 && Styles.Alternate != null && HasOwnBack(Styles.Alternate)) s = Styles.Alternate;
            if (!fixedCell && col < Cols.Count && Cols[col].Style != null) s = Cols[col].Style.Over(s);
            if (row < Rows.Fixed && col >= 0 && col < Cols.Count && Cols[col].styleFixed != null) s = Cols[col].styleFixed.Over(s);
            if (col < Cols.Fixed && row >= 0 && row < Rows.Count && Rows[row].styleFixed != null) s = Rows[row].styleFixed.Over(s);
            if (row >= 0 && row < Rows.Count && Rows[row].Style != null) s = Rows[row].Style.Over(s);
            var own = GetCellStyle(row, col);
            if (own != null) s = own.Over(s);
            return s;
        }
        private static bool HasOwnBack(CellStyle s) => s.HasBackColor;
        public CheckEnum GetCellCheck(int row, int col)
        {
            var x = Extra(row, col, false);
            if (x != null && x.Check != CheckEnum.None) return x.Check;
            if (row >= Rows.Fixed && col >= 0 && col < Cols.Count && (Cols[col].DataType == typeof(bool)) && row < Rows.Count)
                return GetData(row, col) is bool b && b ? CheckEnum.Checked : CheckEnum.Unchecked;
            return CheckEnum.None;
        }
        public void SetCellCheck(int row, int col, CheckEnum check)
        {
            if (col >= 0 && col < Cols.Count && Cols[col].DataType == typeof(bool) && row >= Rows.Fixed)
            { SetData(row, col, check == CheckEnum.Checked || check == CheckEnum.TSChecked); return; }
            var x = Extra(row, col, true); if (x != null) { x.Check = check; InvalidateCell(row, col); }
        }
        public Image GetCellImage(int row, int col) => Extra(row, col, false)?.Image;
        public void SetCellImage(int row, int col, Image image) { var x = Extra(row, col, true); if (x != null) { x.Image = image; InvalidateCell(row, col); } }
        public object GetUserData(int row, int col) => Extra(row, col, false)?.UserData;
        public void SetUserData(int row, int col, object data) { var x = Extra(row, col, true); if (x != null) x.UserData = data; }

        /// <summary>Whether the cell is in the selection (or in a selected row).</summary>
        public bool IsCellSelected(int row, int col) => Selection.Contains(row, col) || (row >= 0 && row < Rows.Count && Rows[row].selected);
        /// <summary>Whether (row, col) is a cell of the grid.</summary>
        public bool IsCellValid(int row, int col) => row >= 0 && col >= 0 && row < Rows.Count && col < Cols.Count;
        public void BeginInit() { Redraw = false; }
        public void EndInit() { Redraw = true; }

        public CellRange GetCellRange(int row, int col) => new CellRange(this, row, col, row, col);
        public CellRange GetCellRange(int row1, int col1, int row2, int col2) => new CellRange(this, row1, col1, row2, col2);

        public void Clear() => Clear(ClearFlags.All);
        public void Clear(ClearFlags flags)
        {
            if ((flags & ClearFlags.Style) != 0) foreach (var x in extras.Values) x.Style = null;
            if ((flags & ClearFlags.UserData) != 0) foreach (var x in extras.Values) x.UserData = null;
            if ((flags & ClearFlags.Content) != 0) { foreach (var r in Rows) r.values.Clear(); foreach (var x in extras.Values) { x.Check = CheckEnum.None; x.Image = null; } }
            view.Invalidate();
        }
        public void Clear(ClearFlags flags, CellRange range) => range.Clear(flags);

        // ---- cursor and selection -------------------------------------------------------------------------
        public int Row { get => row; set => Select(value, col < 0 ? Cols.Fixed : col); }
        public int Col { get => col; set => Select(row < 0 ? Rows.Fixed : row, value); }
        public int RowSel { get => rowSel; set => Select(row, col, value, colSel); }
        public int ColSel { get => colSel; set => Select(row, col, rowSel, value); }
        public CellRange Selection => new CellRange(this, Math.Min(row, rowSel), Math.Min(col, colSel), Math.Max(row, rowSel), Math.Max(col, colSel));
        public int TopRow
        {
            get => view.FirstDisplayedScrollingRowIndex < 0 ? Rows.Fixed : view.FirstDisplayedScrollingRowIndex;
            set { if (value >= 0 && value < view.RowCount && view.Rows[value].Visible) view.FirstDisplayedScrollingRowIndex = value; }
        }
        public int BottomRow => Math.Min(Rows.Count - 1, TopRow + Math.Max(0, view.DisplayedRowCount(false) - 1));
        public int LeftCol
        {
            get => view.FirstDisplayedScrollingColumnIndex < 0 ? Cols.Fixed : view.FirstDisplayedScrollingColumnIndex;
            set { if (value >= 0 && value < view.ColumnCount && view.Columns[value].Visible) view.FirstDisplayedScrollingColumnIndex = value; }
        }
        public int RightCol => Math.Min(Cols.Count - 1, LeftCol + Math.Max(0, view.DisplayedColumnCount(false) - 1));
        public int MouseRow { get { var p = view.PointToClient(MousePosition); return view.HitTest(p.X, p.Y).RowIndex; } }
        public int MouseCol { get { var p = view.PointToClient(MousePosition); return view.HitTest(p.X, p.Y).ColumnIndex; } }
        public string Clip
        {
            get => Selection.Clip;
            set
            {
                var lines = (value ?? "").Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                for (int i = 0; i < lines.Length; i++)
                {
                    var cells = lines[i].Split('\t');
                    for (int j = 0; j < cells.Length; j++) SetData(Selection.TopRow + i, Selection.LeftCol + j, cells[j]);
                }
            }
        }

        public void Select(int row, int col) => Select(row, col, row, col, true);
        public void Select(int row, int col, bool show) => Select(row, col, row, col, show);
        public void Select(int row1, int col1, int row2, int col2) => Select(row1, col1, row2, col2, true);
        public void Select(CellRange range) => Select(range.r1, range.c1, range.r2, range.c2, true);
        public void Select(CellRange range, bool show) => Select(range.r1, range.c1, range.r2, range.c2, show);
        public void Select(int row1, int col1, int row2, int col2, bool show)
        {
            EnsureView();
            var old = Selection;
            var next = new CellRange(this, row1, col1, row2, col2);
            var args = new RangeEventArgs(old, next);
            BeforeRowColChange?.Invoke(this, args);
            if (args.Cancel) return;
            bool cursorMoved = row1 != row || col1 != col;
            // Selecting the range already selected changes nothing and raises no selection events.
            bool changed = cursorMoved || row2 != rowSel || col2 != colSel;
            row = row1; col = col1; rowSel = row2; colSel = col2;
            syncing = true;
            try
            {
                foreach (var r in Rows) r.selected = false;
                if (view.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                    for (int r = Math.Max(Rows.Fixed, Math.Min(row1, row2)); r <= Math.Max(row1, row2) && r < Rows.Count; r++) Rows[r].selected = true;
                ShowSelectionInView();
            }
            finally { syncing = false; }
            if (show && row1 >= 0) ShowCell(row1, Math.Max(col1, 0));
            if (cursorMoved) { AfterRowColChange?.Invoke(this, args); RowColChange?.Invoke(this, EventArgs.Empty); }
            if (!changed) return;
            OnSelChange(EventArgs.Empty);
            AfterSelChange?.Invoke(this, args);
        }
        /// <summary>Puts the view's current cell and selected cells on the grid's (once the view has a window: a
        /// DataGridView without one cannot take a current cell).</summary>
        private void ShowSelectionInView()
        {
            if (!view.IsHandleCreated) return;
            try
            {
                // The cell already current keeps its editor (Mono's DataGridView ends the edit on any move, even to it).
                if (row >= 0 && col >= 0 && row < view.RowCount && col < view.ColumnCount && view.Rows[row].Visible && view.Columns[col].Visible
                    && view.CurrentCell != view[col, row])
                    view.CurrentCell = view[col, row];
                view.ClearSelection();
                for (int r = Math.Max(0, Math.Min(row, rowSel)); r <= Math.Max(row, rowSel) && r < view.RowCount; r++)
                    for (int c = Math.Max(0, Math.Min(col, colSel)); c <= Math.Max(col, colSel) && c < view.ColumnCount; c++) view[c, r].Selected = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                // The view is between two syncs; it shows the selection at the next one.
            }
        }

        public void ShowCell(int row, int col)
        {
            EnsureView();
            if (!view.IsHandleCreated) return;
            try { if (row >= Rows.Fixed && row < view.RowCount && view.Rows[row].Visible && (row < TopRow || row > BottomRow)) TopRow = row; }
            catch (InvalidOperationException) { }
            catch (ArgumentOutOfRangeException) { }
        }

        private void View_CurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || view.CurrentCell == null) return;
            int r = view.CurrentCell.RowIndex, c = view.CurrentCell.ColumnIndex;
            // A fixed cell takes no cursor: the view's own move onto one (its first cell on binding) selects nothing.
            if ((r == row && c == col) || r < Rows.Fixed || c < Cols.Fixed) return;
            // A ctrl-click in a list box grid moves the cursor only: the view adds the row to those already selected.
            if (SelectionMode == SelectionModeEnum.ListBox && (ModifierKeys & Keys.Control) == Keys.Control) { row = rowSel = r; col = colSel = c; return; }
            Select(r, c, r, c, false);
        }
        private void View_SelectionChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            foreach (var r in Rows) r.selected = false;
            // The view shows the fixed rows as its first rows; they head the grid and are never selected rows.
            foreach (DataGridViewRow vr in view.SelectedRows) if (vr.Index >= Rows.Fixed && vr.Index < Rows.Count) Rows[vr.Index].selected = true;
            if (view.SelectedCells.Count > 1 && view.CurrentCell != null)
            {
                int minR = int.MaxValue, maxR = -1, minC = int.MaxValue, maxC = -1;
                foreach (DataGridViewCell cell in view.SelectedCells)
                { minR = Math.Min(minR, cell.RowIndex); maxR = Math.Max(maxR, cell.RowIndex); minC = Math.Min(minC, cell.ColumnIndex); maxC = Math.Max(maxC, cell.ColumnIndex); }
                var old = Selection;
                row = view.CurrentCell.RowIndex; col = view.CurrentCell.ColumnIndex;
                rowSel = row == minR ? maxR : minR; colSel = col == minC ? maxC : minC;
                // A header cell (a fixed row) that the view selects selects its columns from their first scrollable row
                // down, as a click on the grid's header does: the cursor stands on no header row, which holds no data.
                if (row < Rows.Fixed) { row = Math.Min(Rows.Fixed, Rows.Count - 1); rowSel = Rows.Count - 1; }
                OnSelChange(EventArgs.Empty);
                AfterSelChange?.Invoke(this, new RangeEventArgs(old, Selection));
            }
        }
        internal void SelectionChanged()
        {
            if (syncing) return;
            syncing = true;
            try { for (int i = 0; i < Rows.Count && i < view.RowCount; i++) view.Rows[i].Selected = Rows[i].selected; }
            finally { syncing = false; }
        }

        public HitTestInfo HitTest() { var p = view.PointToClient(MousePosition); return HitTest(p.X, p.Y); }
        public HitTestInfo HitTest(Point p) => HitTest(p.X, p.Y);
        public HitTestInfo HitTest(int x, int y)
        {
            EnsureView();
            var h = view.HitTest(x, y);
            if (h.RowIndex < 0 || h.ColumnIndex < 0) return new HitTestInfo(HitTestTypeEnum.None, -1, -1, x, y);
            var type = h.RowIndex < Rows.Fixed ? (h.ColumnIndex < Cols.Fixed ? HitTestTypeEnum.TopLeft : HitTestTypeEnum.ColumnHeader)
                : h.ColumnIndex < Cols.Fixed ? HitTestTypeEnum.RowHeader : HitTestTypeEnum.Cell;
            return new HitTestInfo(type, h.RowIndex, h.ColumnIndex, x, y);
        }
        public Rectangle GetCellRect(int row, int col) => GetCellRect(row, col, false);
        public Rectangle GetCellRect(int row, int col, bool show)
        {
            EnsureView();
            if (show) ShowCell(row, col);
            return row < 0 || col < 0 || row >= view.RowCount || col >= view.ColumnCount ? Rectangle.Empty : view.GetCellDisplayRectangle(col, row, false);
        }
        public Rectangle GetCellRectDisplay(int row, int col) => GetCellRect(row, col, false);
        public Rectangle GetCellRectDisplay(int row, int col, bool clip) => GetCellRect(row, col, false);
        public Point ScrollPosition
        {
            get => new Point(-view.HorizontalScrollingOffset, -TopRow);
            set { view.HorizontalScrollingOffset = Math.Max(0, -value.X); }
        }

        // ---- editing --------------------------------------------------------------------------------------
        /// <summary>The control editing the current cell (null when none is).</summary>
        public Control Editor { get { EnsureView(); return view.EditingControl; } }
        public bool StartEditing() => StartEditing(row, col);
        public bool StartEditing(int row, int col)
        {
            EnsureView();
            if (row < 0 || col < 0 || row >= view.RowCount || col >= view.ColumnCount) return false;
            Select(row, col);
            return view.BeginEdit(true);
        }
        public bool FinishEditing() => FinishEditing(false);
        public bool FinishEditing(bool cancel)
        {
            if (!view.IsCurrentCellInEditMode) return true;
            if (cancel) return view.CancelEdit() && view.EndEdit();
            return view.EndEdit();
        }
        /// <summary>The entries of a cell's own (or its row's) combo list, when it offers a list: a list of "..." alone
        /// gives the cell a button, not a list.</summary>
        internal string[] ComboEntries(int row, int col)
        {
            if (row < Rows.Fixed || col < 0 || row >= Rows.Count || col >= Cols.Count) return null;
            string list = Rows[row].ComboList ?? GetCellStyle(row, col)?.ComboList;
            var entries = list?.Split('|').Where(e => e.Length > 0 && e != "...").ToArray();
            return entries != null && entries.Length > 0 ? entries : null;
        }
        public bool CanEdit(int row, int col)
            => AllowEditing && row >= Rows.Fixed && col >= Cols.Fixed && row < Rows.Count && col < Cols.Count && Rows[row].AllowEditing && Cols[col].AllowEditing;

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!CanEdit(e.RowIndex, e.ColumnIndex)) { e.Cancel = true; return; }
            // A check box is turned over by the click (View_CellMouseClick), not by an edit of the view, which Mono's
            // DataGridView never commits.
            if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) { e.Cancel = true; return; }
            var args = new RowColEventArgs(e.RowIndex, e.ColumnIndex);
            BeforeEdit?.Invoke(this, args);
            if (!args.Cancel) StartEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        private void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.TextChanged -= Editor_TextChanged;
            e.Control.TextChanged += Editor_TextChanged;
            e.Control.KeyPress -= Editor_KeyPress;
            e.Control.KeyPress += Editor_KeyPress;
            e.Control.KeyDown -= Editor_KeyDown;
            e.Control.KeyDown += Editor_KeyDown;
            if (e.Control is ComboBox combo)
            {
                // Picking an entry ends the edit, as the grid's drop-down lists do.
                combo.SelectionChangeCommitted -= Combo_SelectionChangeCommitted;
                combo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
            }
            SetupEditor?.Invoke(this, new RowColEventArgs(row, col));
        }
        private void Editor_TextChanged(object sender, EventArgs e) => ChangeEdit?.Invoke(this, e);
        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The edit ends once the click is handled: Mono hands a click outside the open list on to the combo after
            // this event, and a combo that the end of the edit disposed cannot open its list again. A list the click
            // opened again ends the edit at its own pick.
            var combo = (ComboBox)sender;
            EventHandler idle = null;
            idle = (s, a) =>
            {
                Application.Idle -= idle;
                if (!combo.IsDisposed && !combo.DroppedDown && view.EditingControl == combo) FinishEditing();
            };
            Application.Idle += idle;
        }
        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            var args = new KeyPressEditEventArgs(row, col, e.KeyChar);
            KeyPressEdit?.Invoke(this, args);
            e.Handled = args.Handled;
            if (args.KeyChar != e.KeyChar) e.KeyChar = args.KeyChar;
        }
        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            var args = new KeyEditEventArgs(row, col, e.KeyData);
            KeyDownEdit?.Invoke(this, args);
            e.Handled = args.Handled;
        }
        private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!view.IsCurrentCellInEditMode) return;
            var args = new ValidateEditEventArgs(e.RowIndex, e.ColumnIndex, GetCellCheck(e.RowIndex, e.ColumnIndex));
            ValidateEdit?.Invoke(this, args);
            if (args.Cancel) { e.Cancel = true; view.CancelEdit(); return; }
            // An accepted edit leaves edit mode before the editor's text is stored, so the cell keeps the typed value
            // over whatever LeaveEdit's handlers put back; AfterEdit follows once it is stored.
            LeaveEdit?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
            editLeft = true;
        }
        private bool editLeft;
        private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            object value = e.Value;
            var c = Cols[e.ColumnIndex];
            var map = c.DataMap ?? c.Style?.DataMap;
            if (map != null) foreach (DictionaryEntry kv in map) if (Equals(kv.Value, value)) { value = kv.Key; break; }
            if (c.DataType == typeof(bool) || view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                if (c.DataType == typeof(bool)) SetData(e.RowIndex, e.ColumnIndex, value is bool b && b);
                else SetCellCheck(e.RowIndex, e.ColumnIndex, value is bool b2 && b2 ? CheckEnum.Checked : CheckEnum.Unchecked);
                CellChecked?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
            }
            else SetData(e.RowIndex, e.ColumnIndex, value);
        }

        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            if (e.RowIndex == Rows.Fixed - 1 && e.ColumnIndex >= Cols.Fixed && AllowSorting != AllowSortingEnum.None && Cols[e.ColumnIndex].AllowSorting)
            {
                var order = Cols[e.ColumnIndex].Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
                var args = new SortColEventArgs(e.ColumnIndex, order);
                BeforeSort?.Invoke(this, args);
                if (args.Cancel) return;
                if (!args.Handled) Sort(args.Order, e.ColumnIndex);
                AfterSort?.Invoke(this, args);
                return;
            }
            // A click on the current cell of a list drops its list down.
            if (e.RowIndex == row && e.ColumnIndex == col && ComboEntries(row, col) != null && CanEdit(row, col) && !view.IsCurrentCellInEditMode
                && StartEditing(row, col) && view.EditingControl is ComboBox list)
            {
                list.DroppedDown = true;
                return;
            }
            var check = GetCellCheck(e.RowIndex, e.ColumnIndex);
            if (check != CheckEnum.None && CanEdit(e.RowIndex, e.ColumnIndex))
            {
                var args = new RowColEventArgs(e.RowIndex, e.ColumnIndex);
                BeforeEdit?.Invoke(this, args);
                // A Boolean column's check box is edited as its other cells are: StartEdit follows.
                if (!args.Cancel && Cols[e.ColumnIndex].DataType == typeof(bool)) StartEdit?.Invoke(this, args);
                if (args.Cancel) return;
                bool on = check == CheckEnum.Checked || check == CheckEnum.TSChecked;
                SetCellCheck(e.RowIndex, e.ColumnIndex, on ? CheckEnum.Unchecked : CheckEnum.Checked);
                CellChecked?.Invoke(this, args);
                AfterEdit?.Invoke(this, args);
            }
            // A Boolean cell of a fixed row or column (a "select all" header, a tick column) is a check box too: a click
            // turns its value over and raises AfterEdit, which its callers read back.
            else if (AllowEditing && (e.RowIndex < Rows.Fixed || e.ColumnIndex < Cols.Fixed) && GetData(e.RowIndex, e.ColumnIndex) is bool value
                && (GetCellStyleDisplay(e.RowIndex, e.ColumnIndex).DataType == typeof(bool) || Cols[e.ColumnIndex].DataType == typeof(bool)))
            {
                var args = new RowColEventArgs(e.RowIndex, e.ColumnIndex);
                BeforeEdit?.Invoke(this, args);
                if (args.Cancel) return;
                SetData(e.RowIndex, e.ColumnIndex, !value);
                InvalidateCell(e.RowIndex, e.ColumnIndex);
                CellChecked?.Invoke(this, args);
                AfterEdit?.Invoke(this, args);
            }
        }

        // ---- sorting and sizing ---------------------------------------------------------------------------
        public SortFlags SortColumnOrder => SortColumn?.Sort ?? SortFlags.None;
        public Column SortColumn { get; private set; }
        public void Sort(SortFlags order, int col) => Sort(order, col, col);
        public void Sort(SortFlags order, int col1, int col2)
        {
            if (col1 < 0 || col1 >= Cols.Count) return;
            if (boundView != null && Cols[col1].Name != null && boundView.Table.Columns.Contains(Cols[col1].Name))
                boundView.Sort = order == SortFlags.None ? "" : "[" + Cols[col1].Name + "]" + ((order & SortFlags.Descending) != 0 ? " DESC" : "");
            else
            {
                var fixedRows = Rows.Take(Rows.Fixed).ToList();
                var data = Rows.Skip(Rows.Fixed).ToList();
                if (order != SortFlags.None)
                {
                    var c = Cols[col1];
                    Comparison<Row> cmp = (a, b) => CompareValues(GetData(a.Index, col1), GetData(b.Index, col1));
                    data = data.OrderBy(r => r, Comparer<Row>.Create(cmp)).ToList();
                    if ((order & SortFlags.Descending) != 0) data.Reverse();
                }
                Rows.SetItems(fixedRows.Concat(data));
            }
            foreach (var c in Cols) c.Sort = SortFlags.None;
            Cols[col1].Sort = order;
            SortColumn = Cols[col1];
        }
        public void Sort(IComparer comparer)
        {
            var fixedRows = Rows.Take(Rows.Fixed).ToList();
            var data = Rows.Skip(Rows.Fixed).ToList();
            data.Sort((a, b) => comparer.Compare(a, b));
            Rows.SetItems(fixedRows.Concat(data));
        }
        private static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            if (double.TryParse(a.ToString(), out double da) && double.TryParse(b.ToString(), out double db)) return da.CompareTo(db);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        public void AutoSizeCol(int col) { if (col >= 0 && col < Cols.Count) Cols[col].Width = MeasureCol(col); }
        public void AutoSizeCols() { for (int c = 0; c < Cols.Count; c++) AutoSizeCol(c); }
        public void AutoSizeCols(int extraSpace) { for (int c = 0; c < Cols.Count; c++) Cols[c].Width = MeasureCol(c) + extraSpace; }
        public void AutoSizeCols(int row1, int col1, int row2, int col2, int extraSpace, AutoSizeFlags flags) { for (int c = col1; c <= col2 && c < Cols.Count; c++) Cols[c].Width = MeasureCol(c) + extraSpace; }
        public void AutoSizeRows() { }
        public void AutoSizeRow(int row) { }
        public void AutoSizeRows(int row1, int col1, int row2, int col2, int extraSpace, AutoSizeFlags flags) { }
        private int MeasureCol(int col)
        {
            int width = 20;
            // Measured on an image, not on the grid: CreateGraphics would create the grid's window (and its parents')
            // while the grid is hidden, and Mono then stacks them against windows it has recreated since (X11 BadMatch).
            using (var image = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(image))
                for (int r = 0; r < Rows.Count; r++)
                    width = Math.Max(width, (int)g.MeasureString(GetDataDisplay(r, col), Font).Width + 8);
            return width;
        }

        // ---- view ---------------------------------------------------------------------------------------------
        /// <summary>Rows or columns were added, removed, moved, shown, hidden or resized: the view follows.</summary>
        /// <summary>Rows or columns changed: the view follows at the next idle moment (or when asked by EnsureView),
        /// so that many changes in a row cost one sync.</summary>
        internal void StructureChanged()
        {
            structurePending = true;
            if (!redraw || syncScheduled || !IsHandleCreated) return;
            syncScheduled = true;
            BeginInvoke((Action)(() => { syncScheduled = false; EnsureView(); }));
        }
        private bool syncScheduled;

        protected override void OnFontChanged(EventArgs e)
        {
            Styles.Normal.Font = Font;
            base.OnFontChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureView();
            if (view.IsHandleCreated) { syncing = true; try { ShowSelectionInView(); } finally { syncing = false; } }
            else view.HandleCreated += (s, a) => { syncing = true; try { ShowSelectionInView(); } finally { syncing = false; } };
        }

        /// <summary>Brings the view's rows and columns in line with the grid's now.</summary>
        internal void EnsureView()
        {
            if (!structurePending || !redraw || Rows == null || Cols == null) return;
            structurePending = false;
            syncing = true;
            try
            {
                if (view.IsCurrentCellInEditMode) view.CancelEdit();
                while (view.ColumnCount > Cols.Count) view.Columns.RemoveAt(view.ColumnCount - 1);
                for (int c = 0; c < Cols.Count; c++)
                {
                    var col = Cols[c];
                    bool check = col.DataType == typeof(bool);
                    string list = col.ComboList ?? col.Style?.ComboList;
                    bool combo = !check && !string.IsNullOrEmpty(list) && !list.StartsWith("...");
                    DataGridViewColumn vc = c < view.ColumnCount ? view.Columns[c] : null;
                    bool kindOk = vc != null && (check ? vc is DataGridViewCheckBoxColumn : combo ? vc is DataGridViewComboBoxColumn : vc is DataGridViewTextBoxColumn);
                    if (!kindOk)
                    {
                        DataGridViewColumn nc = check ? new DataGridViewCheckBoxColumn() : combo ? (DataGridViewColumn)new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing } : new DataGridViewTextBoxColumn { CellTemplate = new GridTextCell() };
                        nc.SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (vc != null) view.Columns.RemoveAt(c);
                        view.Columns.Insert(c, nc);
                        vc = nc;
                    }
                    if (vc is DataGridViewComboBoxColumn cc)
                    {
                        var entries = list.Split('|').Select(s => s.TrimStart('*')).ToArray();
                        if (!cc.Items.Cast<object>().Select(o => o.ToString()).SequenceEqual(entries)) { cc.Items.Clear(); cc.Items.AddRange(entries); }
                    }
                    // A column of width 0 is out of sight; the view's columns are at least their minimum width wide.
                    vc.Visible = col.Visible && col.WidthDisplay > 0;
                    vc.Width = Math.Max(vc.MinimumWidth, col.WidthDisplay);
                    vc.Frozen = c < Cols.Fixed + Cols.Frozen && c < Cols.Count - 1;
                    vc.AutoSizeMode = ExtendLastCol && c == Cols.Count - 1 ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                }
                if (view.ColumnCount > 0)
                {
                    view.RowCount = Rows.Count;
                    for (int r = 0; r < Rows.Count; r++)
                    {
                        var vr = view.Rows[r];
                        bool visible = Rows[r].Visible;
                        if (!visible && view.CurrentCell != null && view.CurrentCell.RowIndex == r) view.CurrentCell = null;
                        vr.Visible = visible;
                        vr.Height = Math.Max(3, Rows[r].HeightDisplay);
                        vr.Frozen = r < Rows.Fixed + Rows.Frozen && r < Rows.Count - 1 && visible;
                    }
                }
                if (row >= Rows.Count) row = rowSel = Rows.Count - 1;
                if (col >= Cols.Count) col = colSel = Cols.Count - 1;
            }
            finally { syncing = false; }
            view.Invalidate();
        }
        public new void Invalidate() { if (redraw) view.Invalidate(); base.Invalidate(); }
        public void InvalidateCell(int row, int col) { if (redraw && row >= 0 && col >= 0 && row < view.RowCount && col < view.ColumnCount) view.InvalidateCell(col, row); }
        public new void Refresh() { view.Refresh(); base.Refresh(); }
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; if (view != null) view.BackgroundColor = value; } }
        public new ContextMenuStrip ContextMenuStrip { get => view.ContextMenuStrip; set { view.ContextMenuStrip = value; base.ContextMenuStrip = value; } }
        public new bool Focus() => view.Focus();
        public override bool Focused => view.Focused || base.Focused;
        public override bool AllowDrop { get => view.AllowDrop; set { view.AllowDrop = value; base.AllowDrop = value; } }
        public new Cursor Cursor { get => view.Cursor; set => view.Cursor = value; }

        private object CellValue(int r, int c)
        {
            if (r < 0 || c < 0 || r >= Rows.Count || c >= Cols.Count) return null;
            if (view.Columns[c] is DataGridViewCheckBoxColumn)
            {
                var check = GetCellCheck(r, c);
                return check == CheckEnum.Checked || check == CheckEnum.TSChecked;
            }
            return GetDataDisplay(r, c);
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex >= Cols.Count) return;
            int r = e.RowIndex, c = e.ColumnIndex;
            CellStyle style = GetCellStyleDisplay(r, c);
            bool selected = r >= Rows.Fixed && c >= Cols.Fixed && HighLight != HighLightEnum.Never && (HighLight == HighLightEnum.Always || view.Focused)
                && (Selection.Contains(r, c) && !(r == row && c == col && Selection.IsSingleCell && SelectionMode != SelectionModeEnum.Row) && SelectionMode != SelectionModeEnum.ListBox || Rows[r].selected);
            if (selected) style = Styles.Highlight.Over(style);
            string text = view.Columns[c] is DataGridViewCheckBoxColumn && r >= Rows.Fixed ? "" : GetDataDisplay(r, c);
            Image image = GetCellImage(r, c) ?? GetData(r, c) as Image;
            if (image != null && GetData(r, c) is Image) text = "";
            var mapImages = Cols[c].ImageMap ?? Cols[c].Style?.ImageMap;
            if (mapImages != null) { var v = GetData(r, c); if (v != null && mapImages.Contains(v)) { image = mapImages[v] as Image; if (!Cols[c].ImageAndText) text = ""; } }
            if (DrawMode == DrawModeEnum.OwnerDraw)
            {
                var args = new OwnerDrawCellEventArgs(this, e.Graphics, r, c, style, e.CellBounds, text, image);
                OnOwnerDrawCell(args);
                // A handler that drew part of the cell itself (its background or border) draws the rest too.
                if (args.Handled || args.Drawn != 0) { e.Handled = true; return; }
                style = args.Style ?? style; text = args.Text; image = args.Image;
                PaintCell(e.Graphics, e.CellBounds, style, text, image, GetCellCheck(r, c), DrawCellFlags.All & ~args.Drawn);
            }
            else PaintCell(e.Graphics, e.CellBounds, style, text, image, GetCellCheck(r, c), DrawCellFlags.All);
            e.Handled = true;
        }

        /// <summary>Raises BeforeDragColumn (the stand-in's columns are not dragged by the mouse).</summary>
        protected virtual void OnBeforeDragColumn(DragRowColEventArgs e) => BeforeDragColumn?.Invoke(this, e);
        protected virtual void OnAfterDragColumn(DragRowColEventArgs e) => AfterDragColumn?.Invoke(this, e);

        /// <summary>Raises OwnerDrawCell; a derived grid may draw here instead.</summary>
        protected virtual void OnOwnerDrawCell(OwnerDrawCellEventArgs e) => OwnerDrawCell?.Invoke(this, e);
        protected virtual void OnSelChange(EventArgs e) => SelChange?.Invoke(this, e);

        /// <summary>Draws a cell's parts: background, border, then image, check box and text per its style.</summary>
        internal void PaintCell(Graphics g, Rectangle bounds, CellStyle style, string text, Image image, CheckEnum check, DrawCellFlags flags)
        {
            style = style ?? Styles.Normal;
            if ((flags & DrawCellFlags.Background) != 0)
                using (var b = new SolidBrush(style.BackColor)) g.FillRectangle(b, bounds);
            if ((flags & DrawCellFlags.Border) != 0)
                using (var p = new Pen(style.Border.Color))
                {
                    if (style.Border.Direction != BorderDirEnum.Vertical) g.DrawLine(p, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                    if (style.Border.Direction != BorderDirEnum.Horizontal) g.DrawLine(p, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                }
            if ((flags & DrawCellFlags.Content) == 0) return;
            var content = Rectangle.Inflate(bounds, -2, -1);
            if (check != CheckEnum.None)
            {
                var box = new Rectangle(content.Left + (content.Width - 13) / 2, content.Top + (content.Height - 13) / 2, 13, 13);
                if (!string.IsNullOrEmpty(text)) box.X = content.Left;
                ControlPaint.DrawCheckBox(g, box, check == CheckEnum.Checked || check == CheckEnum.TSChecked ? ButtonState.Checked : ButtonState.Normal);
                content = Rectangle.FromLTRB(Math.Min(content.Right, box.Right + 3), content.Top, content.Right, content.Bottom);
            }
            if (image != null && style.Display != DisplayEnum.TextOnly)
            {
                var size = image.Size;
                if (size.Height > content.Height && content.Height > 0) size = new Size(size.Width * content.Height / size.Height, content.Height);
                int x = style.ImageAlign == ImageAlignEnum.CenterCenter || style.ImageAlign == ImageAlignEnum.CenterTop || style.ImageAlign == ImageAlignEnum.CenterBottom
                    ? content.Left + (content.Width - size.Width) / 2
                    : style.ImageAlign >= ImageAlignEnum.RightTop && style.ImageAlign <= ImageAlignEnum.RightBottom ? content.Right - size.Width : content.Left;
                g.DrawImage(image, new Rectangle(x, content.Top + (content.Height - size.Height) / 2, size.Width, size.Height));
                if (x == content.Left) content = Rectangle.FromLTRB(Math.Min(content.Right, x + size.Width + 2), content.Top, content.Right, content.Bottom);
            }
            if (!string.IsNullOrEmpty(text) && style.Display != DisplayEnum.ImageOnly)
                using (var b = new SolidBrush(style.ForeColor))
                using (var f = new StringFormat { Trimming = style.Trimming, FormatFlags = style.WordWrap ? 0 : StringFormatFlags.NoWrap })
                {
                    int a = (int)style.TextAlign;
                    var h = a >= 9 ? StringAlignment.Near : (a / 3 == 0 ? StringAlignment.Near : a / 3 == 1 ? StringAlignment.Center : StringAlignment.Far);
                    f.Alignment = h;
                    f.LineAlignment = (a % 3) == 0 ? StringAlignment.Near : (a % 3) == 1 ? StringAlignment.Center : StringAlignment.Far;
                    g.DrawString(text, style.Font ?? Font, b, content, f);
                }
        }
    }

    public enum DragModeEnum { Manual, Automatic }
    public enum ShowButtonsEnum { WithFocus, Always, Never, WhenEditing }
    [Flags] public enum AutoSizeFlags { None = 0, SameSize = 1, IgnoreHidden = 2 }

    /// <summary>The grid control.</summary>
    public class C1FlexGrid : C1FlexGridBase
    {
        public GridTree Tree { get; } = new GridTree();
    }

    /// <summary>The outline tree settings: kept, the stand-in draws rows flat.</summary>
    public class GridTree
    {
        public int Column { get; set; } = -1;
        public TreeStyleFlags Style { get; set; }
        public Color LineColor { get; set; }
        /// <summary>Shows the outline to the level given (the stand-in keeps all rows shown).</summary>
        public void Show(int level) { }
    }
    [Flags] public enum TreeStyleFlags { None = 0, Lines = 1, Symbols = 2, Complete = 3 }

    /// <summary>Advanced grid base named by a caller's alias only; the stand-in's grid is complete in C1FlexGridBase.</summary>
    public class BaseAdvanced : C1FlexGridBase { }
}

namespace C1.Win.C1FlexGrid.Util
{
    /// <summary>Helpers namespace callers import; nothing of it is used beyond BaseControls.</summary>
    public static class Version { public const string Text = "stand-in"; }
}

namespace C1.Win.FlexGrid
{
    /// <summary>The newer namespace one caller imports; it names nothing from it.</summary>
    public static class Version { public const string Text = "stand-in"; }
}

namespace C1
{
    /// <summary>The product root namespace one caller imports; it names nothing from it.</summary>
    public static class Version { public const string Text = "stand-in"; }
}
