/*
 * Hosts four child controls: Tx and Rx physical interface configuration, a muxed configuration
 * control and a pattern control. Each child is exposed through the view interface the page
 * implements, so callers work with the children directly rather than through the page. Wrap and
 * unwrap requests from the base page are passed on to each child in the same order. On every
 * layout pass the muxed and pattern controls are re-stacked under the taller of the Tx and Rx
 * controls.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System.Windows.Forms;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    /// <summary>
    /// implementation for the PDH physical interface scenario parameter setting view
    /// </summary>
    public partial class PdhDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, 
        IPdhDecoupledScenarioParameterSettingsView,
        IDsnPdhBertDecoupledScenarioParameterSettingsView
    {
        #region Construction and Finalization
        /// <summary>
        /// Initializes a new instance of the <see cref="PdhDecoupledScenarioParameterSettingsPage"/> class.
        /// </summary>
        public PdhDecoupledScenarioParameterSettingsPage()
        {
            // Must run before the registrations below, because it creates the child control fields
            // they pass in.
            InitializeComponent();

            // Tx is the anchor for two pairings, Rx beside it and the muxed control below it, and
            // the muxed control is in turn the anchor for the pattern control.
            RegisterAdjustableControl(
                m_txPhysicalInterfaceConfigurationAppControl, 
                m_rxPhysicalInterfaceConfigurationAppControl, 
                BaseTelecomInterfacePage.DependencyLocation.Beside);

            RegisterAdjustableControl(
                m_txPhysicalInterfaceConfigurationAppControl,
                m_pdhMuxedConfigAppControl, 
                BaseTelecomInterfacePage.DependencyLocation.Below);

            RegisterAdjustableControl(
                m_pdhMuxedConfigAppControl,
                m_patternAppControl,
                BaseTelecomInterfacePage.DependencyLocation.Below);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the pattern control view.
        /// </summary>
        /// <value>The pattern control view.</value>
        public IPatternView PatternControlView
        {
            get
            {
                // The concrete control is returned typed as the view interface, so callers get the
                // live child instance.
                return m_patternAppControl;
            }
        }

        /// <summary>
        /// Gets the Tx physical interface configuration view.
        /// </summary>
        /// <value>The Tx physical interface configuration view.</value>
        public IDecoupledPdhPhysicalInterfaceConfigurationControlView TxPhysicalInterfaceConfigurationView
        {
            get
            {
                return m_txPhysicalInterfaceConfigurationAppControl;
            }
        }
        
        /// <summary>
        /// Gets the Rx physical interface configuration view.
        /// </summary>
        /// <value>The Rx physical interface configuration view.</value>
        public IDecoupledPdhPhysicalInterfaceConfigurationControlView RxPhysicalInterfaceConfigurationView
        {
            get
            {
                return m_rxPhysicalInterfaceConfigurationAppControl;
            }
        }

        /// <summary>
        /// Gets the decoupled DSN PDH muxed AppCtrl view.
        /// </summary>
        /// <value>The decoupled DSN PDH muxed AppCtrl view.</value>
        public IDecoupledDsnPdhMuxedAppControlView DecoupledDsnPdhMuxedAppCtrlView
        {
            get
            {
                return m_pdhMuxedConfigAppControl;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Forwards the same factory to all four children in a fixed order; a child added to the
        /// page needs a matching call here and in the unwrap method.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_txPhysicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rxPhysicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_pdhMuxedConfigAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Mirrors the wrap method child for child, so every wrapped control is released again.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_txPhysicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rxPhysicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_pdhMuxedConfigAppControl.UnwrapControlsFromViewItems();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Wired to the page's Layout event in InitializeComponent, so it repositions the children
        /// whenever the page lays out.
        /// </summary>
        private void PdhDecoupledScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
            // Takes the larger of the two heights so the stacked controls clear both Tx and Rx,
            // whichever is taller.
            int containerHeight = m_txPhysicalInterfaceConfigurationAppControl.Height > 
                m_rxPhysicalInterfaceConfigurationAppControl.Height ? 
                m_txPhysicalInterfaceConfigurationAppControl.Height : 
                m_rxPhysicalInterfaceConfigurationAppControl.Height;

            m_pdhMuxedConfigAppControl.Location = new System.Drawing.Point(0, containerHeight + 4);
            // The pattern control's top equals the muxed control's bottom; for example, with Tx
            // 140, Rx 160 and muxed height 60, muxed is at y=164 and pattern at y=224.
            m_patternAppControl.Location = new System.Drawing.Point(0, containerHeight + m_pdhMuxedConfigAppControl.Height + 4);
        }
        #endregion
    }
}
