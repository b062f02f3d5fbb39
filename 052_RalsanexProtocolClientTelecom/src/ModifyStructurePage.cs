/*
 * Base page for structure changes, with a group box holding a rate row and a connector row, each a
 * label and a combo box. The sealed wrap handler wraps both combo boxes as list view items and
 * then calls a virtual hook. The sealed unwrap handler clears them and calls a matching hook, so
 * subclasses add their own rows after the base ones in a fixed order. AddControlToGroupBox and
 * GroupBoxHeight let subclasses place extra controls in the same box. Rate and Connector are null
 * outside the wrap window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ModifyStructurePage : ApplicationPage, IModifyStructureView
    {
        #region Private variables

        private IListViewItem m_rateListViewItem;
        private IListViewItem m_connectorListViewItem;
        private IContainer components;
        private XGroupBox m_gb;
        private XLabel m_lblRate;
        private XLabel m_lblConnector;
        private XTouchComboBox m_cbRate;
        private XTouchComboBox m_cbConnector;

        #endregion

        public ModifyStructurePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a control to the group box.
        /// </summary>
        /// <param name="control">The control.</param>
        protected void AddControlToGroupBox(Control control)
        {
            // Layout is suspended around the add, and ResumeLayout(false) resumes it without
            // forcing an immediate layout pass.
            m_gb.SuspendLayout();
            m_gb.Controls.Add(control);
            m_gb.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the height of the GroupBox.
        /// </summary>
        /// <value>The height of the GroupBox.</value>
        protected int GroupBoxHeight
        {
            // Write-only, so subclasses can size the box for extra rows but cannot read it back
            // through this member.
            set
            {
                m_gb.Height = value;
            }
        }

        #region Base class overridden methods

        /// <summary>
        /// Handler which should wrap the page controls inside view items.
        /// </summary>
        /// <param name="applicationUIFactory">The UI factory.</param>
        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Base items are created before the subclass hook runs, so a subclass may rely on Rate
            // and Connector being set inside its hook.
            m_rateListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRate);
            m_connectorListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbConnector);

            OnModifyStructureWrapControlsInViewItems(applicationUIFactory);
        }

        /// <summary>
        /// Handler which is responsible for unwrapping the view items from the page controls.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            // Base items are cleared before the subclass hook, the same order as wrapping.
            m_rateListViewItem = null;
            m_connectorListViewItem = null;

            OnModifyStructureUnwrapControlsFromViewItems();
        }

        #endregion

        #region IModifyStructureView Members

        /// <summary>
        /// Gets the rate list view item.
        /// </summary>
        /// <value>The rate list view item.</value>
        public IListViewItem Rate
        {
            // Null before the first wrap and after an unwrap.
            get { return m_rateListViewItem; }
        }

        /// <summary>
        /// Gets the connector list view item.
        /// </summary>
        /// <value>The connector list view item.</value>
        public IListViewItem Connector
        {
            get { return m_connectorListViewItem; }
        }

        /// <summary>
        /// Sets the UI header.
        /// </summary>
        /// <value>The UI header.</value>
        public string Header
        {
            set { m_gb.Text = value; }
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

        #region Virtual methods

        /// <summary>
        /// Empty default so the base page works alone; subclasses override it to wrap their extra
        /// controls.
        /// </summary>
        protected virtual void OnModifyStructureWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
        }

        /// <summary>
        /// Empty default counterpart to the wrap hook; overrides clear whatever their wrap hook
        /// created.
        /// </summary>
        protected virtual void OnModifyStructureUnwrapControlsFromViewItems()
        {
        }

        #endregion

        #region Component Designer generated code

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

        /// <summary>
        /// Rate row at y 16 and connector row at y 45, with labels 6 pixels lower; the group box's
        /// AutoSize and 260-pixel minimum width govern its size until a subclass sets a height.
        /// </summary>
        private void InitializeComponent()
        {
            m_gb = new XGroupBox();
            m_cbRate = new XTouchComboBox();
            m_cbConnector = new XTouchComboBox();
            m_lblRate = new XLabel();
            m_lblConnector = new XLabel();
            m_gb.SuspendLayout();
            SuspendLayout();
            // 
            // m_gb
            // 
            m_gb.AutoSize = true;
            m_gb.AvsRegistrationName = "m_gb";
            m_gb.Controls.Add(m_cbRate);
            m_gb.Controls.Add(m_cbConnector);
            m_gb.Controls.Add(m_lblRate);
            m_gb.Controls.Add(m_lblConnector);
            m_gb.Location = new Point(5, 5);
            m_gb.MinimumSize = new Size(260, 10);
            m_gb.Name = "m_gb";
            m_gb.TabIndex = 1;
            m_gb.TabStop = false;
            // 
            // m_cbRate
            // 
            m_cbRate.AvsRegistrationName = "m_cbRate";
            m_cbRate.DropDownHeight = 243;
            m_cbRate.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbRate.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbRate.Location = new Point(98, 16);
            m_cbRate.Name = "m_cbRate";
            m_cbRate.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbRate.Size = new Size(154, 23);
            m_cbRate.TabIndex = 3;
            // 
            // m_cbConnector
            // 
            m_cbConnector.AvsRegistrationName = "m_cbConnector";
            m_cbConnector.DropDownHeight = 243;
            m_cbConnector.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbConnector.ForeColor = Color.FromArgb(0, 0, 0);
            m_cbConnector.Location = new Point(98, 45);
            m_cbConnector.Name = "m_cbConnector";
            m_cbConnector.NavigationStopCriteria = NavigationStopCriteria.Always;
            m_cbConnector.Size = new Size(154, 23);
            m_cbConnector.TabIndex = 4;
            // 
            // m_lblRate
            // 
            m_lblRate.AvsRegistrationName = "m_lblRate";
            m_lblRate.BackColor = Color.FromArgb(242, 242, 242);
            m_lblRate.Font = new Font("Tahoma", 9F);
            m_lblRate.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblRate.Location = new Point(5, 22);
            m_lblRate.Name = "m_lblRate";
            m_lblRate.Size = new Size(50, 15);
            m_lblRate.TabIndex = 2;
            m_lblRate.Text = "Rate";
            // 
            // m_lblConnector
            // 
            m_lblConnector.AvsRegistrationName = "m_lblConnector";
            m_lblConnector.BackColor = Color.FromArgb(242, 242, 242);
            m_lblConnector.Font = new Font("Tahoma", 9F);
            m_lblConnector.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblConnector.Location = new Point(5, 51);
            m_lblConnector.Name = "m_lblConnector";
            m_lblConnector.Size = new Size(100, 15);
            m_lblConnector.TabIndex = 2;
            m_lblConnector.Text = "Connector";
            // 
            // ModifyStructurePage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            Controls.Add(m_gb);
            Name = "ModifyStructurePage";
            Size = new Size(590, 150);
            m_gb.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
