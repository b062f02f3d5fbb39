/*
 * Adapts a pushdown button and its caption label to the view interface. Enabled and visible states
 * go to both controls, text goes to the label, and image and selection go to the button. When the
 * button commits a checked change, SelectedChanged is raised with this adapter as sender.
 */
#region Using Directives

using System;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.UI
{
    public class TestApplicationPushDownButtonViewControl : ITestApplicationPushDownButtonViewControl
    {
        #region Fields

        readonly private PushdownButton m_button;
        readonly private System.Windows.Forms.Label m_label;

        #endregion

        #region constructor

        public TestApplicationPushDownButtonViewControl(PushdownButton button, System.Windows.Forms.Label label)
        {
            // Both controls are checked before anything is stored or subscribed.
            Guard.ThrowIfParamNull(button, "button");
            Guard.ThrowIfParamNull(label, "label");

            m_label = label;
            m_button = button;
            m_button.CheckedChangeCommitted += m_button_CheckedChangeCommitted;
        }

        #endregion

        #region Properties

        #region ITestApplicationToolBarPushDownSelectorViewControl Members

        public bool Enabled
        {
            set
            {
                m_label.Enabled = value;
                m_button.Enabled = value;
            }
        }

        public bool Visible
        {
            set
            {
                m_label.Visible = value;
                m_button.Visible = value;
            }
        }

        public string Text
        {
            set { m_label.Text = value; }
        }

        public Image Image
        {
            set { m_button.Image = value; }
        }

        public bool Selected
        {
            // Sets the button's checked state. SelectedChanged follows only if the button raises
            // CheckedChangeCommitted for this change.
            set { m_button.Checked = value; }
        }

        #endregion

        #endregion

        #region Events

        #region ITestApplicationToolBarPushDownSelectorViewControl Members

        public  event System.EventHandler SelectedChanged;


        #endregion

        /// <summary>
        /// Maps the button's commit to SelectedChanged. With no subscribers nothing happens.
        /// </summary>
        void m_button_CheckedChangeCommitted(object sender, EventArgs e)
        {
            if (null != SelectedChanged)
            {
                SelectedChanged(this, EventArgs.Empty);
            }
        }
        #endregion


        #region IApplicationControl Members

        /// <summary>
        /// Wrapping and unwrapping create and release nothing for this adapter.
        /// </summary>
        public void WrapControlsInViewItems(IApplicationUIFactory factory)
        {
        }

        public void UnwrapControlsFromViewItems()
        {
        }

        /// <summary>
        /// Only the button is exposed as the control; the label is not part of it.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return m_button; }
        }

        #endregion
    }
}
