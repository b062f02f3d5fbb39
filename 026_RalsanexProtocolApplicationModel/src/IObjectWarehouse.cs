/*
 * Declares the internal contract for a warehouse that takes in objects by database ID together
 * with the object shipment they come from, and drops objects again by ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{

	//**********************************************************************
	//
	// Interface definition
	//
	//**********************************************************************

	internal interface IObjectWarehouse
	{

		// Methods
		// =======

        void AddObjects(IList<IDbObjectID> objectIDs, IObjectShipment shipment);
        /// <summary>
        /// Removal takes only the IDs, with no shipment argument, unlike AddObjects.
        /// </summary>
        void RemoveObjects(IList<IDbObjectID> objectIDs);

	}

}
