/*
 * WinForms page that stacks three controls, interface configuration, Rx HOP/LOP configuration and
 * pattern, and exposes them through view-interface properties for the presenter. The constructor
 * creates and places the controls, then registers layout dependencies between them. Wrapping and
 * unwrapping in view items are passed on to each of the three controls in the same order.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
	using System.Drawing; 
	using System.ComponentModel; 
	using System.Windows.Forms;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.Telecom.Properties;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.UI;
	

    public class SonetShdBertThroughScenarioParameterSettingsPage : BaseTelecomInterfacePage, 
        ISonetSdhBertThroughScenarioParameterSettingsView
    {
        #region Private fields
        private System.ComponentModel.IContainer components;
        private InterfaceConfigurationAppControl m_throughInterfaceConfigurationAppControl;
        private HopLopConfigAppControl m_rxHopLopConfigAppControl;
        private PatternAppControl m_patternAppControl;
        #endregion

        #region Constructor
        public SonetShdBertThroughScenarioParameterSettingsPage()
        {
            InitializeComponent();
            // Builds a chain: the HOP/LOP control depends on the interface configuration control
            // as placed Below it, and the pattern control depends on the HOP/LOP control the same
            // way. The controls must already exist, so this follows InitializeComponent.
            RegisterAdjustableControl(m_throughInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_rxHopLopConfigAppControl, m_patternAppControl, DependencyLocation.Below);
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Each control wraps its own inner controls with the same factory. The unwrap override
        /// below reverses this for the same three controls.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_throughInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rxHopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_throughInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rxHopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region Controls
        /// <summary>
        /// The properties return the concrete controls typed as the view interfaces that the
        /// presenter reads when it creates its child presenters.
        /// </summary>
        public IThroughInterfaceConfigurationControlView ThroughInterfaceConfigurationControlView
        {
            get
            {
                return m_throughInterfaceConfigurationAppControl;
            }
        }
        public IPatternView PatternControlView
        {
            get
            {
                return m_patternAppControl;
            }
        }
        public IHopLopInterfaceConfigurationControlView RxHopLopControlView
        {
            get
            {
                return m_rxHopLopConfigAppControl;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and only when it was
            // created. The base class disposes in both cases.
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // m_throughInterfaceConfigurationAppControl
            // 
            m_throughInterfaceConfigurationAppControl = new InterfaceConfigurationAppControl( Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough , TransmissionDirection.Both);
            m_rxHopLopConfigAppControl = new HopLopConfigAppControl();
            m_patternAppControl = new PatternAppControl();
            
            m_throughInterfaceConfigurationAppControl.Location = new Point(0, 0);

            m_rxHopLopConfigAppControl.Location = new Point(0, 163);
            
            m_patternAppControl.Location = new Point(0, 252);
            m_patternAppControl.Size = new Size(418, 53);
            m_patternAppControl.ShowGroupBox = true;
            m_patternAppControl.ShowControlLabel = false;
            m_patternAppControl.ShowLiveTraffic = true;
                        
            // 
            // SonetShdBertThroughScenarioParameterSettingsPage
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            Name = "SonetShdBertThroughScenarioParameterSettingsPage";
            Size = new Size(430, 270);
            this.Controls.Add(m_throughInterfaceConfigurationAppControl);
            this.Controls.Add(m_patternAppControl);
            this.Controls.Add(m_rxHopLopConfigAppControl);

            ResumeLayout(false);
        }
    #endregion
    #endregion
    }
}
