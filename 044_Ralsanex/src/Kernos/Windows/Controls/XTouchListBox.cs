using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A list of tall rows for a touch screen: touching a row selects it, the Up and Down keys
    /// move the selection, and the list scrolls to keep the selected row in view.
    /// </summary>
    [ToolboxItem(true)]
    public class XTouchListBox : XControl
    {
        private readonly XTouchListBoxItemCollection m_items;
        private int m_selectedIndex = -1;
        private int m_topIndex;
        private int m_itemHeight = 32;

        public event EventHandler SelectedIndexChanged;

        public XTouchListBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            m_items = new XTouchListBoxItemCollection(this);
            BackColor = Color.White;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XTouchListBoxItemCollection Items
        {
            get { return m_items; }
        }

        [DefaultValue(32)]
        public int ItemHeight
        {
            get { return m_itemHeight; }
            set { m_itemHeight = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>
        /// The selected row, or -1 for none.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value < -1 || value >= m_items.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (m_selectedIndex != value)
                {
                    m_selectedIndex = value;
                    EnsureVisible(value);
                    Invalidate();
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

        internal void OnItemsChanged()
        {
            if (m_selectedIndex >= m_items.Count)
            {
                SelectedIndex = -1;
            }
            m_topIndex = Math.Max(0, Math.Min(m_topIndex, m_items.Count - VisibleRows));
            Invalidate();
        }

        private int VisibleRows
        {
            get { return Math.Max(1, ClientSize.Height / m_itemHeight); }
        }

        private void EnsureVisible(int index)
        {
            if (index < 0)
            {
                return;
            }
            if (index < m_topIndex)
            {
                m_topIndex = index;
            }
            else if (index >= m_topIndex + VisibleRows)
            {
                m_topIndex = index - VisibleRows + 1;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int index = m_topIndex + e.Y / m_itemHeight;
            if (e.Button == MouseButtons.Left && index < m_items.Count)
            {
                SelectedIndex = index;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            m_topIndex = Math.Max(0, Math.Min(m_topIndex - Math.Sign(e.Delta), m_items.Count - VisibleRows));
            Invalidate();
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up && m_selectedIndex > 0)
            {
                SelectedIndex = m_selectedIndex - 1;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down && m_selectedIndex < m_items.Count - 1)
            {
                SelectedIndex = m_selectedIndex + 1;
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            using (Pen gridPen = new Pen(RalsanexColors.BorderColor))
            {
                for (int i = m_topIndex; i < m_items.Count && (i - m_topIndex) * m_itemHeight < ClientSize.Height; i++)
                {
                    Rectangle row = new Rectangle(0, (i - m_topIndex) * m_itemHeight, ClientSize.Width - 1, m_itemHeight);
                    bool selected = i == m_selectedIndex;
                    if (selected)
                    {
                        using (Brush brush = new SolidBrush(Focused ? RalsanexColors.FocusBackColor : RalsanexColors.LightSelectedBackColor))
                        {
                            g.FillRectangle(brush, row);
                        }
                    }
                    Color textColor = !Enabled ? RalsanexColors.DisabledText : selected && Focused ? RalsanexColors.HightlightText : ForeColor;
                    Rectangle textBounds = new Rectangle(row.X + 4, row.Y, row.Width - 8, row.Height);
                    TextRenderer.DrawText(g, m_items[i].Text, Font, textBounds, textColor,
                                          TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawLine(gridPen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                }
                g.DrawRectangle(gridPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new XTouchListBoxAccessibilityObject(this);
        }
    }
}
