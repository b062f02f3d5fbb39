/*
 * Provides design-time support for a ToolBarPanel: it outlines every grid cell on the design
 * surface, hosts a margins glyph on its own adorner, and offers an action list whose add command
 * creates a new ToolBarItem. Initialize fetches the designer services, then installs the adorner
 * and listens for component changes, and Dispose removes both again. A change to the panel's grid
 * layout, margins, cell size or button margins invalidates the control so the cell outlines
 * repaint. OnAdd creates the item inside a designer transaction and places it in the first grid
 * cell not covered by an existing item.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Printing;
using Ralsanex.Kernos.Windows.Controls;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design.Behavior;

namespace Ralsanex.Kernos.UI.Framework.Controls
{
    class ToolBarPanelDesigner : ControlDesigner
    {
        /// <summary>
        /// Holds the margins glyph; it is added to the behavior service in InitializeMarginsAdorner
        /// and removed again in Dispose.
        /// </summary>
        private Adorner m_marginsAdorner = null;
        private IComponentChangeService m_changeService = null;
        private ISelectionService m_selectionService = null;
        private BehaviorService m_behaviorSvc = null;
        /// <summary>
        /// Built on first access to ActionLists and reused on every later access.
        /// </summary>
        private DesignerActionListCollection m_actionLists = null;

        #region Construction and Destruction
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call touches the services, undoing the adorner and the event
            // handler that Initialize set up.
            if (disposing)
            {
                if (m_behaviorSvc != null)
                {
                    m_behaviorSvc.Adorners.Remove(m_marginsAdorner);
                }
                if (m_changeService != null)
                {
                    m_changeService.ComponentChanged -= new ComponentChangedEventHandler(changeService_ComponentChanged);
                }
            }
            base.Dispose(disposing);
            return;
        }

        public override void Initialize(IComponent component)
        {
            // Services are fetched before the adorner is built, because the glyph's constructor
            // takes the behavior, change and selection services.
            base.Initialize(component);
            this.InitializeServices();
            this.InitializeMarginsAdorner();
            m_changeService.ComponentChanged += new ComponentChangedEventHandler(changeService_ComponentChanged);
            return;
        }
        #endregion

        /// <summary>
        /// Invalidating the panel when one of its layout properties changes makes OnPaintAdornments
        /// redraw the cell outlines at their new positions.
        /// </summary>
        private void changeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (object.ReferenceEquals(e.Component, this.Control))
            {
                // An event that names no member may have changed any of them.
                if (e.Member == null ||
                    e.Member.Name == "GridLayoutConfiguration" ||
                    e.Member.Name == "Margins" ||
                    e.Member.Name == "GridCellSize" ||
                    e.Member.Name == "ButtonMargins")
                {
                    Control.Invalidate();
                }
            }
            return;
        }

        private void InitializeMarginsAdorner()
        {
            m_marginsAdorner = new Adorner();
            m_behaviorSvc.Adorners.Add(m_marginsAdorner);
            // The glyph receives this designer and the adorner, so it can find the panel and
            // invalidate the adorner itself when the margins change.
            m_marginsAdorner.Glyphs.Add(new ToolBarPanelMarginsGlyph(m_behaviorSvc, m_changeService, m_selectionService, this, m_marginsAdorner));

            return;
        }

        private void InitializeServices()
        {
            m_changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            m_selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
            m_behaviorSvc = this.GetService(typeof(BehaviorService)) as BehaviorService;

            return;
        }

        #region OnPaintAdornments
        /// <summary>
        /// Draws one focus rectangle per grid cell, row by row. Each rectangle is offset by the
        /// panel margins and shrunk by the button margins on every side.
        /// </summary>
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
            ToolBarPanel panel = (ToolBarPanel)this.Control;

            int numRows = panel.GridLayoutConfiguration.NumberOfRows;
            int numCols = panel.GridLayoutConfiguration.NumberOfColumns;

            Margins panelMargins = panel.Margins;
            Margins buttonMargins = panel.ButtonMargins;
            int leftOffset = panelMargins.Left;
            int topOffset = panelMargins.Top;

            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < numCols; j++)
                {
                    // For example, with a 40x30 cell, panel margins of 5 and button margins of 2,
                    // the cell at row 1, column 2 starts at x = 80+5+2 = 87 and y = 30+5+2 = 37.
                    int spanX = j * panel.GridCellSize.Width + panelMargins.Left + buttonMargins.Left;
                    int spanY = i * panel.GridCellSize.Height + panelMargins.Top + buttonMargins.Top;

                    // Both button margins are subtracted, so the same cell is 40-2-2 = 36 wide and
                    // 30-2-2 = 26 high and sits inside its grid slot.
                    int width = panel.GridCellSize.Width - buttonMargins.Left - buttonMargins.Right;
                    int height = panel.GridCellSize.Height - buttonMargins.Top - buttonMargins.Bottom;

                    Rectangle cellSpan = new Rectangle(spanX, spanY, width, height);
                    ControlPaint.DrawFocusRectangle(pe.Graphics, cellSpan);
                }
            }

            return;
        }
        #endregion

        #region ActionLists
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (m_actionLists == null)
                {
                    m_actionLists = new DesignerActionListCollection();
                    m_actionLists.Add(new ToolBarPanelActionList(this.Component, this));
                }
                return m_actionLists;
            }
        }
        #endregion

        /// <summary>
        /// Called from the action list to add a new item. Nothing happens when no designer host is
        /// available.
        /// </summary>
        internal void OnAdd()
        {
            ToolBarPanel panel = (ToolBarPanel)this.Component;
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

            if (host != null)
            {
                DesignerTransaction trans = null;
                try
                {
                    try
                    {
                        // The transaction groups creating the item, setting its properties and
                        // adding it to Items into one undoable step.
                        trans = host.CreateTransaction("Add toolbar item button to " + this.Component.Site.Name);
                    }
                    catch (CheckoutException ce)
                    {
                        // A cancelled checkout ends the add quietly with no transaction, and any
                        // other checkout failure is rethrown.
                        if (ce != CheckoutException.Canceled)
                        {
                            throw ce;
                        }
                        return;
                    }

                    PropertyDescriptor collectionProperty = TypeDescriptor.GetProperties(panel)["Items"];
                    ToolBarItemCollection coll = panel.Items;

                    // Creating the item through the host places it in the designer's container
                    // instead of constructing it directly.
                    ToolBarItem item = (ToolBarItem)host.CreateComponent(typeof(ToolBarItem));
                    string itemName = null;

                    // Each property is reached through a descriptor and set only when it exists
                    // with the expected type, so an item lacking one of them is still added.
                    PropertyDescriptor itemDesc_Name = TypeDescriptor.GetProperties(item)["Name"];
                    if (itemDesc_Name != null)
                    {
                        if (itemDesc_Name.PropertyType == typeof(string))
                        {
                            itemName = (string)itemDesc_Name.GetValue(item);
                        }
                    }

                    // When the item has a string name, that name also becomes its initial text.
                    if (itemName != null)
                    {
                        PropertyDescriptor itemDesc_Text = TypeDescriptor.GetProperties(item)["Text"];
                        if (itemDesc_Text != null)
                        {
                            itemDesc_Text.SetValue(item, itemName);
                        }
                    }

                    PropertyDescriptor itemDesc_UseVisualStyle = TypeDescriptor.GetProperties(item)["UseVisualStyleBackColor"];
                    if (itemDesc_UseVisualStyle != null)
                    {
                        // UseVisualStyleBackColor is set only if it is a writable, browsable bool.
                        if (itemDesc_UseVisualStyle.PropertyType == typeof(bool) &&
                            !itemDesc_UseVisualStyle.IsReadOnly &&
                            itemDesc_UseVisualStyle.IsBrowsable)
                        {
                            itemDesc_UseVisualStyle.SetValue(item, true);
                        }
                    }

                    PropertyDescriptor itemDesc_DrawingMode = TypeDescriptor.GetProperties(item)["DrawingMode"];
                    if (itemDesc_DrawingMode != null)
                    {
                        itemDesc_DrawingMode.SetValue(item, ToolBarPanelDrawingMode.InternalDrawing);
                    }

                    // The placement is decided before the item joins Items, so the grid scan sees
                    // only the existing items.
                    configureToolBarItemLayout(panel, item);
                    // The changing and changed notifications around Add let the designer record
                    // the Items change for undo and code generation.
                    RaiseComponentChanging(collectionProperty);
                    coll.Add(item);
                    RaiseComponentChanged(collectionProperty, null, null);
                }
                finally
                {
                    // Commit runs in finally, so the transaction closes even if a step above
                    // throws. trans stays null only when creating the transaction failed.
                    if (trans != null)
                    {
                        trans.Commit();
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Finds the first free grid cell for item and sets its Row and Column to that cell. A
        /// missing or non-int Column, Row or span property on another item counts as position 0 and
        /// span 1.
        /// </summary>
        private void configureToolBarItemLayout(ToolBarPanel toolbar, ToolBarItem item)
        {
            // The array is indexed [column, row], and the marking and scanning below use the same
            // order.
            bool[,] cells = new bool[toolbar.GridLayoutConfiguration.NumberOfColumns, toolbar.GridLayoutConfiguration.NumberOfRows];

            foreach (ToolBarItem current in toolbar.Items)
            {
                if (!ReferenceEquals(current, item))
                {
                    PropertyDescriptor desc_Col = TypeDescriptor.GetProperties(current)["Column"];
                    PropertyDescriptor desc_NumCol = TypeDescriptor.GetProperties(current)["NumberOfColumns"];
                    int col = 0;
                    int numCol = 1;
                    if (desc_Col != null)
                    {
                        if (desc_Col.PropertyType == typeof(int))
                        {
                            col = (int)desc_Col.GetValue(current);
                        }
                    }
                    if (desc_NumCol != null)
                    {
                        if (desc_NumCol.PropertyType == typeof(int))
                        {
                            numCol = (int)desc_NumCol.GetValue(current);
                        }
                    }

                    // For example, in a 3-column, 2-row grid, an item at column 0 spanning 2
                    // columns and at row 0 spanning 1 row marks [0,0] and [1,0].
                    for (int j = col; j < col + numCol; j++)
                    {
                        PropertyDescriptor desc_Row = TypeDescriptor.GetProperties(current)["Row"];
                        PropertyDescriptor desc_NumRow = TypeDescriptor.GetProperties(current)["NumberOfRows"];
                        int row = 0;
                        int numRow = 1;
                        if (desc_Row != null)
                        {
                            if (desc_Row.PropertyType == typeof(int))
                            {
                                row = (int)desc_Row.GetValue(current);
                            }
                        }
                        if (desc_NumRow != null)
                        {
                            if (desc_NumRow.PropertyType == typeof(int))
                            {
                                numRow = (int)desc_NumRow.GetValue(current);
                            }
                        }

                        for (int i = row; i < row + numRow; i++)
                        {
                            cells[j, i] = true;
                        }
                    }
                }
            }

            // Scanning row by row, left to right, picks the topmost and then leftmost free cell;
            // in the example above, that is column 2, row 0.
            for (int row = 0; row < toolbar.GridLayoutConfiguration.NumberOfRows; row++)
            {
                for (int col = 0; col < toolbar.GridLayoutConfiguration.NumberOfColumns; col++)
                {
                    if (!cells[col, row])
                    {
                        PropertyDescriptor desc_Row = TypeDescriptor.GetProperties(item)["Row"];
                        if (desc_Row != null)
                        {
                            desc_Row.SetValue(item, row);
                        }
                        PropertyDescriptor desc_Col = TypeDescriptor.GetProperties(item)["Column"];
                        if (desc_Col != null)
                        {
                            desc_Col.SetValue(item, col);
                        }

                        return;
                    }
                }
            }

            // When every cell is taken, Row and Column keep whatever values the item already had.
            return;
        }
    }
}
