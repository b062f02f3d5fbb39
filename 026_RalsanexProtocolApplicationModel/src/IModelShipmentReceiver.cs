namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

    /// <summary>
    /// This interface can be used to know when the system manager transmits to ModelServices the domain parameter shipment to be instantiated.
    /// </summary>
	public interface IModelShipmentReceiver
	{

		// Methods
		// =======

        /// <summary>
        /// This method is invoked by ModelServices when the system manager transmits a new model collection to be instantiated.
        /// </summary>
        /// <param name="modelShipment">The new model shipment received by the system manager.</param>
		void OnReceive(IModelShipment modelShipment);

	}

}
