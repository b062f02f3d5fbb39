/*
 * Adapts a ScrollerControl to the IScrollerViewItem interface, so callers can use the control
 * through that interface. Every property and the Scroll event pass straight through to the wrapped
 * control, so range, position and step values live only in the control itself.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    internal sealed class ScrollerControlViewItem : IScrollerViewItem
    {
        private readonly ScrollerControl m_scroller;

        public ScrollerControlViewItem(ScrollerControl scroller)
        {
            Guard.ThrowIfParamNull(scroller, "scroller");

            m_scroller = scroller;
        }

        public bool Enabled
        {
            get { return m_scroller.Enabled; }
            set { m_scroller.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_scroller.Visible; }
            set { m_scroller.Visible = value; }
        }

        public int MaxPosition
        {
            get { return m_scroller.MaxPosition; }
            set { m_scroller.MaxPosition = value; }
        }

        public int MinPosition
        {
            get { return m_scroller.MinPosition; }
            set { m_scroller.MinPosition = value; }
        }

        public int CurrentPosition
        {
            get { return m_scroller.CurrentPosition; }
            set { m_scroller.CurrentPosition = value; }
        }

        public int LargeChange
        {
            get { return m_scroller.LargeChange; }
            set { m_scroller.LargeChange = value; }
        }

        public int SmallChange
        {
            get { return m_scroller.SmallChange; }
            set { m_scroller.SmallChange = value; }
        }

        /// <summary>
        /// Handlers are attached to the control's own Scroll event, so they receive the control as
        /// the sender and are removed from it on unsubscribe.
        /// </summary>
        public event ScrollEventHandler Scroll
        {
            add { m_scroller.Scroll += value; }
            remove { m_scroller.Scroll -= value; }
        }
    }
}
