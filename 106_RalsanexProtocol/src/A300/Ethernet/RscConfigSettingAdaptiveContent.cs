/*
 * Shared base for adaptive content that follows the remote connection setup. It subscribes to the
 * view statistic, view configuration and third-party statistic models, and keeps connection
 * status, remote connection type, remote status and third-party status in protected properties
 * that derived classes expose. Each handler compares incoming values with the stored ones, writes
 * any that differ, and returns whether anything changed. Configuration updates also go to an
 * abstract hook so derived classes can track extra fields.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public abstract class RscConfigSettingAdaptiveContent<TContent>
		: BaseObjectAdaptiveContent<TContent, IRscConfigSettingAdaptiveContentModelProvider> where TContent : class, IAdaptiveContent
    {
		#region Constructor/Destructor

        protected RscConfigSettingAdaptiveContent(IInvokable invokable)
			: base(invokable)
		{
			// Set explicitly so the type starts at the none value before the first view statistic
			// update, while the three bool properties start false.
			RemoteConnectionType = ERemoteConnectionType.ERemoteConnectionTypeNone;
		}

		#endregion

		#region Properties

		protected bool ConnectionStatus { get; set; }

		protected bool RemoteStatus { get; set; }

		protected ERemoteConnectionType RemoteConnectionType { get; set; }

		protected bool ThirdPartyConnectionStatus { get; set; }

		#endregion

		#region Overriden / Abstract Protected Base Methods

		/// <summary>
		/// Sealed so derived classes cannot alter these subscriptions and extend behaviour only
		/// through OnRscViewConfigurationSettingChanged.
		/// </summary>
		protected sealed override void OnRegisterBaseObjectForNotification(IRscConfigSettingAdaptiveContentModelProvider modelProvider)
		{
			RegisterBaseObjectForNotification(modelProvider.RscViewStatisticModel, OnConnectionSettingChanged);
			RegisterBaseObjectForNotification(modelProvider.RscViewConfigurationModel, OnRemoteSettingChanged);
			RegisterBaseObjectForNotification(modelProvider.RscThirdPartyStatisticModel, OnThirdPartyConnectionSettingChanged);
		}

		#endregion Overriden/Abstract Protected Methods

		#region Private implementation

		private bool OnConnectionSettingChanged(IBaseObject baseObject)
		{
			IRscViewStatistic rscViewStatistic = baseObject as IRscViewStatistic;
			Kernos.Framework.Core.Guard.ThrowIfParamNull(rscViewStatistic, "rscViewStatistic");

			bool localConnectionStatus = rscViewStatistic.ConnectionStatus;
			ERemoteConnectionType localRemoteConnectionType = rscViewStatistic.RemoteConnectionType;

			// Both fields are compared before returning, so one update can refresh the connection
			// status and the type together.
			bool changed = false;
			if (ConnectionStatus != localConnectionStatus)
			{
				ConnectionStatus = localConnectionStatus;
				changed = true;
			}

			if (RemoteConnectionType != localRemoteConnectionType)
			{
				RemoteConnectionType = localRemoteConnectionType;
				changed = true;
			}

			return changed;
		}

		private bool OnThirdPartyConnectionSettingChanged(IBaseObject baseObject)
		{
			IRscThirdPartyStatistic rscThirdPartyStatistic = baseObject as IRscThirdPartyStatistic;
			Kernos.Framework.Core.Guard.ThrowIfParamNull(rscThirdPartyStatistic, "rscThirdPartyStatistic");

			bool localThirdPartyConnectionStatus = rscThirdPartyStatistic.ThirdPartyConnectionStatus;

			bool changed = false;
			if (ThirdPartyConnectionStatus != localThirdPartyConnectionStatus)
			{
				ThirdPartyConnectionStatus = localThirdPartyConnectionStatus;
				changed = true;
			}

			return changed;
		}

		private bool OnRemoteSettingChanged(IBaseObject baseObject)
		{
			IRscViewConfiguration rscViewConfiguration = baseObject as IRscViewConfiguration;
			Kernos.Framework.Core.Guard.ThrowIfParamNull(rscViewConfiguration, "rscViewConfiguration");

			bool changed = false;
			bool localRemoteStatus = rscViewConfiguration.RemoteStatus;
			if (RemoteStatus != localRemoteStatus)
			{
				RemoteStatus = localRemoteStatus;
				changed = true;
			}

			// The hook runs even when RemoteStatus already changed, so a derived class sees every
			// configuration update. The result is true if either the base field or a derived field
			// changed.
			bool result = OnRscViewConfigurationSettingChanged(baseObject);
			return changed ? true : result;
		}

		protected abstract bool OnRscViewConfigurationSettingChanged(IBaseObject baseObject);

		#endregion
	}
}
