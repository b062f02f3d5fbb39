/*
 * Lays out the coupled SONET/DSn settings page and exposes each child control as its view
 * interface for the presenters. SetViewMode stores the Tx mapping and re-runs OnUpdateLayout,
 * which stacks the controls in one of two arrangements. The DS1 loopback control is shown only for
 * DS1 or DS3/DS1 mappings. The Layout event also runs the same handler, so both paths produce one
 * arrangement.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using IFramingConfigurationControlView = Ralsanex.Protocol.Client.DsnPdh.IFramingConfigurationControlView;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class contains the layout for the Coupled SONET / DSn test scenario:
    /// -Interface configuration, frequency and pattern.
    /// -Framing and mapping format.
    /// </summary>
    public partial class ElectricalSonetDsnCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, IElectricalSonetDsnCoupledScenarioParameterSettingsView
    {
        #region Data Member

        LoType m_loType;
        /// <summary>
        /// Read by OnUpdateLayout to choose between the loopback arrangement and the plain one.
        /// </summary>
        DsnPdhMapping m_dsnPdhMapping;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ElectricalSonetDsnCoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();

            // The loopback control is registered with the base page. The other five controls are
            // instead wrapped and unwrapped by the two overrides below, so a new control needs one
            // treatment or the other.
            RegisterApplicationControl(m_ds1LoopbackAppControl);
        }

        /// <summary>
        /// Wraps the five non-loopback controls in view items created by the factory.
        /// OnUnwrapControlsFromViewItems must list the same controls.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_hopLopConfigAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
            m_interfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_hopLopConfigAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
            m_interfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Positions are chained, so each control is placed from the Bottom of the one placed just
        /// before it. Changing the order of these assignments moves controls relative to stale
        /// coordinates.
        /// </summary>
        private void OnUpdateLayout(object sender, LayoutEventArgs e)
        {
            SuspendLayout();

            // The frequency control sits 8 px right of the interface control, top-aligned. With
            // the designer size (255 wide at x 0), it lands at x 263, y 0.
            m_coupledFreqAppControl.Location = new Point(m_interfaceConfigurationAppControl.Right + 8, m_interfaceConfigurationAppControl.Top);

            // The DS1 and DS3/DS1 mappings need room for the loopback control. The same two
            // mappings make the presenter register a loopback presenter.
            if (m_dsnPdhMapping == DsnPdhMapping.Ds1 || m_dsnPdhMapping == DsnPdhMapping.Ds3Ds1)
            {
                m_ds1LoopbackAppControl.Visible = true;

                m_framingConfigurationControlAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_interfaceConfigurationAppControl.Bottom + 3);
                // In this arrangement hop/LOP moves to the right column under the frequency
                // control. The loopback control is then placed from hop/LOP's Bottom, so this line
                // must come before the loopback line.
                m_hopLopConfigAppControl.Location = new Point(m_coupledFreqAppControl.Left, m_coupledFreqAppControl.Bottom + 3);
                m_ds1LoopbackAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_hopLopConfigAppControl.Bottom + 3);
                m_patternAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_ds1LoopbackAppControl.Bottom + 3);
            }
            else
            {
                m_ds1LoopbackAppControl.Visible = false;

                // With the designer sizes, hop/LOP goes to y 113 (110 + 3). Framing, 84 px below
                // that plus 3, goes to y 200. Pattern then goes to y 254 (200 + 51 + 3).
                m_hopLopConfigAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_interfaceConfigurationAppControl.Bottom + 3);
                m_framingConfigurationControlAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_hopLopConfigAppControl.Bottom + 3);
                m_patternAppControl.Location = new Point(m_interfaceConfigurationAppControl.Left, m_framingConfigurationControlAppControl.Bottom + 3);
            }

            // Passing false resumes layout without forcing another layout pass, which would
            // re-enter this handler.
            ResumeLayout(false);
        }

        public IPatternView PatternControlView
        {
            get
            {
                return m_patternAppControl;
            }
        }

        public IHopLopInterfaceConfigurationControlView HopLopControlView
        {
            get
            {
                return m_hopLopConfigAppControl;
            }
        }

        public ICoupledFrequencyView FrequencyControlView
        {
            get
            {
                return m_coupledFreqAppControl;
            }
        }

        public ICoupledElectricalInterfaceConfigurationControlView CoupledElectricalInterfaceConfigurationControlView
        {
            get { return m_interfaceConfigurationAppControl; }
        }

        public IFramingConfigurationControlView FramingControlView
        {
            get
            {
                return m_framingConfigurationControlAppControl;
            }
        }

        public DsnPdh.IDs1LoopbackAppControlView Ds1LoopbackView
        {
            get
            {
                return m_ds1LoopbackAppControl;
            }
        }

        /// <summary>
        /// Called by the presenter's constructor before child presenters are registered, so the
        /// arrangement matches the mapping from the start.
        /// </summary>
        public void SetViewMode(LoType loType, DsnPdhMapping dsnPdhMapping)
        {
            m_loType = loType;
            m_dsnPdhMapping = dsnPdhMapping;

            // Invokes the handler directly with an empty event argument so the new mapping takes
            // effect at once, without waiting for a Layout event.
            this.OnUpdateLayout(this, new LayoutEventArgs(null, String.Empty));
        }

        #endregion
    }
}
