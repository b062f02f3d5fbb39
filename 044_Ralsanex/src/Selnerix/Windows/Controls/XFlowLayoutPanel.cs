/*
 * FlowLayoutPanel that hands dialog keys to a NavigableContainerManager before normal handling. It
 * forwards its SelectedControlColor to that manager and reports its description through
 * XFlowLayoutPanelAccessibilityObject. A cached color field keeps the property usable while no
 * manager exists. Dispose releases both the component container and the manager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public class XFlowLayoutPanel : FlowLayoutPanel
    {
        private NavigableContainerManager m_navigableContainerManager;
        private Color m_selectedControlColor;
        private IContainer components;

        public XFlowLayoutPanel()
        {
            InitializeComponent();
            // The manager is created after InitializeComponent and receives this panel.
            m_navigableContainerManager = new NavigableContainerManager(this);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // A key the manager handles stops here; others fall through to the base
            // FlowLayoutPanel handling.
            if (m_navigableContainerManager.ProcessDialogKey(keyData))
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected sealed override AccessibleObject CreateAccessibilityInstance()
        {
            return new XFlowLayoutPanelAccessibilityObject(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedControlColor
        {
            get
            {
                // The getter refreshes the cache from the manager when present; after Dispose
                // nulls the manager, it returns the last cached color.
                if (m_navigableContainerManager != null)
                {
                    m_selectedControlColor = m_navigableContainerManager.SelectedControlColor;
                }
                return m_selectedControlColor;
            }
            set
            {
                // The setter always updates the cache, so the value survives even without a
                // manager.
                if (m_navigableContainerManager != null)
                {
                    m_navigableContainerManager.SelectedControlColor = value;
                }
                m_selectedControlColor = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
                // The field is nulled after disposal so the color property skips the manager
                // afterwards.
                if (m_navigableContainerManager != null) { m_navigableContainerManager.Dispose(); m_navigableContainerManager = null; }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
