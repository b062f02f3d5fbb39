using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// OpticalSonetShdBertCoupledScenarioParameterSettingsPage contains the settings of the optical coupled SONET/SDH-BERT scenario.
    /// </summary>
    public partial class OpticalSonetShdBertCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ISonetSdhBertCoupledScenarioParameterSettingsView
    {
        #region Construction

        /// <summary>
        /// Create a new instance of the OpticalSonetShdBertCoupledScenarioParameterSettingsPage class.
        /// </summary>
        public OpticalSonetShdBertCoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();

            // The optical page has no interface control, so the frequency control is the top of
            // the layout chain and the path-layer control hangs below it.
            RegisterAdjustableControl(m_coupledFreqAppControl, m_hoLopConfigAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
            // The pattern control follows the path-layer control, so a size change at the top
            // moves both controls below.
            RegisterAdjustableControl(m_hoLopConfigAppControl, m_patternAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
        }

        #endregion

        #region ITestScenarioParameterSettingsView Members

        /// <summary>
        /// Called by the framework to create the controls' view items.
        /// </summary>
        /// <param name="factory">The view item factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Wrap and unwrap cover the same three controls; a control added to the page needs an
            // entry in both methods.
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_hoLopConfigAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Called by the framework to remove the controls' view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_hoLopConfigAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Return the pattern control view.
        /// </summary>
        public IPatternView PatternControlView
        {
            // These three views are what the shared coupled presenter requires, which lets this
            // page serve without an electrical interface view.
            get { return m_patternAppControl; }
        }

        /// <summary>
        /// Return the hop lop control view.
        /// </summary>
        public IHopLopInterfaceConfigurationControlView HopLopControlView
        {
            get { return m_hoLopConfigAppControl; }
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
