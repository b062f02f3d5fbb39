/*
 * Adapts a header pushdown button to the boolean view item interface, mapping Status to the
 * button's checked state and forwarding the button's CheckedChanged event as StatusChanged. The
 * forwarding handler is attached in the constructor only if the button is enabled at that time,
 * and the Enabled setter then attaches or detaches it as the value changes.
 */
#region Using Directives

using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    internal class HeaderPushdownButtonBooleanViewItem : IBooleanViewItem
    {
        #region IBooleanViewItem Members

        private readonly HeaderPushdownButton m_pushdownButton;



        /// <summary>
        /// Backing delegate for StatusChanged, raised from the button handler.
        /// </summary>
        private event EventHandler mStatusChanged;

        public HeaderPushdownButtonBooleanViewItem(HeaderPushdownButton pushDownButton)
        {
            Guard.ThrowIfParamNull(pushDownButton, "pushDownButton");

            m_pushdownButton = pushDownButton;
            // A button that starts disabled gets its handler later, through the Enabled setter.
            if (m_pushdownButton.Enabled)
            {
                m_pushdownButton.CheckedChanged += m_pushdownButton_CheckedChangeCommitted;
            }
        }

        public bool Enabled
        {
            get
            {
                return m_pushdownButton.Enabled;
            }
            set
            {
                // Comparing first keeps the handler from being attached twice when true is set
                // repeatedly, and from being detached when it was never attached.
                if (m_pushdownButton.Enabled != value)
                {
                    m_pushdownButton.Enabled = value;
                    if (value)
                    {
                        m_pushdownButton.CheckedChanged += m_pushdownButton_CheckedChangeCommitted;
                    }
                    else
                    {
                        m_pushdownButton.CheckedChanged -= m_pushdownButton_CheckedChangeCommitted;
                    }

                }
            }
        }
        public bool Visible
        {
            get
            {
                return m_pushdownButton.Visible;
            }
            set
            {
                m_pushdownButton.Visible = value;
            }
        }
        public bool Status
        {
            get
            {
                return m_pushdownButton.Checked;
            }
            set
            {
                m_pushdownButton.Checked = value;
            }
        }
        /// <summary>
        /// Accepts status text and discards it.
        /// </summary>
        public void SetStatusText(string statusText)
        {
        }

        public event EventHandler StatusChanged
        {
            add { mStatusChanged += value; }
            remove { mStatusChanged -= value; }
        }

        #endregion

        private void m_pushdownButton_CheckedChangeCommitted(object sender, EventArgs e)
        {
            if (mStatusChanged != null)
            {
                // Forwards the button as the sender, not this adapter.
                mStatusChanged(sender, e);
            }
        }
    }
}
