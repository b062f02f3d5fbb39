/*
 * Lays out a decoupled-topology settings page built from five child controls and exposes them as
 * typed sub-views for its presenter. InitializeComponent creates Tx and Rx interface configuration
 * controls, one Tx hop/lop control, a framing control and a pattern control, places them, and adds
 * them to Controls. The constructor then records which control sits beside or below which. The
 * base class drives wrapping and unwrapping through the two overrides, and the view properties
 * return the same control instances.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView, ISonetDsnDecoupledScenarioParameterSettingsView
    {
        #region -- Constructors --

        public TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPage()
        {
            // This call must come before the registrations below, which pass the fields it
            // creates; until it runs, all of them are null.
            InitializeComponent();

            // The Rx interface control is tied beside the Tx one and the hop/lop control below
            // both of them. Framing goes below hop/lop, and pattern goes both below hop/lop and
            // beside framing.
            RegisterAdjustableControl(m_txInterfaceConfigurationAppControl,
                                      m_rxInterfaceConfigurationAppControl,
                                      DependencyLocation.Beside);
            RegisterAdjustableControl(m_txInterfaceConfigurationAppControl,
                                      m_txHopLopConfigAppControl,
                                      DependencyLocation.Below);

            RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl,
                                      m_txHopLopConfigAppControl,
                                      DependencyLocation.Below);

            RegisterAdjustableControl(m_txHopLopConfigAppControl,
                                      m_framingConfigurationControlAppControl,
                                      DependencyLocation.Below);

            RegisterAdjustableControl(m_txHopLopConfigAppControl,
                                      m_patternAppControl,
                                      DependencyLocation.Below);

            RegisterAdjustableControl(m_framingConfigurationControlAppControl,
                                      m_patternAppControl,
                                      DependencyLocation.Beside);
        }

        #endregion

        #region -- BaseTelecomInterfacePage Overrides --

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // All five child controls are wrapped with the same factory, and
            // OnUnwrapControlsFromViewItems unwraps them in the same order.
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_txHopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_txInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rxInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_txHopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_txInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rxInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region -- ITxSonetDsnRxDSNDecoupledScenarioParameterSettingsView Implementation --

        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public IHopLopInterfaceConfigurationControlView TxHopLopControlView
        {
            get { return m_txHopLopConfigAppControl; }
        }

        public ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView
        {
            get { return m_txInterfaceConfigurationAppControl; }
        }

        public IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView
        {
            get { return m_rxInterfaceConfigurationAppControl; }
        }

        public IFramingConfigurationControlView FramingControlView
        {
            get { return m_framingConfigurationControlAppControl; }
        }

        #endregion

        #region -- System Object Overrides --

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Dispose runs whether or not disposing is true, so the base class can still
            // release its own resources.
            base.Dispose(disposing);
        }

        #endregion

        #region -- Member Fields --

        /// <summary>
        /// The Tx and Rx interface fields share one type; InitializeComponent builds both with
        /// Topology.Decouple and differs only in the TransmissionDirection passed.
        /// </summary>
        private InterfaceConfigurationAppControl m_txInterfaceConfigurationAppControl;
        private InterfaceConfigurationAppControl m_rxInterfaceConfigurationAppControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This page has only a Tx hop/lop control, and it is the instance that TxHopLopControlView
        /// returns.
        /// </summary>
        private HopLopConfigAppControl m_txHopLopConfigAppControl;
        private FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;
        private PatternAppControl m_patternAppControl;

        /// <summary>
        /// Positions are fixed in pixels: Tx interface at (0,0), Rx interface at (200,0), hop/lop
        /// at y 138, framing at y 170 and pattern at y 262. All controls are added between
        /// SuspendLayout and ResumeLayout(false).
        /// </summary>
        private void InitializeComponent()
        {
            m_txInterfaceConfigurationAppControl = new InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, TransmissionDirection.Tx);
            m_rxInterfaceConfigurationAppControl = new InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, TransmissionDirection.Rx);
            m_txHopLopConfigAppControl = new HopLopConfigAppControl();
            m_framingConfigurationControlAppControl = new FramingConfigurationControlAppControl();
            m_patternAppControl = new PatternAppControl();
            SuspendLayout();
            // 
            // m_txInterfaceConfigurationAppControl
            // 
            m_txInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_txInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            m_txInterfaceConfigurationAppControl.Name = "m_txInterfaceConfigurationAppControl";
            m_txInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_txInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_rxInterfaceConfigurationAppControl
            // 
            m_rxInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_rxInterfaceConfigurationAppControl.Location = new System.Drawing.Point(200, 0);
            m_rxInterfaceConfigurationAppControl.Name = "m_rxInterfaceConfigurationAppControl";
            m_rxInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_rxInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_txHopLopConfigAppControl
            // 
            m_txHopLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
            m_txHopLopConfigAppControl.Location = new System.Drawing.Point(0, 138);
            m_txHopLopConfigAppControl.Name = "m_txHopLopConfigAppControl";
            m_txHopLopConfigAppControl.TabIndex = 2;
            // 
            // m_framingConfigurationControlAppControl
            // 
            m_framingConfigurationControlAppControl.BackColor = System.Drawing.Color.Transparent;
            m_framingConfigurationControlAppControl.Font = new System.Drawing.Font("Tahoma", 9f);
            m_framingConfigurationControlAppControl.Location = new System.Drawing.Point(0, 170);
            m_framingConfigurationControlAppControl.Name = "m_framingConfigurationControlAppControl";
            m_framingConfigurationControlAppControl.TabIndex = 1;
            // 
            // m_patternAppControl
            // 
            m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9f);
            m_patternAppControl.Location = new System.Drawing.Point(0, 262);
            m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            m_patternAppControl.Name = "m_patternAppControl";
            m_patternAppControl.ShowGroupBox = true;
            m_patternAppControl.ShowControlLabel = false;
            m_patternAppControl.ShowLiveTraffic = true;
            m_patternAppControl.TabIndex = 1;
            // 
            // TxSonetDsnRxSonetDsnDecoupledParameterSettingsPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "TxSonetDsnRxSonetDsnDecoupledParameterSettingsPage";
            Size = new System.Drawing.Size(430, 270);
            Controls.Add(m_txInterfaceConfigurationAppControl);
            Controls.Add(m_rxInterfaceConfigurationAppControl);
            Controls.Add(m_txHopLopConfigAppControl);
            Controls.Add(m_framingConfigurationControlAppControl);
            Controls.Add(m_patternAppControl);
            ResumeLayout(false);
        }

        #endregion


    }
}
