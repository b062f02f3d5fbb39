/*
 * Windows Forms page that stacks three child controls vertically: the PDH physical interface
 * configuration at the top, then the muxed DSN/PDH configuration panel, then the pattern control.
 * It exposes each child through the view interface and passes wrapping and unwrapping of view
 * items on to all three. The panel's visibility, set through ThroughDsnPdhMuxedAppControlStatus,
 * decides whether the Layout handler places the pattern control below the panel or directly below
 * the physical control.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class PdhThroughScenarioParameterSettingsPage :
        BaseTelecomInterfacePage,
        IPdhThroughScenarioParameterSettingsView
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private ThroughPdhPhysicalInterfaceConfigurationAppControl m_physicalInterfaceConfigurationAppControl;
        private PatternAppControl m_patternAppControl;
        private ThroughDsnPdhMuxedConfigurationAppControl m_throughDsnPdhMuxedConfigurationAppControl;
        /// <summary>
        /// Vertical gap in pixels between stacked controls; the Layout handler adds it once or
        /// twice, depending on whether the panel is visible.
        /// </summary>
        private const int GAP = 4;

        #endregion

        #region Public Methods

        public PdhThroughScenarioParameterSettingsPage()
        {
            InitializeComponent();
			
			// Must follow InitializeComponent, because all three fields are null until it runs.
			// The two registrations form a chain: the panel below the physical control, and the
			// pattern control below the panel.
			RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_throughDsnPdhMuxedConfigurationAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_throughDsnPdhMuxedConfigurationAppControl, m_patternAppControl, DependencyLocation.Below);
        }

        #endregion

        #region Protected Methods

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Each child wraps its own controls with the same factory. A child added to or removed
            // from this list must also be changed in the matching unwrap method below.
            m_physicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_throughDsnPdhMuxedConfigurationAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_physicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_throughDsnPdhMuxedConfigurationAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region IPdhThroughScenarioParameterSettingsView Members

        public IThroughPdhPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView
        {
            get { return m_physicalInterfaceConfigurationAppControl;}
        }

        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public IThroughDSnPDHMuxedAppControlView ThroughDsnPdhMuxedConfigView
        {
            get { return m_throughDsnPdhMuxedConfigurationAppControl; }
        }

        /// <summary>
        /// Write-only. Changing Visible on a child makes the page lay out again, so the Layout
        /// handler moves the pattern control up or down to match.
        /// </summary>
        public bool ThroughDsnPdhMuxedAppControlStatus
        {
            set { m_throughDsnPdhMuxedConfigurationAppControl.Visible = value; }
        }

        #endregion
                
        #region Private Methods

        /// <summary>
        /// Stacks the controls from the top down. Without the panel: pattern Y = physical height +
        /// GAP. With the panel: panel Y = physical height + GAP, and pattern Y = physical height +
        /// panel height + 2 * GAP. For example, heights of 160 and 80 give 164 and 248, so one GAP
        /// is added per gap.
        /// </summary>
        private void PdhThroughScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
            if (m_throughDsnPdhMuxedConfigurationAppControl.Visible)
            {
                m_throughDsnPdhMuxedConfigurationAppControl.Location = new Point(0, m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + GAP);
                m_patternAppControl.Location = new Point(0, m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + m_throughDsnPdhMuxedConfigurationAppControl.DisplayRectangle.Height + 2 * GAP);
            }
            else
            {
                m_patternAppControl.Location = new Point(0, m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + GAP);
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Y positions of the panel and the pattern control set here are only starting values.
        /// The Layout handler hooked at the end recomputes them from the physical control's height.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
            this.m_throughDsnPdhMuxedConfigurationAppControl = new Ralsanex.Protocol.Client.Telecom.ThroughDsnPdhMuxedConfigurationAppControl();
            this.m_physicalInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Telecom.ThroughPdhPhysicalInterfaceConfigurationAppControl();
            this.SuspendLayout();
            //
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 249);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.ShowGroupBox = true;
			this.m_patternAppControl.ShowControlLabel = false;
			this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.TabIndex = 2;
            //
            // m_throughDsnPdhMuxedConfigurationAppControl
            // 
            this.m_throughDsnPdhMuxedConfigurationAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_throughDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(3, 164);
            this.m_throughDsnPdhMuxedConfigurationAppControl.Name = "m_throughDsnPdhMuxedConfigurationAppControl";
            this.m_throughDsnPdhMuxedConfigurationAppControl.TabIndex = 3;
            // 
            // m_physicalInterfaceConfigurationAppControl
            // 
            this.m_physicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_physicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, -5);
            this.m_physicalInterfaceConfigurationAppControl.Name = "m_physicalInterfaceConfigurationAppControl";
            this.m_physicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_physicalInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // PdhThroughScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_throughDsnPdhMuxedConfigurationAppControl);
            this.Controls.Add(this.m_physicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Name = "PdhThroughScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PdhThroughScenarioParameterSettingsPage_Layout);
             this.ResumeLayout(false);
        }

        #endregion
    }
}
