/*
 * Lays out a dual-receive DSn/PDH BERT settings page from seven child controls and exposes each
 * one to a presenter through the view interface. The constructor creates the controls and
 * registers how they are placed relative to one another. The wrap and unwrap overrides forward to
 * every child in the same order. The Layout handler moves the loopback, pattern and auto-detect
 * controls on each layout pass. The DS1 loopback control's visibility is set from outside through
 * a write-only property, and that visibility decides whether the Layout handler moves the pattern
 * control down.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class DsnPdhBertDualRxScenarioParameterSettingsPage : BaseTelecomInterfacePage, IDsnPdhBertDualRxScenarioParameterSettingsView
    {
        public DsnPdhBertDualRxScenarioParameterSettingsPage()
        {
            // Must run before the registrations below, because they pass the child control fields
            // that InitializeComponent creates.
            InitializeComponent();

            // Setup the relationships between the user controls
            RegisterAdjustableControl(m_tx1InterfaceConfigurationAppControl, m_rx1InterfaceConfigurationAppControl, DependencyLocation.Beside);
            // Tx1, Rx1 and Rx2 are registered as a chain, so Rx2 is tied to Rx1 rather than
            // directly to Tx1.
            RegisterAdjustableControl(m_rx1InterfaceConfigurationAppControl, m_rx2InterfaceConfigurationAppControl, DependencyLocation.Beside);

            // The muxed control is registered below Tx1 and the pattern control below the muxed
            // control. The loopback and auto-detect controls are not registered here; the designer
            // and the Layout handler place them instead.
            RegisterAdjustableControl(m_tx1InterfaceConfigurationAppControl, m_dsnPdhMuxedConfigurationAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_dsnPdhMuxedConfigurationAppControl, m_patternAppControl, DependencyLocation.Below);
        
        }

        /// <summary>
        /// Forwards to each of the seven child controls. A new child control should be added here
        /// and in OnUnwrapControlsFromViewItems alike, so the two stay in step.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_tx1InterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rx1InterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rx2InterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_dsnPdhMuxedConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_autoDetectAppControl.WrapControlsInViewItems(factory);
            m_ds1LoopbackAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_tx1InterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rx1InterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rx2InterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_dsnPdhMuxedConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_autoDetectAppControl.UnwrapControlsFromViewItems();
            m_ds1LoopbackAppControl.UnwrapControlsFromViewItems();
        }

        #region IDsnPdhBertDualRxScenarioParameterSettingsView Members

        public ITxInterfaceConfigurationControlView Tx1InterfaceConfigurationView
        {
            get { return m_tx1InterfaceConfigurationAppControl; }
        }

        public IRxInterfaceConfigurationControlView Rx1InterfaceConfigurationView
        {
            get { return m_rx1InterfaceConfigurationAppControl; }
        }

        public IRxInterfaceConfigurationControlView Rx2InterfaceConfigurationView
        {
            get { return m_rx2InterfaceConfigurationAppControl; }
        }

        public Pattern.IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public IDualRxDSnPDHMuxedAppControlView DualRxDsnPdhMuxedConfView
        {
            get { return m_dsnPdhMuxedConfigurationAppControl; }
        }

        public IAutoDetectAppControlView AutoDetectAppControlView
        {
            get { return m_autoDetectAppControl; }
        }

        public IDs1LoopbackAppControlView Ds1LoopbackAppControlView
        {
            get { return m_ds1LoopbackAppControl; }
        }

        /// <summary>
        /// Write-only: the presenter sets it while registering its child presenters. Hiding the
        /// control also stops the Layout handler from moving the pattern control.
        /// </summary>
        public Boolean Ds1LoopbackAppControlStatus
        {
            set { m_ds1LoopbackAppControl.Visible = value; }
        }                       

        #endregion

        private void DsnPdhBertDualRxScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
           // When the loopback control is hidden, the pattern control is left at whatever position
           // it already has, and only the auto-detect control is moved.
           if(m_ds1LoopbackAppControl.Visible)
           {
               // Stacks the loopback control under the muxed control, then the pattern control
               // under the loopback control. Example: a muxed control at Y 133 with height 100
               // puts loopback at Y 233; a loopback height of 40 then puts pattern at Y 273.
               m_ds1LoopbackAppControl.Location = new System.Drawing.Point(0, m_dsnPdhMuxedConfigurationAppControl.Location.Y + m_dsnPdhMuxedConfigurationAppControl.Height);
               m_patternAppControl.Location = new System.Drawing.Point(0, m_ds1LoopbackAppControl.Location.Y + m_ds1LoopbackAppControl.Height);
           }
            // Auto-detect goes to the right of the pattern control on the same row. With the
            // designer's pattern width of 418 at X 0, it lands at X 418.
            m_autoDetectAppControl.Location = new System.Drawing.Point(m_patternAppControl.Location.X + m_patternAppControl.Width, m_patternAppControl.Location.Y);

        }
    }
}
