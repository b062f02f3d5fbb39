using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	internal interface IObjectWarehouseUpdateReceiver
	{

		// Methods
		// =======

        void OnReceive(IWarehouseConfiguration warehouseConfiguration, IObjectShipment shipment);

	}

}
