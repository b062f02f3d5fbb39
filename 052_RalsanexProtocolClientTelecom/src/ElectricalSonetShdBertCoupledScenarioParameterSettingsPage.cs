using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{    
    /// <summary>
    /// ElectricalSonetShdBertCoupledScenarioParameterSettingsPage contains the settings of the electrical coupled SONET/SDH-BERT scenario.
    /// </summary>
    public partial class ElectricalSonetShdBertCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, IElectricalSonetSdhBertCoupledScenarioParameterSettingsView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the ElectricalSonetShdBertCoupledScenarioParameterSettingsPage class
        /// </summary>
        public ElectricalSonetShdBertCoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();

            // The frequency control sits beside the interface control and the path-layer control
            // below it, so both move when the interface control changes size.
            RegisterAdjustableControl(m_interfaceConfigurationAppControl, m_coupledFreqAppControl, BaseTelecomInterfacePage.DependencyLocation.Beside);
            RegisterAdjustableControl(m_interfaceConfigurationAppControl, m_hopLopConfigAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
            // Chained below the path-layer control, so the pattern control moves whenever either
            // control above it grows or shrinks.
            RegisterAdjustableControl(m_hopLopConfigAppControl, m_patternAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
        }

        #endregion

        #region ITestScenarioParameterSettingsView Members

        /// <summary>
        /// Called by the framework to create the controls' view items.
        /// </summary>
        /// <param name="factory">The view item factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The interface control is wrapped here because this page, unlike the optical one, has
            // it; wrap and unwrap must cover the same four controls.
            m_interfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_hopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Called by the framework to remove the controls' view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Must release the same four controls wrapped above, or view items stay bound after
            // unwrap.
            m_interfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_hopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Return the coupled electrical interface configuration control view.
        /// </summary>
        public ICoupledElectricalInterfaceConfigurationControlView CoupledElectricalInterfaceConfigurationControlView
        {
            // The electrical presenter reads this to bind the connector model; the shared base
            // presenter never uses it.
            get { return m_interfaceConfigurationAppControl; }
        }

        /// <summary>
        /// Return the pattern control view.
        /// </summary>
        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        /// <summary>
        /// Return the hop lop control view.
        /// </summary>
        public IHopLopInterfaceConfigurationControlView HopLopControlView
        {
            get { return m_hopLopConfigAppControl; }
        }

        /// <summary>
        /// Return the frequency control view.
        /// </summary>
        public ICoupledFrequencyView FrequencyControlView
        {
            get { return m_coupledFreqAppControl; }
        }

        #endregion
    }
}
