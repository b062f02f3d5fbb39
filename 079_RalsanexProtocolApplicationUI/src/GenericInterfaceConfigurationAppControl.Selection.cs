using System.ComponentModel;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Displays the generic interface connection configuration.  This is the portion of the drive
    /// config that provides for the generic interface to be set either to .electrical or .optical.
    /// </summary>
    [DesignerCategory("Controls")]
    public sealed class SelectionGenericInterfaceConfigurationAppControl : GenericInterfaceConfigurationAppControl
    {
        private IListViewItem m_listViewItem;
        private XTouchComboBox m_cb;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionGenericInterfaceConfigurationAppControl"/> class.
        /// </summary>
        /// <param name="useSmallVersion">if set to <c>true</c> [use small version].</param>
        public SelectionGenericInterfaceConfigurationAppControl(bool useSmallVersion) : this()
        {
            // 95 replaces the designer width of 170. Left stays unchanged, so OnRepositionControl
            // returns a right edge 75 pixels smaller.
            if (useSmallVersion)
            {
                this.m_cb.Width = 95;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionGenericInterfaceConfigurationAppControl"/> class.
        /// </summary>
        public SelectionGenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when wrapping controls in view items.
        /// </summary>
        /// <param name="applicationUIFactory">The factory.</param>
        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // ListViewItem stays null until the base wraps the controls, and it becomes null again
            // after unwrapping.
            m_listViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cb);
        }

        /// <summary>
        /// Called when unwrapping controls from view items.
        /// </summary>
        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            //Release the reference to the ListViewItem that is wrapping the XComboBox.
            m_listViewItem = null;
        }

        /// <summary>
        /// Repositions the control.
        /// </summary>
        /// <param name="leftPosition">The left position.</param>
        /// <returns>The right hand side of the control following the re-position.</returns>
        protected override int OnRepositionControl(int leftPosition)
        {
            this.m_cb.Left = leftPosition;
            // The returned right edge lets the caller lay out the next control from where this one
            // ends. For example, left 120 with width 170 returns 290.
            return this.m_cb.Right;
        }

        /// <summary>
        /// Gets the list view item.
        /// </summary>
        /// <value>The ListViewItem.</value>
        public IListViewItem ListViewItem
        {
            get { return this.m_listViewItem; }
        }

        /// <summary>
        /// Designer-style setup. The initial Location (120, 0) is later overwritten by
        /// OnRepositionControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_cb = new XTouchComboBox();
            this.SuspendLayout();
            // 
            // m_cb
            // 
            this.m_cb.AvsRegistrationName = "m_cb";
            this.m_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cb.DropDownWidth = 220;
            this.m_cb.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cb.Location = new Point(120, 0);
            this.m_cb.Name = "m_cb";
            this.m_cb.Size = new Size(170, 21);
            this.m_cb.TabIndex = 1;
            this.m_cb.Font = new Font("Tahoma", 9f);
            // 
            // SelectionGenericInterfaceConfigurationAppControl
            // 
            this.Controls.Add(this.m_cb);
            this.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
