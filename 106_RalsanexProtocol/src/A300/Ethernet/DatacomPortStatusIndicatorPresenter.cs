#define TRACE
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;

    #region DatacomPortStatusIndicatorPresenter
    /// <summary>
    /// Base presenter for one Ethernet port's status-bar entry: port name, line rate and link icon.
    /// Subclasses add their own models through OnPortRegisterBaseObjectForNotification and set
    /// LinkStatus from them.
    /// </summary>
    public abstract class DatacomPortStatusIndicatorPresenter
        : SharedUIItemApplicationViewPresenter
    {
        #region Fields

        private readonly IDatacomPerPortStatusView m_view;
        private readonly IDatacomPortStatusIndicatorModelProvider m_modelProvider;

        /// <summary>
        /// True while the configured speed is Spd_AUTO; decides whether the rate text comes from
        /// the configuration or from the negotiated speed in the statistic.
        /// </summary>
        private bool m_isSpeedAuto;
        /// <summary>
        /// Set only while auto-negotiating with the link up. While it is set, configuration updates
        /// leave the rate text alone so the negotiated speed stays on show.
        /// </summary>
        private bool m_isValidNegotiatedSpeed;
        private bool m_linkStatus;

        #endregion // Fields

        #region Constructors

        protected DatacomPortStatusIndicatorPresenter(
            IDatacomPerPortStatusView view,
            IInvokable invokable,
            IDatacomPortStatusIndicatorModelProvider modelProvider,
            IGlobalizationServices globalizationServices)
            : base(view, invokable, globalizationServices)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        #endregion // Constructors

        #region ApplicationViewPresenter Overrides

        /// <summary>
        /// Sealed so the three common models are always registered; subclasses extend the list
        /// through OnPortRegisterBaseObjectForNotification instead.
        /// </summary>
        protected sealed override void OnRegisterBaseObjectForNotification()
        {
            // We always need to listen to changes in the simplified test configuration model since that gives us
            // feeds on which port is actually in test.
            RegisterBaseObjectForNotification(
                m_modelProvider.SimplifiedTestConfigurationModel, UpdateViewFromSimplifiedTestConfig);

            // The current port settings model is required not matter we are in through mode or layer 1 mode.
            // This is because we need to find out what our current speed is set to.
            RegisterBaseObjectForNotification(
                m_modelProvider.EthernetPortConfigurationModel, UpdateViewFromEthernetPortConfig);

            // The current port statistic model is required not matter we are in through mode or layer 1 mode.
            // This is because we need to find out what our current speed is when auto-negotiating.
            RegisterBaseObjectForNotification(
                m_modelProvider.EthernetPortStatisticModel, UpdateViewFromEthernetPortStatistic);

            // Called after the common models are registered, so port-specific models come last.
            OnPortRegisterBaseObjectForNotification();
        }

        protected bool LinkStatus
        {
            get { return m_linkStatus; }
            // Setting this redraws the link icon and re-evaluates the rate text at once, even when
            // the value has not changed.
            set
            {
                m_linkStatus = value;
                UpdateLinkStatus();
            }
        }

        protected virtual void OnPortRegisterBaseObjectForNotification()
        {
        }

        /// <summary>
        /// Dual-port presenters return true. Their port name is fixed by the layout, so the active
        /// port in the test configuration must not overwrite it.
        /// </summary>
        protected virtual bool CheckIfDualPort()
        {
            return false;
        }
        #endregion // Presenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromSimplifiedTestConfig(IBaseObject baseObject)
        {
            // Check we are handling the correct base object 
            ISimplifiedTestConfiguration simplifiedTestConfiguration = baseObject as ISimplifiedTestConfiguration;
            Guard.ThrowIfParamNull(simplifiedTestConfiguration, "simplifiedTestConfiguration");
            if (CheckIfDualPort())
            {
                return;
            }
            // Any port other than Port1 is shown as Port2.
            m_view.PortNameIndicatorText = simplifiedTestConfiguration.PortId == EPortId.PortId1 ?
                    Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Port.Port1") :
                    Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Port.Port2");
        }

        private void UpdateViewFromEthernetPortConfig(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IEthernetPortConfiguration ethernetPortConfiguration = baseObject as IEthernetPortConfiguration;
            Guard.ThrowIfParamNull(ethernetPortConfiguration, "ethernetPortConfiguration");

            // Retrieve the port speed of interest
            ESpeed portSpeed = ethernetPortConfiguration.Speed;

            // Indicate that whether our port speed is set to Auto or not
            m_isSpeedAuto = (portSpeed == ESpeed.SpeedAuto) ? true : false;

            // Reset our positive 'valid negotiated speed' if we are no longer
            // setting our port speed to Auto
            if (m_isSpeedAuto == false)
            {
                // With a fixed speed, a negotiated speed from an earlier auto session no longer
                // applies.
                m_isValidNegotiatedSpeed = false;
            }

            // Only update our presentation view if we are not getting a valid
            // negotiated speed (since the update will be performed in the
            // UpdateViewFromEthernetPortStatistic event handler).
            if (m_isSpeedAuto && m_isValidNegotiatedSpeed)
            {
                return;
            }
            // Example: configured 100M shows the 100 Mbps text. Configured Auto with no valid
            // negotiation yet shows the "not started" auto-negotiation text.
            UpdateViewFromPortSpeed(portSpeed);
        }

        private void UpdateViewFromEthernetPortStatistic(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IEthernetPortStatistic ethernetPortStatistic = baseObject as IEthernetPortStatistic;
            Guard.ThrowIfParamNull(ethernetPortStatistic, "ethernetPortStatistic");

            // Retrieve the port speed of interest
            // This will be the valid negotiated speed value
            // if we are performing auto-negotiation and port is online
            if (m_isSpeedAuto)
            {
                if (LinkStatus)
                {
                    m_isValidNegotiatedSpeed = true;
                    // Only a link that is up gives a meaningful negotiated speed.
                    UpdateViewFromPortSpeed(ethernetPortStatistic.Speed);
                }
                else
                {
                    m_isValidNegotiatedSpeed = false;
                    // When the link goes down during auto-negotiation, the text falls back to the
                    // auto state until the link returns.
                    UpdateViewFromPortSpeed(ESpeed.SpeedAuto);
                }
            }
        }

        private void UpdateViewFromPortSpeed(ESpeed currentSpeed)
        {
            // Speeds not listed here leave the previous text unchanged.
            switch (currentSpeed)
            {
                case ESpeed.Speed10Mbps:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.Speed.Speed10Mbps");
                    break;

                case ESpeed.Speed100Mbps:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.Speed.Speed100Mbps");
                    break;

                case ESpeed.Speed1Gbps:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.Speed.Speed1Gbps");
                    break;

                case ESpeed.Speed10Gbps:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.Speed.Speed10Gbps");
                    break;

                case ESpeed.Speed10GbpsWan:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.Speed.Speed10GbpsWan");
                    break;

                case ESpeed.SpeedAuto:
                    m_view.InterfaceRateIndicatorText = Globalization.GetString(
                            LanguageInterfaceSetup.ID,
                            "InterfaceSetup.AutoNeg.AutoNegState.AutoNegotiationStateNotStarted");
                    break;
            }
        }

        private void UpdateLinkStatus()
        {
            m_view.LinkStatusIndicatorIcon = m_linkStatus ?
                Properties.Resources.LinkUp16x16 : Properties.Resources.LinkDown16x16;

            // Updates to Link Status need to be refreshed immediately
            UpdateViewFromEthernetPortStatistic(m_modelProvider.EthernetPortStatisticModel);
        }

        #endregion // Base Object Model Handlers
    }
    #endregion // DatacomPortStatusIndicatorPresenter
}
