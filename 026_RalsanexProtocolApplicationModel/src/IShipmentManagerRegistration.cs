/*
 * Public contract for registering an object shipment manager under a ShipmentManagerID and for
 * removing that registration later.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	public interface IShipmentManagerRegistration
	{

		// Methods
		// =======

        void RegisterShipmentManager(ShipmentManagerID shipmentManagerID, IObjectShipmentManager shipmentManager);
        /// <summary>
        /// Unregistration takes only the ID, so the ID alone must identify the registered manager.
        /// </summary>
        void UnregisterShipmentManager(ShipmentManagerID shipmentManagerID);

	}

}
