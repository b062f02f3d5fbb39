/*
 * Follows the duplex mode of the Ethernet port. It subscribes to the port statistic model from the
 * model provider and keeps the last seen duplex value in CurrentDuplexType. The handler's return
 * value reports whether that value changed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class DuplexSettingAdaptiveContent : BaseObjectAdaptiveContent<IDuplexSettingAdaptiveContent, IDuplexSettingAdaptiveContentModelProvider>, IDuplexSettingAdaptiveContent
	{
		#region Constructor/Destructor

		public DuplexSettingAdaptiveContent(IInvokable invokable) : base(invokable)
		{
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Holds the enum's default value until the first port statistic update is handled.
		/// </summary>
		public EDuplex CurrentDuplexType { get; private set; }

		#endregion

		#region Overriden / Abstract Protected Base Methods

		protected override void OnRegisterBaseObjectForNotification(IDuplexSettingAdaptiveContentModelProvider modelProvider)
		{
			RegisterBaseObjectForNotification(modelProvider.EthernetPortStatisticModel, OnDuplexSettingChanged);
		}

		#endregion

		#region Private implementation
		
		private bool OnDuplexSettingChanged(IBaseObject baseObject)
		{
			IEthernetPortStatistic ethernetPortStatistic = baseObject as IEthernetPortStatistic;
			// An update that is not a port statistic throws rather than being skipped.
			Guard.ThrowIfParamNull(ethernetPortStatistic, "ethernetPortStatistic");

			EDuplex localDuplex = ethernetPortStatistic.Duplex;
			
			// A repeated duplex value returns false and leaves the property as it is.
			if (CurrentDuplexType != localDuplex)
			{
				CurrentDuplexType = localDuplex;
				return true;
			}

			return false;
		}

		#endregion
	}
}
