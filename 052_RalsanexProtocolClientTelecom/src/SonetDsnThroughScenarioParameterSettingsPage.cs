namespace Ralsanex.Protocol.Client.Telecom
{
    using System.ComponentModel;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;

    using Ralsanex.Protocol.Application.UI;

    using TelecomConnectors = Ralsanex.Protocol.Client.Connectors;
    using SonetSdh = Ralsanex.Protocol.Client.SonetSdh;
    using Pattern = Ralsanex.Protocol.Client.Pattern;
    using TestSetup = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;

    /// <summary>
    /// The user interface for the Sonet DSn Through scenario parameter settings page.
    /// </summary>
    public class SonetDsnThroughScenarioParameterSettingsPage : BaseTelecomInterfacePage, 
                                                                ISonetDsnThroughScenarioParameterSettingsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SonetDsnThroughScenarioParameterSettingsPage"/> class.
        /// </summary>
        public SonetDsnThroughScenarioParameterSettingsPage()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // The controls are chained to stack in order: interface, then HOP/LOP, then framing,
            // then pattern. When one control changes size, the controls registered below it move
            // to match.
            RegisterAdjustableControl(this.m_interfaceConfigurationAppControl, this.m_hopLopConfigAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(this.m_hopLopConfigAppControl, this.m_framingConfigurationControlAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(this.m_framingConfigurationControlAppControl, this.m_patternAppControl, DependencyLocation.Below);
        }

        #region Protected BaseApplicationWindow overridden Methods

        /// <summary>
        /// Register the UI elements which are placed in the page with the IApplicationUIFactory interface.
        /// This allows the pages to be themed for the selected layout scheme.
        /// </summary>
        /// <param name="factory">An instance of the IApplicationUIFactory interface.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Every child control has to be wrapped so the page theme reaches it. Any control
            // added to this page needs matching wrap and unwrap calls.
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_hopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_interfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// UnRegister the UI elements which are placed in the page with the IApplicationUIFactory interface.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // The controls are unwrapped in the same order they were wrapped.
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_hopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_interfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region ISonetDsnThroughScenarioParameterSettingsView Members

        /// <summary>
        /// Gets the interface to the PatternControlView.
        /// </summary>
        public Pattern.IPatternView PatternControlView
        {
            get
            {
                return this.m_patternAppControl;
            }
        }

        /// <summary>
        /// Gets the interface to the ThroughInterfaceConfigurationControlView.
        /// </summary>
        public IThroughInterfaceConfigurationControlView ThroughInterfaceConfigurationControlView
        {
            get { return this.m_interfaceConfigurationAppControl; }
        }

        /// <summary>
        /// Gets the interface to the FramingControlView.
        /// </summary>
        public IFramingConfigurationControlView FramingControlView
        {
            get { return this.m_framingConfigurationControlAppControl; }
        }

        /// <summary>
        /// Gets the interface to the HopLopConfControlView.
        /// </summary>
        public SonetSdh.IHopLopInterfaceConfigurationControlView HopLopControlView
        {
            get
            {
                return this.m_hopLopConfigAppControl;
            }
        }

        #endregion

        #region Private instance methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A value indicating whether to dispose managaed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components field is never assigned in InitializeComponent, so it can be null
                // here.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class dispose runs last, after the designer components have been released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_interfaceConfigurationAppControl = new Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough, 
                Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
            m_hopLopConfigAppControl = new SonetSdh.HopLopConfigAppControl();
            m_patternAppControl = new Protocol.Client.Pattern.PatternAppControl();
            m_framingConfigurationControlAppControl = new Protocol.Client.DsnPdh.FramingConfigurationControlAppControl();
            this.SuspendLayout();
            // 
            // m_interfaceConfigurationAppControl
            // 
            this.m_interfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_interfaceConfigurationAppControl.Name = "m_interfaceConfigurationAppControl";
            this.m_interfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_interfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_hopLopConfigAppControl
            // 
            this.m_hopLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hopLopConfigAppControl.Location = new System.Drawing.Point(0, 148);
            this.m_hopLopConfigAppControl.Name = "m_hopLopConfigAppControl";
            this.m_hopLopConfigAppControl.TabIndex = 2;
            // 
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 262);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.TabIndex = 1;
            // 
            // m_framingConfigurationControlAppControl
            // 
            this.m_framingConfigurationControlAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framingConfigurationControlAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_framingConfigurationControlAppControl.Location = new System.Drawing.Point(0, 200);
            this.m_framingConfigurationControlAppControl.Name = "m_framingConfigurationControlAppControl";
            this.m_framingConfigurationControlAppControl.TabIndex = 1;
            // 
            // SonetDsnThroughScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_interfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_hopLopConfigAppControl);
            this.Controls.Add(this.m_framingConfigurationControlAppControl);
            this.Name = "SonetDsnThroughScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Interface configuration control.
        /// </summary>
        private TelecomConnectors.InterfaceConfigurationAppControl m_interfaceConfigurationAppControl;
        /// <summary>
        /// HOP/LOP configuration control.
        /// </summary>
        private SonetSdh.HopLopConfigAppControl m_hopLopConfigAppControl;
        /// <summary>
        /// Pattern control.
        /// </summary>
        private Pattern.PatternAppControl m_patternAppControl;
        /// <summary>
        /// Framing configuration control.
        /// </summary>
        private FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;
        #endregion
    }
}
