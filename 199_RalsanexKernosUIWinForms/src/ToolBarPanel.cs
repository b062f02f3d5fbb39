using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Toolbar that places its items on a grid: an item at RowIndex r and ColumnIndex c fills the
    /// cell (c, r) of GridCellSize, inside the toolbar's Margins and the cell's ButtonMargins. A
    /// click on an item raises ToolBarItemClicked, then runs the item's Action.
    /// </summary>
    public class ToolBarPanel : XControl
    {
        private readonly ToolBarItemCollection _items;
        private Size _gridCellSize = new Size(52, 52);
        private Margins _margins = new Margins(0, 0, 0, 0);
        private Margins _buttonMargins = new Margins(0, 0, 0, 0);
        private bool _keepDisabledButtonBackground;

        public ToolBarPanel()
        {
            _items = new ToolBarItemCollection(this);
            _items.ItemAddedAt += OnItemAddedAt;
            _items.ItemRemovedAt += OnItemRemovedAt;
            _items.ItemsClearing += OnItemsClearing;

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
            BackColor = Color.Transparent;
        }

        public event ToolBarItemClickedHandler ToolBarItemClicked;

        public ToolBarItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Size of one grid cell; each item takes one cell.
        /// </summary>
        public Size GridCellSize
        {
            get { return _gridCellSize; }
            set
            {
                _gridCellSize = value;
                LayoutItems();
            }
        }

        /// <summary>
        /// Space between the toolbar's edges and its grid.
        /// </summary>
        public Margins Margins
        {
            get { return _margins; }
            set
            {
                _margins = value;
                LayoutItems();
            }
        }

        /// <summary>
        /// Space between a cell's edges and the item in it.
        /// </summary>
        public Margins ButtonMargins
        {
            get { return _buttonMargins; }
            set
            {
                _buttonMargins = value;
                LayoutItems();
            }
        }

        /// <summary>
        /// Whether disabled items keep drawing their button background.
        /// </summary>
        public bool KeepDisabledButtonBackground
        {
            get { return _keepDisabledButtonBackground; }
            set
            {
                _keepDisabledButtonBackground = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Places the item in its cell again and repaints it.
        /// </summary>
        public void PaintRequest(ToolBarItem item)
        {
            if (_items.Contains(item))
            {
                item.Bounds = GetItemBounds(item.RowIndex, item.ColumnIndex);
                item.Invalidate();
            }
        }

        /// <summary>
        /// Bounds of the item in the cell at the row and column; for example a 40x39 cell with no
        /// margins puts row 0, column 2 at (80, 0, 40, 39).
        /// </summary>
        public Rectangle GetItemBounds(int row, int column)
        {
            int x = _margins.Left + column * _gridCellSize.Width + _buttonMargins.Left;
            int y = _margins.Top + row * _gridCellSize.Height + _buttonMargins.Top;
            return new Rectangle(x, y,
                _gridCellSize.Width - _buttonMargins.Left - _buttonMargins.Right,
                _gridCellSize.Height - _buttonMargins.Top - _buttonMargins.Bottom);
        }

        protected virtual void OnToolBarItemClicked(ToolBarItem item)
        {
            if (ToolBarItemClicked != null)
                ToolBarItemClicked(this, new ToolBarItemEventArgs(item));

            if (item.Action != null)
                item.Action();
        }

        private void LayoutItems()
        {
            foreach (ToolBarItem item in _items)
            {
                item.Bounds = GetItemBounds(item.RowIndex, item.ColumnIndex);
            }
            Invalidate();
        }

        private void OnItemAddedAt(object sender, TypedCollectionBaseItemArgs<ToolBarItem> args)
        {
            args.Item.Bounds = GetItemBounds(args.Item.RowIndex, args.Item.ColumnIndex);
            args.Item.Click += OnItemClick;
            Controls.Add(args.Item);
        }

        private void OnItemRemovedAt(object sender, TypedCollectionBaseItemArgs<ToolBarItem> args)
        {
            args.Item.Click -= OnItemClick;
            Controls.Remove(args.Item);
        }

        private void OnItemsClearing(object sender, EventArgs e)
        {
            foreach (ToolBarItem item in _items)
            {
                item.Click -= OnItemClick;
                Controls.Remove(item);
            }
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            OnToolBarItemClicked((ToolBarItem)sender);
        }
    }
}
