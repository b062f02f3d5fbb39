/*
 * Extends the rate/connector structure page with two content rows, primary and secondary, each a
 * label and a combo box. The constructor builds the controls, moves them into the base class's
 * group box and enlarges the box to hold them. When the base page wraps its controls, it calls
 * this class's hook, which wraps both combo boxes as list view items. Unwrapping clears them, so
 * PrimaryContent and SecondaryContent are null outside that window. The label texts start as the
 * shared content resource string until a caller sets them.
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
    public class DualMappingModifyStructurePage : ModifyStructurePage, IDualMappingModifyStructureView
    {
        #region Private variables

        private IListViewItem m_primaryContentListViewItem;
        private IListViewItem m_secondaryContentListViewItem;
        private IContainer components;
        private XLabel m_lblPrimaryContent;
        private XTouchComboBox m_cbPrimaryContent;
        private XTouchComboBox m_cbSecondaryContent;
        private XLabel m_lblSecondaryContent;

        #endregion

        #region Constructor and destructor

        public DualMappingModifyStructurePage()
        {
            // InitializeComponent must run first so the four controls exist before they are handed
            // to the group box; the base constructor has already created the box.
            InitializeComponent();
            AddControlToGroupBox(m_lblPrimaryContent);
            AddControlToGroupBox(m_lblSecondaryContent);
            AddControlToGroupBox(m_cbPrimaryContent);
            AddControlToGroupBox(m_cbSecondaryContent);
            // The secondary combo box sits at y 103 with height 23, so its bottom edge is at 126
            // and a height of 135 leaves 9 pixels below it.
            GroupBoxHeight = 135;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created; the base class then disposes the
            // rest.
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
            // Runs from the base page's sealed wrap handler after the rate and connector items
            // have been created.
            m_primaryContentListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbPrimaryContent);
            m_secondaryContentListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbSecondaryContent);
        }

        /// <summary>
        /// Modifies the structure when unwrap controls from views.
        /// </summary>
        protected override void OnModifyStructureUnwrapControlsFromViewItems()
        {
            // Clearing the items makes the content properties return null until the next wrap.
            m_primaryContentListViewItem = null;
            m_secondaryContentListViewItem = null;
        }

        #endregion

        #region IDualMappingModifyStructureView Members

        /// <summary>
        /// Gets the primary content list view item.
        /// </summary>
        /// <value>The primary content list view item.</value>
        public IListViewItem PrimaryContent
        {
            // Null before the first wrap and after an unwrap.
            get { return m_primaryContentListViewItem; }
        }

        /// <summary>
        /// Gets the secondary content list view item.
        /// </summary>
        /// <value>The secondary content list view item.</value>
        public IListViewItem SecondaryContent
        {
            get { return m_secondaryContentListViewItem; }
        }

        /// <summary>
        /// Sets the primary content label.
        /// </summary>
        /// <value>The primary content label.</value>
        public string PrimaryContentLabel
        {
            set { m_lblPrimaryContent.Text = value; }
        }

        /// <summary>
        /// Sets the secondary content label.
        /// </summary>
        /// <value>The secondary content label.</value>
        public string SecondaryContentLabel
        {
            set { m_lblSecondaryContent.Text = value; }
        }

        /// <summary>
        /// Sets a value indicating whether this <see cref="IModifyStructureView"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        bool IModifyStructureView.Enabled
        {
            // Explicit implementation that forwards to the control's own Enabled, enabling or
            // disabling the whole page.
            set { Enabled = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Places the content rows at y 74 and y 103, under the base page's rate (y 16) and
        /// connector (y 45) rows; labels sit 6 pixels lower than their combo boxes.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            m_cbPrimaryContent = new XTouchComboBox();
            m_lblPrimaryContent = new XLabel();
            m_cbSecondaryContent = new XTouchComboBox();
            m_lblSecondaryContent = new XLabel();
            SuspendLayout();
            // 
            // m_cbPrimaryContent
            // 
            m_cbPrimaryContent.AvsRegistrationName = "m_cbPrimaryContent";
            m_cbPrimaryContent.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbPrimaryContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbPrimaryContent.Location = new Point(98, 74);
            m_cbPrimaryContent.Name = "m_cbPrimaryContent";
            m_cbPrimaryContent.Size = new Size(154, 23);
            m_cbPrimaryContent.TabIndex = 2;
            m_cbPrimaryContent.Font = new Font("Tahoma", 9F);
            // 
            // m_cbSecondaryContent
            // 
            m_cbSecondaryContent.AvsRegistrationName = "m_cbSecondaryContent";
            m_cbSecondaryContent.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbSecondaryContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbSecondaryContent.Location = new Point(98, 103);
            m_cbSecondaryContent.Name = "m_cbSecondaryContent";
            m_cbSecondaryContent.Size = new Size(154, 23);
            m_cbSecondaryContent.TabIndex = 3;
            m_cbSecondaryContent.Font = new Font("Tahoma", 9F);
            // 
            // m_lblPrimaryContent
            // 
            m_lblPrimaryContent.AvsRegistrationName = "m_lblPrimaryContent";
            m_lblPrimaryContent.BackColor = Color.FromArgb(242, 242, 242);
            m_lblPrimaryContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblPrimaryContent.Location = new Point(5, 80);
            m_lblPrimaryContent.Name = "m_lblPrimaryContent";
            m_lblPrimaryContent.Size = new Size(85, 15);
            m_lblPrimaryContent.TabIndex = 1;
            m_lblPrimaryContent.Text = LanguageResources.Content;
            m_lblPrimaryContent.Font = new Font("Tahoma", 9F);
            // 
            // m_lblSecondaryContent
            // 
            m_lblSecondaryContent.AvsRegistrationName = "m_lblSecondaryContent";
            m_lblSecondaryContent.BackColor = Color.FromArgb(242, 242, 242);
            m_lblSecondaryContent.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblSecondaryContent.Location = new Point(5, 109);
            m_lblSecondaryContent.Name = "m_lblSecondaryContent";
            m_lblSecondaryContent.Size = new Size(85, 15);
            m_lblSecondaryContent.TabIndex = 1;
            m_lblSecondaryContent.Text = LanguageResources.Content;
            m_lblSecondaryContent.Font = new Font("Tahoma", 9F);
            ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
