using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// App Control containing a single button that fills the width of the control.
    /// </summary>
    public sealed class ButtonGenericInterfaceConfigurationAppControl
        : GenericInterfaceConfigurationAppControl
    {
        #region Private Data
        private IButtonViewItem m_buttonViewItem;
        private XButton m_button;
        #endregion

        #region Construction/Destruction
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ButtonGenericInterfaceConfigurationAppControl()
        {
            // The button is created in InitializeComponent, so every member that reads m_button
            // depends on this call running first.
            InitializeComponent();
        }
        #endregion

        // Protected

        /// <summary>
        /// This function retrieves the width of the button.
        /// </summary>
        /// <returns></returns>
        protected override int GetCaptionWidth()
        {
            // With the label collapsed to zero width, the button is the only caption, so its width
            // stands in for the caption width.
            return m_button.Width;
        }

        /// <summary>
        /// The button control view item is created in this call.
        /// </summary>
        /// <param name="applicationUIFactory"></param>
        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The view item wraps the same XButton instance, so changes made through it show on
            // this control.
            m_buttonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_button);
        }

        /// <summary>
        /// The button control view item is released in this call.
        /// </summary>
        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            m_buttonViewItem = null;
        }

        /// <summary>
        /// Hides the label and sizes the button to the width of the control.
        /// </summary>
        /// <param name="leftPosition"></param>
        protected override int OnRepositionControl(int leftPosition)
        {
            // The label is kept but collapsed to zero width so the button can take the whole row.
            Label.Left = 0;
            Label.Width = 0;

            m_button.Left = 0;
            // The button spans the full control width, so the returned right edge equals the
            // control width.
            m_button.Width = base.Width;

            int rightEdge = m_button.Right;

            return rightEdge;
        }

        // Public
        /// <summary>
        /// Accessor for the button view item.
        /// </summary>
        public IButtonViewItem ButtonViewItem
        {
            get { return m_buttonViewItem; }
        }

        public String ButtonCaption
        {
            set { m_button.Text = value; }
        }

        /// <summary>
        /// Sets the control width and leaves a 20 pixel margin for the button, e.g. 200 gives a 180
        /// pixel button; a later OnRepositionControl widens the button to the full width again.
        /// </summary>
        public Int32 ButtonWidth
        {
            set
            {
                this.Width = value;
                // Values below 20 give a negative button width.
                m_button.Width = value - 20;
            }
        }

        // Private

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // m_button
            // 
            this.m_button = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_button
            // 
            this.m_button.Name = "m_button";
            this.m_button.Size = new System.Drawing.Size(10, 48);
            this.m_button.Font = new System.Drawing.Font("Tahoma", 9);
            this.m_button.Location = new System.Drawing.Point(0, 0);
            this.m_button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(m_button);
            this.Height = 48;
            this.Width = 10;
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);

            this.ResumeLayout(false);

            this.ResumeLayout(false);

        }
        #endregion
    }
}
