/*
 * Declares the contracts through which datacom status indicators and setting pages get their
 * instrument models. They also read the current DTS status, interface type, port and duplex from
 * adaptive content. Provider interfaces build on one another, so an optical or electrical
 * indicator provider also exposes the port configuration, port statistic and simplified test
 * configuration models.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Ethernet.Framework;


namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// Adds the DTS state to the remote setting content, so one object answers both the remote and
	/// the DTS question.
	/// </summary>
	public interface IDTSSettingAdaptiveContent : IRemoteSettingAdaptiveContent
	{
		bool DTSStatus { get; }
	}

	/// <summary>
	/// Electrical indicators add only the PCS receive statistics to what the port status provider
	/// already gives.
	/// </summary>
	public interface IDatacomElectricalPortStatusIndicatorModelProvider : IDatacomPortStatusIndicatorModelProvider
	{
		IPcsStatisticRx PcsStatisticRxModel { get; }
	}

	public interface IDatacomGeneralStatusIndicatorModelProvider : IModelProvider
	{
		IRscViewStatistic RscViewStatisticModel { get; }
		IRscThirdPartyStatistic RscThirdPartyStatisticModel { get; }
	}

	public interface IDatacomInterfaceTypeSettingAdaptiveContent : IAdaptiveContent
	{
		EInterfaceType CurrentInterfaceType { get; }
	}

	public interface IDatacomInterfaceTypeSettingAdaptiveContentModelProvider : IModelProvider
	{
		ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; }
	}

	/// <summary>
	/// Optical indicators do not derive from the electrical provider, so they declare PCS receive
	/// statistics again, beside the optical connector models.
	/// </summary>
	public interface IDatacomOpticalPortStatusIndicatorModelProvider : IDatacomPortStatusIndicatorModelProvider
	{
		IPcsStatisticRx PcsStatisticRxModel { get; }
		IOpticalConnectorInjection OpticalConnectorInjectionModel { get; }
		IOpticalConnectorStatisticRx OpticalConnectorStatisticRxModel { get; }
	}

	/// <summary>
	/// Port content, like duplex content, is declared as a dependency and as a notifier of
	/// dependents; interface-type content is plain IAdaptiveContent.
	/// </summary>
	public interface IDatacomPortSettingAdaptiveContent : IAdaptiveContentDependency, IAdaptiveContent, IAdaptiveContentDependentNotifier
	{
		EPortId CurrentPortID { get; }
	}

	public interface IDatacomPortSettingAdaptiveContentModelProvider : IModelProvider
	{
		ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; }
	}

	public interface IDatacomPortSettingsModelProvider : IModelProvider
	{
		IEthernetPortConfiguration EthernetPortConfigurationModel { get; }
		IEthernetPortStatistic EthernetPortStatisticModel { get; }
	}

	/// <summary>
	/// Brings the port configuration and port statistic models in through
	/// IDatacomPortSettingsModelProvider.
	/// </summary>
	public interface IDatacomPortStatusIndicatorModelProvider : IDatacomPortSettingsModelProvider
	{
		ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; }
	}

	public interface IDuplexSettingAdaptiveContent : IAdaptiveContentDependency, IAdaptiveContent, IAdaptiveContentDependentNotifier
	{
		EDuplex CurrentDuplexType { get; }
	}
}
