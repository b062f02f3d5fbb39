/*
 * Lays out a settings page of five child controls (Tx and Rx physical interface panels, a muxed
 * configuration panel, a pattern panel and an auto-detect panel) and exposes each one to a
 * presenter through a view interface. The constructor registers placement dependencies among four
 * of them. Wrap and unwrap calls are forwarded to all five. A Layout handler recomputes positions
 * from the current panel heights and from whether the muxed panel is visible. The presenter sets
 * that visibility through a write-only property, which decides which branch the Layout handler
 * takes.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;


namespace Ralsanex.Protocol.Client.Telecom
{
   public partial class DsnDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, 
                                                                                          IDsnDecoupledScenarioParameterSettingsView
   { 
        #region Constructor
        public DsnDecoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();

            // Rx sits beside Tx, the muxed panel sits below Tx, and the pattern panel sits below
            // the muxed panel. The auto-detect panel is not registered; the Layout handler places
            // it instead.
            RegisterAdjustableControl(m_txPhysicalInterfaceConfigurationAppControl, 
                                                        m_rxPhysicalInterfaceConfigurationAppControl,
                                                        DependencyLocation.Beside);


            RegisterAdjustableControl(m_txPhysicalInterfaceConfigurationAppControl, 
                                                        m_decoupledDsnMuxedConfigAppCtrl,
                                                        DependencyLocation.Below);

            RegisterAdjustableControl(m_decoupledDsnMuxedConfigAppCtrl,
                                                        m_patternAppControl,
                                                        DependencyLocation.Below);
        }
        #endregion

        #region Wrap Unwrap
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // Forwards to each child in a fixed order. A child added to the page is wrapped only
            // if it is also added here, and unwrapped only if it is added to the override below.
            m_txPhysicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_rxPhysicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_decoupledDsnMuxedConfigAppCtrl.WrapControlsInViewItems(factory);
            m_autoDetectAppControl.WrapControlsInViewItems(factory);
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_txPhysicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_rxPhysicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_decoupledDsnMuxedConfigAppCtrl.UnwrapControlsFromViewItems();
            m_autoDetectAppControl.UnwrapControlsFromViewItems();
        }
        #endregion

        #region IDsnDecoupledScenarioParameterSettingsView Members

        public IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }

        public IDecoupledDsnPhysicalInterfaceConfigurationControlView TxPhysicalInterfaceConfigurationView
        {
            get { return m_txPhysicalInterfaceConfigurationAppControl; }
        }

        public IDecoupledDsnPhysicalInterfaceConfigurationControlView RxPhysicalInterfaceConfigurationView
        {
            get { return m_rxPhysicalInterfaceConfigurationAppControl; }
        }

        public IDecoupledDsnPdhMuxedAppControlView DecoupledDsnPdhMuxedAppCtrlView
        {
            get { return m_decoupledDsnMuxedConfigAppCtrl; }
        }

        public IAutoDetectAppControlView AutoDetectAppControlView
        {
            get { return m_autoDetectAppControl; }
        }

        public bool DecoupledDsnPdhMuxedAppControlStatus
        {
            set 
            {
                // The value is kept only as the muxed panel's Visible flag, which the Layout
                // handler reads to choose its branch.
                m_decoupledDsnMuxedConfigAppCtrl.Visible = value; 
            }
        }
        #endregion

        private void DsnDecoupledScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
            // Takes the taller of the two interface panels so that the next row clears both
            // columns. When the heights are equal, either branch gives the same value.
            int dsnPhysicalIFHeight = (m_txPhysicalInterfaceConfigurationAppControl.DisplayRectangle.Height
                                                                       > m_rxPhysicalInterfaceConfigurationAppControl.DisplayRectangle.Height) ?
                                                                       m_txPhysicalInterfaceConfigurationAppControl.DisplayRectangle.Height :
                                                                       m_rxPhysicalInterfaceConfigurationAppControl.DisplayRectangle.Height;
           
            // When the muxed panel is shown, the pattern row goes below it. Otherwise the pattern
            // row goes 5 pixels below the interface row, and the hidden muxed panel keeps its last
            // position.
            if (m_decoupledDsnMuxedConfigAppCtrl.Visible)
            {
                m_decoupledDsnMuxedConfigAppCtrl.Location = new System.Drawing.Point(0, dsnPhysicalIFHeight + 10);
                // With a 160 interface height and an 80 muxed height, the pattern control starts
                // at y = 255.
                m_patternAppControl.Location = new System.Drawing.Point(0, m_decoupledDsnMuxedConfigAppCtrl.Location.Y + m_decoupledDsnMuxedConfigAppCtrl.DisplayRectangle.Height + 5);
            }
            else
            {
                // With the muxed panel hidden and an interface height of 160, the pattern control
                // starts at y = 165.
                m_patternAppControl.Location = new System.Drawing.Point(0, dsnPhysicalIFHeight + 5);

            }

            // Places auto-detect 5 pixels to the right of the pattern control and 4 pixels lower.
            // With the designer width of 418 and the pattern at y = 165, it lands at (423, 169).
            m_autoDetectAppControl.Location = new System.Drawing.Point(m_patternAppControl.Location.X + m_patternAppControl.Width + 5,
                                                                                                 m_patternAppControl.Location.Y + 4);
        }
    }
}
