/*
 * Declares the shared base contract for the instrument's object interfaces and the delegate types
 * used for their notifications. IInstrumentInterface joins IDisposable with a settable
 * hierarchical Path and a read-only ReferenceCount, so every implementer must be disposable and
 * expose both. Each delegate takes an object sender and its own event-args type, following the
 * standard .NET event signature, so each notification kind gets a strongly typed handler. In
 * VcgStatisticRx.cs the Vcg statistics delegate is wrapped by a MarshalByRefObject shim that
 * forwards calls to the handler target's thread when that target requires it.
 */
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// The common base interface for all object interfaces.
	/// </summary>
	public interface IInstrumentInterface : IDisposable
    {
		/// <summary>
		/// The full hierarchical path of this interface.
		/// </summary>
		string Path
        {
			// Every implementer must supply a readable path, but the interface sets no format or
			// null rule for the string it returns.
			get;
			// The setter is part of the contract, so an existing object's path can be reassigned
			// through the interface; code that caches a path cannot assume it stays fixed.
			set;
		}
		
		/// <summary>
		/// The number of outstanding references to this interface.
		/// </summary>
		int ReferenceCount
        {
			// Only a getter is declared, so callers can read the count but get no member here to
			// change it; Dispose, inherited from IDisposable, is reachable through this same
			// interface.
			get;
		}
	}
	
	/// <summary>
	/// All delegates from here on share the shape (object sender, SomethingEventArgs e) and differ
	/// only in the args type, so a handler written for one notification kind cannot be attached to
	/// an event of another kind without a compile error. Most names join a subject with a kind such
	/// as Configuration, Injection or Statistic, an optional Rx or Tx suffix, and
	/// NotifyUpdateEventHandler.
	/// </summary>
	public delegate void AlarmSummaryNotifyUpdateEventHandler(object sender, AlarmSummaryEventArgs e);
	public delegate void BackplaneSynchronizationConfigurationTxNotifyUpdateEventHandler(object sender, BackplaneSynchronizationConfigurationTxEventArgs e);
	public delegate void BackplaneSynchronizationStatisticTxNotifyUpdateEventHandler(object sender, BackplaneSynchronizationStatisticTxEventArgs e);
	/// <summary>
	/// Ds1, Ds3, E1 and E2 each get the same four delegates: ConfigurationRx, ConfigurationTx,
	/// Injection and StatisticRx, each with its own args type.
	/// </summary>
	public delegate void Ds1ConfigurationRxNotifyUpdateEventHandler(object sender, Ds1ConfigurationRxEventArgs e);
	public delegate void Ds1ConfigurationTxNotifyUpdateEventHandler(object sender, Ds1ConfigurationTxEventArgs e);
	public delegate void Ds1InjectionNotifyUpdateEventHandler(object sender, Ds1InjectionEventArgs e);
	public delegate void Ds1StatisticRxNotifyUpdateEventHandler(object sender, Ds1StatisticRxEventArgs e);
	public delegate void Ds3ConfigurationRxNotifyUpdateEventHandler(object sender, Ds3ConfigurationRxEventArgs e);
	public delegate void Ds3ConfigurationTxNotifyUpdateEventHandler(object sender, Ds3ConfigurationTxEventArgs e);
	public delegate void Ds3InjectionNotifyUpdateEventHandler(object sender, Ds3InjectionEventArgs e);
	public delegate void Ds3StatisticRxNotifyUpdateEventHandler(object sender, Ds3StatisticRxEventArgs e);
	public delegate void E1ConfigurationRxNotifyUpdateEventHandler(object sender, E1ConfigurationRxEventArgs e);
	public delegate void E1ConfigurationTxNotifyUpdateEventHandler(object sender, E1ConfigurationTxEventArgs e);
	public delegate void E1InjectionNotifyUpdateEventHandler(object sender, E1InjectionEventArgs e);
	public delegate void E1StatisticRxNotifyUpdateEventHandler(object sender, E1StatisticRxEventArgs e);
	public delegate void E2ConfigurationRxNotifyUpdateEventHandler(object sender, E2ConfigurationRxEventArgs e);
	public delegate void E2ConfigurationTxNotifyUpdateEventHandler(object sender, E2ConfigurationTxEventArgs e);
	public delegate void E2InjectionNotifyUpdateEventHandler(object sender, E2InjectionEventArgs e);
	public delegate void E2StatisticRxNotifyUpdateEventHandler(object sender, E2StatisticRxEventArgs e);
	public delegate void E3ConfigurationRxNotifyUpdateEventHandler(object sender, E3ConfigurationRxEventArgs e);
	/// <summary>
	/// ElectricalConnector, ExternalEthernet and ExternalTiming declare StatisticTx alongside
	/// StatisticRx, so a subscriber to both directions needs two handlers with different args
	/// types.
	/// </summary>
	public delegate void ElectricalConnectorConfigurationRxNotifyUpdateEventHandler(object sender, ElectricalConnectorConfigurationRxEventArgs e);
	public delegate void ElectricalConnectorConfigurationTxNotifyUpdateEventHandler(object sender, ElectricalConnectorConfigurationTxEventArgs e);
	public delegate void ElectricalConnectorInjectionNotifyUpdateEventHandler(object sender, ElectricalConnectorInjectionEventArgs e);
	public delegate void ElectricalConnectorStatisticRxNotifyUpdateEventHandler(object sender, ElectricalConnectorStatisticRxEventArgs e);
	public delegate void ElectricalConnectorStatisticTxNotifyUpdateEventHandler(object sender, ElectricalConnectorStatisticTxEventArgs e);
	public delegate void EpmsStatisticRxNotifyUpdateEventHandler(object sender, EpmsStatisticRxEventArgs e);
	public delegate void ExternalEthernetConfigurationRxNotifyUpdateEventHandler(object sender, ExternalEthernetConfigurationRxEventArgs e);
	public delegate void ExternalEthernetConfigurationTxNotifyUpdateEventHandler(object sender, ExternalEthernetConfigurationTxEventArgs e);
	public delegate void ExternalEthernetStatisticRxNotifyUpdateEventHandler(object sender, ExternalEthernetStatisticRxEventArgs e);
	public delegate void ExternalEthernetStatisticTxNotifyUpdateEventHandler(object sender, ExternalEthernetStatisticTxEventArgs e);
	public delegate void ExternalTimingConfigurationRxNotifyUpdateEventHandler(object sender, ExternalTimingConfigurationRxEventArgs e);
	public delegate void ExternalTimingConfigurationTxNotifyUpdateEventHandler(object sender, ExternalTimingConfigurationTxEventArgs e);
	public delegate void ExternalTimingStatisticRxNotifyUpdateEventHandler(object sender, ExternalTimingStatisticRxEventArgs e);
	public delegate void ExternalTimingStatisticTxNotifyUpdateEventHandler(object sender, ExternalTimingStatisticTxEventArgs e);
	public delegate void FaultMonitoringStatisticNotifyUpdateEventHandler(object sender, FaultMonitoringStatisticEventArgs e);
	/// <summary>
	/// The Gfp delegates are split across Channel, ChannelOh, FAdapter, Oh and top-level variants;
	/// each has a distinct args type, so a GfpChannelStatisticRx handler cannot be subscribed where
	/// GfpStatisticRx updates are raised.
	/// </summary>
	public delegate void GfpChannelConfigurationRxNotifyUpdateEventHandler(object sender, GfpChannelConfigurationRxEventArgs e);
	public delegate void GfpChannelConfigurationTxNotifyUpdateEventHandler(object sender, GfpChannelConfigurationTxEventArgs e);
	public delegate void GfpChannelInjectionNotifyUpdateEventHandler(object sender, GfpChannelInjectionEventArgs e);
	public delegate void GfpChannelOhInjectionNotifyUpdateEventHandler(object sender, GfpChannelOhInjectionEventArgs e);
	public delegate void GfpChannelStatisticRxNotifyUpdateEventHandler(object sender, GfpChannelStatisticRxEventArgs e);
	public delegate void GfpChannelStatisticTxNotifyUpdateEventHandler(object sender, GfpChannelStatisticTxEventArgs e);
	public delegate void GfpConfigurationRxNotifyUpdateEventHandler(object sender, GfpConfigurationRxEventArgs e);
	public delegate void GfpConfigurationTxNotifyUpdateEventHandler(object sender, GfpConfigurationTxEventArgs e);
	public delegate void GfpFAdapterConfigurationTxNotifyUpdateEventHandler(object sender, GfpFAdapterConfigurationTxEventArgs e);
	public delegate void GfpFAdapterStatisticRxNotifyUpdateEventHandler(object sender, GfpFAdapterStatisticRxEventArgs e);
	public delegate void GfpFAdapterStatisticTxNotifyUpdateEventHandler(object sender, GfpFAdapterStatisticTxEventArgs e);
	public delegate void GfpInjectionNotifyUpdateEventHandler(object sender, GfpInjectionEventArgs e);
	public delegate void GfpOhStatisticRxNotifyUpdateEventHandler(object sender, GfpOhStatisticRxEventArgs e);
	public delegate void GfpStatisticRxNotifyUpdateEventHandler(object sender, GfpStatisticRxEventArgs e);
	public delegate void GfpStatisticTxNotifyUpdateEventHandler(object sender, GfpStatisticTxEventArgs e);
	public delegate void HighOrderOhInjectionNotifyUpdateEventHandler(object sender, HighOrderOhInjectionEventArgs e);
	public delegate void HighOrderOhStatisticRxNotifyUpdateEventHandler(object sender, HighOrderOhStatisticRxEventArgs e);
	/// <summary>
	/// Hop, RegeneratorSection, Tu3, Vcg and VcgMember pair an Injection delegate with an
	/// InjectionRx one, while MultiplexSection pairs OhInjection with OhInjectionRx instead.
	/// </summary>
	public delegate void HopInjectionNotifyUpdateEventHandler(object sender, HopInjectionEventArgs e);
	public delegate void HopInjectionRxNotifyUpdateEventHandler(object sender, HopInjectionRxEventArgs e);
	public delegate void HopStatisticRxNotifyUpdateEventHandler(object sender, HopStatisticRxEventArgs e);
	/// <summary>
	/// These three instrument-level delegates break the NotifyUpdate naming: two report update
	/// progress and one a state change, and their args type names keep the full Ev prefix and
	/// Changed suffix.
	/// </summary>
	public delegate void InstrumentEvNotifyFwUpdateProgressChangedEventHandler(object sender, InstrumentEvNotifyFwUpdateProgressChangedEventArgs e);
	public delegate void InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler(object sender, InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e);
	public delegate void InstrumentEvStateChangedEventHandler(object sender, InstrumentEvStateChangedEventArgs e);
	/// <summary>
	/// Like NodeEventHandler below, this delegate has no NotifyUpdate in its name, so a search for
	/// NotifyUpdate handlers misses both.
	/// </summary>
	public delegate void LogRecordEventHandler(object sender, LogRecordEventArgs e);
	/// <summary>
	/// For every NotifyUpdate delegate here the args type is the delegate name with
	/// NotifyUpdateEventHandler replaced by EventArgs, e.g. ModuleInventoryNotifyUpdateEventHandler
	/// takes ModuleInventoryEventArgs.
	/// </summary>
	public delegate void ModuleInventoryNotifyUpdateEventHandler(object sender, ModuleInventoryEventArgs e);
	public delegate void MultiplexSectionInjectionNotifyUpdateEventHandler(object sender, MultiplexSectionInjectionEventArgs e);
	public delegate void MultiplexSectionOhInjectionNotifyUpdateEventHandler(object sender, MultiplexSectionOhInjectionEventArgs e);
	public delegate void MultiplexSectionOhInjectionRxNotifyUpdateEventHandler(object sender, MultiplexSectionOhInjectionRxEventArgs e);
	public delegate void MultiplexSectionOhStatisticRxNotifyUpdateEventHandler(object sender, MultiplexSectionOhStatisticRxEventArgs e);
	public delegate void MultiplexSectionStatisticRxNotifyUpdateEventHandler(object sender, MultiplexSectionStatisticRxEventArgs e);
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void OpticalConnectorConfigurationTxNotifyUpdateEventHandler(object sender, OpticalConnectorConfigurationTxEventArgs e);
	public delegate void OpticalConnectorInjectionNotifyUpdateEventHandler(object sender, OpticalConnectorInjectionEventArgs e);
	public delegate void OpticalConnectorStatisticRxNotifyUpdateEventHandler(object sender, OpticalConnectorStatisticRxEventArgs e);
	public delegate void OpticalConnectorStatisticTxNotifyUpdateEventHandler(object sender, OpticalConnectorStatisticTxEventArgs e);
	/// <summary>
	/// Pattern has the same ConfigurationRx, ConfigurationTx, Injection and StatisticRx set as Ds1;
	/// UserPatternConfiguration further down is a separate delegate with no direction suffix.
	/// </summary>
	public delegate void PatternConfigurationRxNotifyUpdateEventHandler(object sender, PatternConfigurationRxEventArgs e);
	public delegate void PatternConfigurationTxNotifyUpdateEventHandler(object sender, PatternConfigurationTxEventArgs e);
	public delegate void PatternInjectionNotifyUpdateEventHandler(object sender, PatternInjectionEventArgs e);
	public delegate void PatternStatisticRxNotifyUpdateEventHandler(object sender, PatternStatisticRxEventArgs e);
	public delegate void PointerAdjustmentInjectionNotifyUpdateEventHandler(object sender, PointerAdjustmentInjectionEventArgs e);
	public delegate void PointerAdjustmentStatisticRxNotifyUpdateEventHandler(object sender, PointerAdjustmentStatisticRxEventArgs e);
	public delegate void PointerAdjustmentStatisticTxNotifyUpdateEventHandler(object sender, PointerAdjustmentStatisticTxEventArgs e);
	public delegate void RegeneratorSectionInjectionNotifyUpdateEventHandler(object sender, RegeneratorSectionInjectionEventArgs e);
	public delegate void RegeneratorSectionInjectionRxNotifyUpdateEventHandler(object sender, RegeneratorSectionInjectionRxEventArgs e);
	public delegate void RegeneratorSectionOhInjectionNotifyUpdateEventHandler(object sender, RegeneratorSectionOhInjectionEventArgs e);
	public delegate void RegeneratorSectionOhStatisticRxNotifyUpdateEventHandler(object sender, RegeneratorSectionOhStatisticRxEventArgs e);
	public delegate void RegeneratorSectionStatisticRxNotifyUpdateEventHandler(object sender, RegeneratorSectionStatisticRxEventArgs e);
	/// <summary>
	/// The SoftwareOption and Test delegates carry no Rx or Tx suffix, and neither do their args
	/// types.
	/// </summary>
	public delegate void SoftwareOptionConfigurationNotifyUpdateEventHandler(object sender, SoftwareOptionConfigurationEventArgs e);
	public delegate void SoftwareOptionStatisticNotifyUpdateEventHandler(object sender, SoftwareOptionStatisticEventArgs e);
	public delegate void TestConfigurationNotifyUpdateEventHandler(object sender, TestConfigurationEventArgs e);
	public delegate void TestInjectionNotifyUpdateEventHandler(object sender, TestInjectionEventArgs e);
	public delegate void TestLoggerNotifyUpdateEventHandler(object sender, TestLoggerEventArgs e);
	public delegate void TestPreferencesNotifyUpdateEventHandler(object sender, TestPreferencesEventArgs e);
	public delegate void TestStatisticNotifyUpdateEventHandler(object sender, TestStatisticEventArgs e);
	public delegate void Tu3InjectionNotifyUpdateEventHandler(object sender, Tu3InjectionEventArgs e);
	public delegate void Tu3InjectionRxNotifyUpdateEventHandler(object sender, Tu3InjectionRxEventArgs e);
	public delegate void Tu3OhInjectionNotifyUpdateEventHandler(object sender, Tu3OhInjectionEventArgs e);
	public delegate void Tu3OhStatisticRxNotifyUpdateEventHandler(object sender, Tu3OhStatisticRxEventArgs e);
	public delegate void Tu3StatisticRxNotifyUpdateEventHandler(object sender, Tu3StatisticRxEventArgs e);
	public delegate void UserPatternConfigurationNotifyUpdateEventHandler(object sender, UserPatternConfigurationEventArgs e);
	/// <summary>
	/// VcgMember has Injection, InjectionRx and StatisticRx delegates but no configuration ones,
	/// while Vcg also has ConfigurationRx and ConfigurationTx.
	/// </summary>
	public delegate void VcgConfigurationRxNotifyUpdateEventHandler(object sender, VcgConfigurationRxEventArgs e);
	public delegate void VcgConfigurationTxNotifyUpdateEventHandler(object sender, VcgConfigurationTxEventArgs e);
	public delegate void VcgInjectionNotifyUpdateEventHandler(object sender, VcgInjectionEventArgs e);
	public delegate void VcgInjectionRxNotifyUpdateEventHandler(object sender, VcgInjectionRxEventArgs e);
	public delegate void VcgMemberInjectionNotifyUpdateEventHandler(object sender, VcgMemberInjectionEventArgs e);
	public delegate void VcgMemberInjectionRxNotifyUpdateEventHandler(object sender, VcgMemberInjectionRxEventArgs e);
	public delegate void VcgMemberStatisticRxNotifyUpdateEventHandler(object sender, VcgMemberStatisticRxEventArgs e);
	/// <summary>
	/// VcgStatisticRxNotifyUpdateEventHandlerShim wraps this type: CreateEventHandler returns a new
	/// instance of it bound to the shim's OnNotifyUpdate, so the wrapped handler fits wherever this
	/// type is expected.
	/// </summary>
	public delegate void VcgStatisticRxNotifyUpdateEventHandler(object sender, VcgStatisticRxEventArgs e);
}
