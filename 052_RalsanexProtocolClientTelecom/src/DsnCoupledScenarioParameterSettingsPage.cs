using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller DsnPdhBertCoupledScenarioLayoutOrganizer and its view
    // IDsnCoupledScenarioParameterSettingsView, in the form of its PDH sibling PdhCoupledScenarioParameterSettingsPage
    // (interface, frequency, muxed configuration, pattern) with the auto-detect and DS1 loopback controls of
    // DsnPdhBertDualRxScenarioParameterSettingsPage.
    public class DsnCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, IDsnCoupledScenarioParameterSettingsView
    {
        const int GAP = 4;

        CoupledDsnPhysicalInterfaceConfigurationAppControl m_physicalInterfaceConfigurationAppControl;
        CoupledFreqAppControl m_coupledFreqAppControl;
        PatternAppControl m_patternAppControl;
        CoupledDsnPdhMuxedConfigurationAppControl m_coupledDsnPdhMuxedConfigurationAppControl;
        AutoDectectAppControl m_autoDetectAppControl;
        Ds1LoopbackAppControl m_ds1LoopbackAppControl;

        public DsnCoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();
            // The frequency beside the interface is wider than the page area beside the side bar: the page scrolls.
            AutoScroll = true;

            RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_coupledFreqAppControl, DependencyLocation.Beside);
            RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_coupledDsnPdhMuxedConfigurationAppControl, DependencyLocation.Below);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_physicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
            m_coupledDsnPdhMuxedConfigurationAppControl.WrapControlsInViewItems(factory);
            m_autoDetectAppControl.WrapControlsInViewItems(factory);
            m_ds1LoopbackAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_physicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
            m_coupledDsnPdhMuxedConfigurationAppControl.UnwrapControlsFromViewItems();
            m_autoDetectAppControl.UnwrapControlsFromViewItems();
            m_ds1LoopbackAppControl.UnwrapControlsFromViewItems();
        }

        public ICoupledDsnPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView
        {
            get { return m_physicalInterfaceConfigurationAppControl; }
        }

        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public ICoupledFrequencyView FrequencyControlView
        {
            get { return m_coupledFreqAppControl; }
        }

        public ICoupledDSnPDHMuxedAppControlView CoupledDsnPdhMuxedConfView
        {
            get { return m_coupledDsnPdhMuxedConfigurationAppControl; }
        }

        public IAutoDetectAppControlView AutoDetectAppControlView
        {
            get { return m_autoDetectAppControl; }
        }

        public IDs1LoopbackAppControlView Ds1LoopbackAppControlView
        {
            get { return m_ds1LoopbackAppControl; }
        }

        public bool CoupledDsnPdhMuxedAppControlStatus
        {
            set
            {
                m_coupledDsnPdhMuxedConfigurationAppControl.Visible = value;
                PerformLayout();
            }
        }

        public bool Ds1LoopbackAppControlStatus
        {
            set
            {
                m_ds1LoopbackAppControl.Visible = value;
                PerformLayout();
            }
        }

        // The interface control lays its sub-controls out by mapping.
        public DsnPdhMapping Mapping
        {
            set { ((IPhysicalInterfaceConfigurationControlView)m_physicalInterfaceConfigurationAppControl).Mapping = value; }
        }

        // Interface and frequency on the first row; then the muxed configuration and the DS1 loopback when shown; then
        // the pattern with auto-detect beside it. The locations are taken from the page's top left corner, wherever it
        // is scrolled to.
        private void DsnCoupledScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
            var origin = AutoScrollPosition;
            int y = (m_physicalInterfaceConfigurationAppControl.Height > m_coupledFreqAppControl.Height) ? m_physicalInterfaceConfigurationAppControl.Height : m_coupledFreqAppControl.Height;
            y += GAP;
            if (m_coupledDsnPdhMuxedConfigurationAppControl.Visible)
            {
                m_coupledDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + y);
                y += m_coupledDsnPdhMuxedConfigurationAppControl.Height + GAP;
            }
            if (m_ds1LoopbackAppControl.Visible)
            {
                m_ds1LoopbackAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + y);
                y += m_ds1LoopbackAppControl.Height + GAP;
            }
            m_patternAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + y);
            m_autoDetectAppControl.Location = new System.Drawing.Point(m_patternAppControl.Location.X + m_patternAppControl.Width + GAP, m_patternAppControl.Location.Y);
        }

        #region Generated Code

        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.m_coupledFreqAppControl = new CoupledFreqAppControl();
            this.m_patternAppControl = new PatternAppControl();
            this.m_coupledDsnPdhMuxedConfigurationAppControl = new CoupledDsnPdhMuxedConfigurationAppControl();
            this.m_physicalInterfaceConfigurationAppControl = new CoupledDsnPhysicalInterfaceConfigurationAppControl();
            this.m_autoDetectAppControl = new AutoDectectAppControl();
            this.m_ds1LoopbackAppControl = new Ds1LoopbackAppControl();
            this.SuspendLayout();
            this.m_coupledFreqAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_coupledFreqAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.Size = new System.Drawing.Size(393, 78);
            this.m_coupledFreqAppControl.TabIndex = 1;
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 232);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.TabIndex = 3;
            this.m_coupledDsnPdhMuxedConfigurationAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(0, 129);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Name = "m_coupledDsnPdhMuxedConfigurationAppControl";
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Size = new System.Drawing.Size(661, 76);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.TabIndex = 2;
            this.m_physicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_physicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_physicalInterfaceConfigurationAppControl.Name = "m_physicalInterfaceConfigurationAppControl";
            this.m_physicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_physicalInterfaceConfigurationAppControl.Size = new System.Drawing.Size(204, 110);
            this.m_physicalInterfaceConfigurationAppControl.TabIndex = 0;
            this.m_autoDetectAppControl.Location = new System.Drawing.Point(422, 232);
            this.m_autoDetectAppControl.Name = "m_autoDetectAppControl";
            this.m_autoDetectAppControl.TabIndex = 4;
            this.m_ds1LoopbackAppControl.Location = new System.Drawing.Point(0, 114);
            this.m_ds1LoopbackAppControl.Name = "m_ds1LoopbackAppControl";
            this.m_ds1LoopbackAppControl.TabIndex = 5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_coupledDsnPdhMuxedConfigurationAppControl);
            this.Controls.Add(this.m_physicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_ds1LoopbackAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_autoDetectAppControl);
            this.Name = "DsnCoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(770, 320);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DsnCoupledScenarioParameterSettingsPage_Layout);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
