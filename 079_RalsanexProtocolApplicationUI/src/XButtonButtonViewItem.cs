using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Implementation of the IButtonViewItem.
    /// </summary>
    /// <remarks>
    /// This class is used to access the XButton class from the Ralsanex Kernos base class library
    /// </remarks>
    internal class XButtonButtonViewItem : IButtonViewItem
    {
        /// <summary>
        /// This is the private object of the Kernos XButton class.
        /// </summary>
        private readonly XButton m_button;

        /// <summary>
        /// This delegate field is used to prevent the
        /// control from going through unecessary lookups
        /// in the invocation chain when the event is raised
        /// </summary>
        private EventHandler m_buttonClick;

        #region Constructor
        /// <summary>
        /// Instance Constructor.
        /// </summary>
        /// <param name="button">This is the reference for the XButton class this interface is to access.</param>
        /// <remarks>Takes the button as a parameter and assigns to the private instance variable.</remarks>
        public XButtonButtonViewItem(XButton button)
        {
            // Type Validation
            Guard.ThrowIfParamNull(button, "button");

            // Set the private instance
            this.m_button = button;

            // The Click handler is hooked only if the button is enabled at construction; a
            // disabled button gets it later through IViewItem.Enabled.
            if (m_button.Enabled)
                this.m_button.Click += new EventHandler(m_button_Click);
        }
        #endregion

        #region IViewItem interface members
        /// <summary>
        /// Member from IViewItem.
        /// </summary>
        /// <remarks>This property will actually Enable/Disable the ViewItem</remarks>
        bool IViewItem.Enabled
        {
            get { return this.m_button.Enabled; }
            set
            {
                // Set the value
                m_button.Enabled = value;

                // Hook the click: the handler is taken off first, so an enabled button holds it
                // exactly once (Enabled also reads false while a parent is disabled, e.g. behind
                // an open dialog, so what the button reads is not whether the handler is hooked).
                m_button.Click -= new EventHandler(m_button_Click);
                if (value)
                    m_button.Click += new EventHandler(m_button_Click);
            }
        }

        /// <summary>
        /// Member from IViewItem.
        /// </summary>
        /// <remarks>This will actually hide/show the viewitem</remarks>
        bool IViewItem.Visible
        {
            get { return this.m_button.Visible; }
            set
            {
                if (m_button.Visible != value)
                {
                    // Set the value
                    m_button.Visible = value;
                }
            }
        }
        #endregion

        #region IButtonViewItem interface members

        /// <summary>
        /// Member from IButtonViewItem.
        /// </summary>
        /// <param name="buttonText">This is the string containing buttonText.</param>
        /// <remarks>This will set the Text property to the given parameter</remarks>
        void IButtonViewItem.SetButtonText(string buttonText)
        {
            m_button.Text = buttonText;
        }

        /// <summary>
        /// Event member from IButtonEvents.
        /// </summary>
        /// <remarks>This will be raised when the button is Clicked</remarks>
        event EventHandler IButtonViewItem.Click
        {
            // Subscribers attach to this wrapper's own delegate, not to the XButton, so unhooking
            // the XButton Click while disabled silences them without losing them.
            add { this.m_buttonClick += value; }
            remove { this.m_buttonClick -= value; }
        }

        #endregion

        #region EventHanlder methods

        /// <summary>
        /// Event handler for the Click event of the XButton.
        /// </summary>
        /// <param name="sender">.</param>
        /// <param name="e">.</param>
        /// <remarks>
        /// This event handler is this class will actually raise the ButtonViewItem.Click event
        /// This will raise an event only when the delgate is not a null
        /// </remarks>
        private void m_button_Click(object sender, EventArgs e)
        {
            // Check for null and raise the event
            if (this.m_buttonClick != null)
                this.m_buttonClick(sender, e);
        }
        #endregion
    }
}
