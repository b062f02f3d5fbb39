using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// The scrolling list of an element list's rows: a ScrollablePanel as tall as all the rows, of
    /// which only the rows in view (and one around them) get their controls. A list with a large
    /// scroll moves by a whole page on a wheel step instead of one row.
    /// </summary>
    public class ControlList : Panel
    {
        private readonly ScrollablePanel _panel;
        private readonly bool _hasLargeScroll;

        public event EventHandler<ElementEventArgs> Expanded;
        public event EventHandler<ElementEventArgs> Checked;
        public event EventHandler<ElementEventArgs> Selected;

        public ControlList(ElementList elementList, bool hasLargeScroll)
        {
            _hasLargeScroll = hasLargeScroll;
            AutoScroll = true;
            _panel = new ScrollablePanel(elementList);
            _panel.Location = new Point(0, 0);
            _panel.Expanded += (sender, e) => { if (Expanded != null) Expanded(sender, e); };
            _panel.Checked += (sender, e) => { if (Checked != null) Checked(sender, e); };
            _panel.Selected += (sender, e) => { if (Selected != null) Selected(sender, e); };
            Controls.Add(_panel);
            LayoutPanel();
        }

        public ElementControl GetElementControl(IElement element)
        {
            return _panel.FindElementControl(element);
        }

        /// <summary>
        /// Scrolls the element's row into view and returns its control (null when the element is
        /// not in the list).
        /// </summary>
        public ElementControl SelectElementControl(IElement element)
        {
            ElementControl control = _panel.FindElementControl(element);
            if (control != null)
            {
                ScrollControlIntoView(control);
                RefreshWindow();
            }
            return control;
        }

        public void Remove(IElement toRemove)
        {
            _panel.Remove(toRemove);
            LayoutPanel();
        }

        public void DisposeControls()
        {
            _panel.Dispose();
            Dispose();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            if (_panel != null)
            {
                LayoutPanel();
            }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            RefreshWindow();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_hasLargeScroll)
            {
                int y = -AutoScrollPosition.Y - Math.Sign(e.Delta) * ClientSize.Height;
                AutoScrollPosition = new Point(0, Math.Max(0, y));
                RefreshWindow();
                return;
            }
            base.OnMouseWheel(e);
            RefreshWindow();
        }

        private void LayoutPanel()
        {
            _panel.Size = new Size(ClientSize.Width, _panel.TotalHeight);
            RefreshWindow();
        }

        private void RefreshWindow()
        {
            _panel.SetStreamingWindow(-AutoScrollPosition.Y, ClientSize);
        }
    }
}
