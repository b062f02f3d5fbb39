/*
 * Composite control made of a push-down button with a caption label below it, usable as a
 * checkable item in a radio group. It re-raises the inner button's CheckedChanged and
 * CheckedChangeCommitted events with itself as the sender. Its Checked setter changes the state
 * without raising CheckedChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public partial class TopologyPushDownButtonControl : XUserControl, ICheckableControl
    {
        public TopologyPushDownButtonControl()
        {
            InitializeComponent();

            // Lets the control take the transparent BackColor assigned by the designer code and by
            // SetEntryList.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);


            m_pushDownButton.CheckedChanged += new EventHandler(OnPushDownButtonCheckedChanged);
            m_pushDownButton.CheckedChangeCommitted += new EventHandler(OnPushDownButtonCheckedChangeCommitted);
        }

        private void OnPushDownButtonCheckedChangeCommitted(object sender, EventArgs e)
        {
            if (CheckedChangeCommitted != null)
                CheckedChangeCommitted(this, e);
        }

        private void OnPushDownButtonCheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }

        public event EventHandler CheckedChangeCommitted;

        public event EventHandler CheckedChanged;

        /// <summary>
        /// Only the caption label takes the font; the button is unaffected.
        /// </summary>
        public void SetFont(Font font)
        {
            m_label.Font = font;
        }

        #region ICheckableControl

        public string Caption
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        public Image PushDownButtonImage
        {
            get { return m_pushDownButton.Image; }
            set { m_pushDownButton.Image = value; }
        }

        public Color PushDownButtonBackColor
        {
            set { m_pushDownButton.BackColor = value; }
        }

        public Color PushDownButtonCheckedBackColor
        {
            set { m_pushDownButton.CheckedBackColor = value; }
        }

        public Color PushDownButtonCheckedBorderColor
        {
            set { m_pushDownButton.CheckedBorderColor = value; }
        }

        public bool Checked
        {
            get
            {
                return m_pushDownButton.Checked;
            }
            set
            {
                // The forwarding handler is detached around the assignment, so a programmatic
                // change raises no CheckedChanged from this control. Removal works with a new
                // delegate because delegates to the same method and target compare equal.
                m_pushDownButton.CheckedChanged -= new EventHandler(OnPushDownButtonCheckedChanged);
                m_pushDownButton.Checked = value;      
                m_pushDownButton.CheckedChanged += new EventHandler(OnPushDownButtonCheckedChanged);
            }
        }

        #endregion
    }
}
