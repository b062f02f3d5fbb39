/*
 * Supplies the shared status-indicator view IDs that a transport connector layout uses for its
 * optical and electrical ports, mapping each port position to a Port1 or Port2 indicator. The
 * initialization hooks are empty, and construction only adds a null check on top of what the base
 * takes.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class TelecomConnectorLayoutOrganizer : ConnectorLayoutOrganizer, ITelecomConnectorLayoutOrganizer
	{
		
		#region Constructor

		public TelecomConnectorLayoutOrganizer(OrganizationID organizationID,
			IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider,
			ISharedUIItemPresenterBuilderFactory sharedUIItemPresenterBuilderFactory,
			IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam,
			IGlobalInjectionViewAccessor globalInjectionViewAccessor)
			: base(organizationID,
				servicesProvider, 
				globalInjectionSubViewIdProviderLayoutParam, 
				globalInjectionViewAccessor)
		{
			Guard.ThrowIfParamNull(sharedUIItemPresenterBuilderFactory, "sharedUIItemPresenterBuilderFactory");
		}
		
		#endregion

		#region Overrides of ConnectorLayoutOrganizer

		protected sealed override void OnApplicationConnectorPreInitialize()
		{
		}

		protected override void OnApplicationConnectorUnInitialize()
		{
		}

		/// <summary>
		/// Only one optical indicator exists: Auxiliary throws ApplicationException, and every
		/// other position maps to the Port1 indicator.
		/// </summary>
		protected sealed override ViewID GetOpticalSharedUIItemId(PortPosition portPosition)
		{
			Guard.ThrowIfTrue(portPosition == PortPosition.Auxiliary, new ApplicationException("Secondary port is not available for Transport Optical"));

			return SharedUIItems.Port1TransportOpticalPortStatusIndicator;
		}

		/// <summary>
		/// Main and Port1 share the Port1 indicator. Every other position, Auxiliary included,
		/// falls to the Port2 indicator, so unlike the optical case no position throws here.
		/// </summary>
		protected sealed override ViewID GetElectricalSharedUIItemId(PortPosition portPosition)
		{
			switch (portPosition)
			{
				case PortPosition.Main:
				case PortPosition.Port1:
					return SharedUIItems.Port1TransportElectricalPortStatusIndicator;
				default:
					return SharedUIItems.Port2TransportElectricalPortStatusIndicator;
			}
		}

		#endregion
	}
}
