/*
 * A Panel that passes keyboard navigation to a NavigableContainerManager built for it and exposes
 * that manager's highlight color as a designer-visible property. Dialog keys go to the manager
 * first and fall back to Panel's default handling only when the manager does not consume them.
 */
namespace Ralsanex.Kernos.Windows.Controls {
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class XPanel : Panel {

		private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.NavigableContainerManager m_navigableContainerManager;
        private Color m_selectedControlColor;

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
                if (components != null) {
                    components.Dispose();
                    // The manager is set to null after disposal, which is why SelectedControlColor
                    // checks for null.
                    m_navigableContainerManager.Dispose();
                    m_navigableContainerManager = null;
                }
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

        public XPanel() {
            InitializeComponent();
            m_navigableContainerManager = new NavigableContainerManager(this);
        }

        protected override bool ProcessDialogKey(Keys keyData) {
            // Returning true marks the key as handled, so the base Panel never sees it.
            if (m_navigableContainerManager.ProcessDialogKey(keyData)) {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        public Color SelectedControlColor {
            get {
                // Once the manager is gone, the getter returns the last value cached in the field
                // instead.
                if (m_navigableContainerManager != null) {
                    m_selectedControlColor = m_navigableContainerManager.SelectedControlColor;
                }
                return m_selectedControlColor;
            }
            set {
                if (m_navigableContainerManager != null) {
                    m_navigableContainerManager.SelectedControlColor = value;
                }
                m_selectedControlColor = value;
            }
        }
	}
}
