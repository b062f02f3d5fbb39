/*
 * Lays out the WinForms page that backs the BERT decoupled parameter settings view. It places Tx
 * and Rx interface configuration controls side by side, their HOP/LOP controls under them, and a
 * pattern control below those. Each control is exposed through the view interface that the
 * presenter passes to its matching child presenter. The base page's adjustable-control and
 * view-item wrapping hooks are forwarded to all five controls.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using System.ComponentModel;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class SonetShdBertDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ISonetSdhBertDecoupledScenarioParameterSettingsView
    {
        /// <summary>
        /// InitializeComponent must run first because RegisterAdjustableControl receives the
        /// control fields, which are null until it creates them.
        /// </summary>
        public SonetShdBertDecoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();

            // Places each HOP/LOP control below both interface configuration controls, so either
            // of those growing can push both HOP/LOP controls down.
            RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_txHopLopConfigAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl, m_txHopLopConfigAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);

            // Pairs the Tx and Rx controls of each row as Beside, which keeps the two directions
            // aligned side by side.
            RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxInterfaceConfigurationAppControl, DependencyLocation.Beside);
            RegisterAdjustableControl(m_txHopLopConfigAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Beside);

            // Only the Tx HOP/LOP control is registered as the pattern control's upper neighbour.
            RegisterAdjustableControl(m_txHopLopConfigAppControl, m_patternAppControl, DependencyLocation.Below);
        }

        /// <summary>
        /// Wraps all five child controls in view items with the same factory, in the same order
        /// that OnUnwrapControlsFromViewItems later unwraps them.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_txInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rxInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_txHopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_rxHopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_txInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rxInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_txHopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_rxHopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
        }

        #region ISonetSdhBertDecoupledScenarioParameterSettingsView Members

        public IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView
        {
            get { return m_rxInterfaceConfigurationAppControl; }
        }

        public ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView
        {
            get { return m_txInterfaceConfigurationAppControl; }
        }

        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public IHopLopInterfaceConfigurationControlView TxHopLopControlView
        {
            get { return m_txHopLopConfigAppControl; }
        }

        public IHopLopInterfaceConfigurationControlView RxHopLopControlView
        {
            get { return m_rxHopLopConfigAppControl; }
        }

        #endregion

        /// <summary>
        /// Disposes components only when called from Dispose and the container is non-null, then
        /// always lets the base dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both interface controls are built for Topology.Decouple with opposite
        /// TransmissionDirection values. Tx sits at x 0 and Rx at x 301 on each row, with HOP/LOP
        /// at y 165 and pattern at y 255. SuspendLayout with ResumeLayout(false) applies these
        /// settings without an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            m_txInterfaceConfigurationAppControl = new InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, TransmissionDirection.Tx);
            
            m_rxInterfaceConfigurationAppControl = new InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, TransmissionDirection.Rx);
            m_rxHopLopConfigAppControl = new HopLopConfigAppControl();
            m_txHopLopConfigAppControl = new HopLopConfigAppControl();
            m_patternAppControl = new PatternAppControl();

            m_txInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_txInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            m_txInterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            m_txInterfaceConfigurationAppControl.Name = "m_txInterfaceConfigurationAppControl";
            m_txInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_txInterfaceConfigurationAppControl.TabIndex = 0;
 
            m_rxInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_rxInterfaceConfigurationAppControl.Location = new System.Drawing.Point(301, 0);
            m_rxInterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            m_rxInterfaceConfigurationAppControl.Name = "m_rxInterfaceConfigurationAppControl";
            m_rxInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_rxInterfaceConfigurationAppControl.TabIndex = 0;

            m_txHopLopConfigAppControl.Location = new System.Drawing.Point(0, 165);
            m_rxHopLopConfigAppControl.Location = new System.Drawing.Point(301, 165);

            m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            m_patternAppControl.Location = new System.Drawing.Point(0, 255);
            m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            m_patternAppControl.Name = "m_patternAppControl";
            m_patternAppControl.ShowGroupBox = true;
            m_patternAppControl.ShowControlLabel = false;
            m_patternAppControl.ShowLiveTraffic = true;
            m_patternAppControl.TabIndex = 2;
 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "SonetShdBertDecoupledScenarioParameterSettingsPage";
            Size = new System.Drawing.Size(430, 270);
            Controls.Add(m_txInterfaceConfigurationAppControl);
            Controls.Add(m_rxInterfaceConfigurationAppControl);
            Controls.Add(m_patternAppControl);
            Controls.Add(m_rxHopLopConfigAppControl);
            Controls.Add(m_txHopLopConfigAppControl);
            
            ResumeLayout(false);
        }

        /// <summary>
        /// Only read in Dispose, where a null value is skipped.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Created for Tx; exposed as TxInterfaceConfigurationControlView and used as an upper
        /// anchor for both HOP/LOP controls.
        /// </summary>
        private InterfaceConfigurationAppControl m_txInterfaceConfigurationAppControl;
        private InterfaceConfigurationAppControl m_rxInterfaceConfigurationAppControl;
        private HopLopConfigAppControl m_rxHopLopConfigAppControl;
        private HopLopConfigAppControl m_txHopLopConfigAppControl;
        private PatternAppControl m_patternAppControl;
    }
}
