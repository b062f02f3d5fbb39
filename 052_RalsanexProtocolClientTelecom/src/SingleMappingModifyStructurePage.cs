/*
 * Extends the rate/connector structure page with one content row, a label and a combo box, moved
 * into the base group box by the constructor. The base wrap hook turns the combo box into the
 * Content list view item, and the unwrap hook clears it, so Content is null outside that window.
 * Unlike the dual-mapping page it sets no group box height, so the box keeps its base sizing. The
 * label starts with the shared content resource text until a caller sets ContentLabel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class SingleMappingModifyStructurePage : ModifyStructurePage, ISingleMappingModifyStructureView
    {
        #region Private variables

        private IListViewItem m_contentListViewItem;
        private IContainer components;
        private XLabel m_lblContent;
        private XTouchComboBox m_cbContent;

        #endregion

        #region Constructor and destructor

        public SingleMappingModifyStructurePage()
        {
            // InitializeComponent must run before the controls can be added to the group box built
            // by the base constructor.
            InitializeComponent();
            AddControlToGroupBox(m_lblContent);
            AddControlToGroupBox(m_cbContent);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Base class overridden methods

        /// <summary>
        /// Modifies structure on wrap controls in views.
        /// </summary>
        /// <param name="applicationUIFactory">The application UI factory.</param>
        protected override void OnModifyStructureWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Called by the base page's sealed wrap handler after the rate and connector items
            // exist.
            m_contentListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbContent);
        }

        /// <summary>
        /// Modifies the structure when unwrap controls from views.
        /// </summary>
        protected override void OnModifyStructureUnwrapControlsFromViewItems()
        {
            // Clearing the item makes Content return null until the next wrap.
            m_contentListViewItem = null;
        }

        #endregion

        #region ISingleMappingModifyStructureView Members

        /// <summary>
        /// Gets the content list view item.
        /// </summary>
        /// <value>The content list view item.</value>
        public IListViewItem Content
        {
            // Null before the first wrap and after an unwrap.
            get { return m_contentListViewItem; }
        }

        /// <summary>
        /// Sets the content label.
        /// </summary>
        /// <value>The content label.</value>
        public string ContentLabel
        {
            set { m_lblContent.Text = value; }
        }

        /// <summary>
        /// Sets a value indicating whether this <see cref="IModifyStructureView"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool IModifyStructureView.Enabled
        {
            // Explicit implementation that forwards to the control's own Enabled property.
            set { Enabled = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The content row sits at y 74, the third row below rate and connector; the drop-down is
        /// 200 pixels wide against a 154-pixel box, so list entries can be wider than the closed
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            m_cbContent = new XTouchComboBox();
            m_lblContent = new XLabel();
            SuspendLayout();
            // 
            // m_cbContent
            // 
            m_cbContent.AvsRegistrationName = "m_cbPrimaryContent";
            m_cbContent.DropDownHeight = 243;
            m_cbContent.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbContent.Location = new Point(98, 74);
            m_cbContent.Name = "m_cbContent";
            m_cbContent.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbContent.DropDownWidth = 200;
            m_cbContent.Size = new Size(154, 23);
            m_cbContent.TabIndex = 2;
            // 
            // m_lblContent
            // 
            m_lblContent.AvsRegistrationName = "m_lblContent";
            m_lblContent.BackColor = Color.FromArgb(242, 242, 242);
            m_lblContent.Font = new Font("Tahoma", 9F);
            m_lblContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblContent.Location = new Point(6, 80);
            m_lblContent.Name = "m_lblContent";
            m_lblContent.Size = new Size(85, 15);
            m_lblContent.TabIndex = 1;
            m_lblContent.Text = LanguageResources.Content;
            // 
            // SingleMappingModifyStructurePage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            Name = "SingleMappingModifyStructurePage";
            Size = new Size(465, 150);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
