namespace Ralsanex.Protocol.Instrument.Interop
{
    // The halves of the event providers' partial classes that the import left out: Finalize, which
    // each Dispose calls to disconnect the sinks still advised and release the connection point,
    // and the .NET events of the providers that only have add_/remove_ methods.

    internal sealed partial class IAlarmSummaryEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IAlarmSummaryEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IBaseObjectEvents2_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IBaseObjectEvents2_SinkHelper)sink).m_dwCookie);
            }
        }

        event IBaseObjectEvents2_ObjectChangedEventHandler IBaseObjectEvents2_Event.ObjectChanged
        {
            add { add_ObjectChanged(value); }
            remove { remove_ObjectChanged(value); }
        }
    }

    internal sealed partial class IBaseObjectEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IBaseObjectEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ICableTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ICableTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ICableTestPairThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ICableTestPairThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ICableTestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ICableTestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IConsoleEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IConsoleEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IDefaultTestPreferencesEthernetEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IDefaultTestPreferencesEthernetEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IElectricalRj45ConfigurationTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IElectricalRj45ConfigurationTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IElectricalRj45StatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IElectricalRj45StatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IElectricalRj45StatisticTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IElectricalRj45StatisticTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IElectricalRj45ThresholdInjectionRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IElectricalRj45ThresholdInjectionRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IElectricalRj45ThresholdStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IElectricalRj45ThresholdStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEniuADCConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEniuADCConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEniuADCStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEniuADCStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEpmsStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEpmsStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEthernetPortAutonegConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEthernetPortAutonegConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEthernetPortConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEthernetPortConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEthernetPortStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEthernetPortStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IEthernetSimplifiedTestSetupEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IEthernetSimplifiedTestSetupEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IExpertModeInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IExpertModeInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IExpertModeStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IExpertModeStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IInstrumentEvents_EventProvider
    {
        event IInstrumentEvents_EvStateChangedEventHandler IInstrumentEvents_Event.EvStateChanged
        {
            add { add_EvStateChanged(value); }
            remove { remove_EvStateChanged(value); }
        }
    }

    internal sealed partial class IIpTrafficClassOverheadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IIpTrafficClassOverheadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IIpv4OverheadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IIpv4OverheadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IIpv6OverheadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IIpv6OverheadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IMacInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IMacInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IMacOverheadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IMacOverheadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IMacStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IMacStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IMacUtilizationSamplesEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IMacUtilizationSamplesEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IMultiStreamStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IMultiStreamStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class INetworkConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((INetworkConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class INetworkStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((INetworkStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOamConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOamConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOamInfoStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOamInfoStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOpticalConnectorConfigurationTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOpticalConnectorConfigurationTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOpticalConnectorStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOpticalConnectorStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOpticalConnectorThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOpticalConnectorThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IOpticalConnectorThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IOpticalConnectorThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPatternConfigurationRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPatternConfigurationRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPatternConfigurationTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPatternConfigurationTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPatternInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPatternInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPatternStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPatternStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPatternThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPatternThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPayloadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPayloadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPcsConfigurationTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPcsConfigurationTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPcsInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPcsInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPcsStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPcsStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPingInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPingInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IPingStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IPingStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IProtocolInstrumentEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IProtocolInstrumentEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544BackToBackTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544BackToBackTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544BackToBackThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544BackToBackThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544BackToBackThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544BackToBackThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FlowStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FlowStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FrameLossConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FrameLossConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FrameLossStatisticListEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FrameLossStatisticListEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FrameLossTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FrameLossTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FrameLossTestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FrameLossTestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544FrameLossThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544FrameLossThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyTestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyTestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyTestThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyTestThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544LatencyThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544LatencyThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544StatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544StatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544TestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544TestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputTestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputTestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputTestThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputTestThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRFC2544ThroughputThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRFC2544ThroughputThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRemoteLoopbackConfigEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRemoteLoopbackConfigEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRscThirdPartyStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRscThirdPartyStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IRscViewStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IRscViewStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatBandwidthsStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatBandwidthsStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatGlobalConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatGlobalConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatGlobalStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatGlobalStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatGlobalStatisticTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatGlobalStatisticTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatMultiServiceConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatMultiServiceConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatPerServiceAllPortsConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatPerServiceAllPortsConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatPerServicePerPortConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatPerServicePerPortConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatSingleServiceTestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatSingleServiceTestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISdtConfigurationRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISdtConfigurationRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISdtStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISdtStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISdtThresholdInjectionRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISdtThresholdInjectionRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISdtThresholdStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISdtThresholdStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISdtinjectionRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISdtinjectionRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IShelfManagerConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IShelfManagerConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISimplifiedTestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISimplifiedTestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISimplifiedTestSetupResultEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISimplifiedTestSetupResultEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISoftwareOptionConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISoftwareOptionConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ISoftwareOptionStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ISoftwareOptionStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamControllerInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamControllerInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamControllerStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamControllerStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamControllerThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamControllerThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamControllerThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamControllerThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IStreamThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IStreamThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITcpStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITcpStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITcpThroughputConnectionStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITcpThroughputConnectionStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITcpThroughputStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITcpThroughputStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestConditionStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestConditionStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestConfigEthernetEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestConfigEthernetEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestPreferencesEthernetEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestPreferencesEthernetEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestStateEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestStateEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITestTimerInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITestTimerInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITraceRouteInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITraceRouteInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITraceRouteStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITraceRouteStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }

        event ITraceRouteStatisticEvents_RecordAddedEventHandler ITraceRouteStatisticEvents_Event.RecordAdded
        {
            add { add_RecordAdded(value); }
            remove { remove_RecordAdded(value); }
        }

        event ITraceRouteStatisticEvents_CreatedEventHandler ITraceRouteStatisticEvents_Event.Created
        {
            add { add_Created(value); }
            remove { remove_Created(value); }
        }

        event ITraceRouteStatisticEvents_ClearedEventHandler ITraceRouteStatisticEvents_Event.Cleared
        {
            add { add_Cleared(value); }
            remove { remove_Cleared(value); }
        }
    }

    internal sealed partial class ITrafficFilterConfigurationRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficFilterConfigurationRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficFilterStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficFilterStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamInjectionRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamInjectionRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamIpTrafficClassInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamIpTrafficClassInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamIpv6InjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamIpv6InjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamIpv6StatisticTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamIpv6StatisticTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamLatencyStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamLatencyStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamMacInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => 0);
            }
        }
    }

    internal sealed partial class ITrafficStreamMacStatisticTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamMacStatisticTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamOverviewStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamOverviewStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamPayloadInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamPayloadInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamProfileControllerInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamProfileControllerInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamSequenceStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamSequenceStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamStatisticTxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamStatisticTxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamSummaryStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamSummaryStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamThresholdInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamThresholdInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamThresholdStatisticEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamThresholdStatisticEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamThroughputStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamThroughputStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamUdpInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamUdpInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class ITrafficStreamVideoProfileInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((ITrafficStreamVideoProfileInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IUdpOverheadEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IUdpOverheadEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IUdpStatisticRxEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IUdpStatisticRxEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IUserPatternConfigurationEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IUserPatternConfigurationEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IWisInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IWisInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }

    internal sealed partial class IWisOhInjectionEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                EventConnection.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, sink => ((IWisOhInjectionEvents_SinkHelper)sink).m_dwCookie);
            }
        }
    }
}
