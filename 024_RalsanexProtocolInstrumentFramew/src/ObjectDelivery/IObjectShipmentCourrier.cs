/*
 * Declares a disposable courier that places parcels keyed by database object ID into either an
 * immediate or a delayed shipment. Each kind is sent on its own call, removals are sent as a list,
 * and failures are raised as Exceptions on ErrorFound.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

    // Transports the shipments
    internal interface IObjectShipmentCourrier : IDisposable
    {
        event Action<Exception> ErrorFound;

        /// <summary>
        /// Takes a list, so one call can drop several object IDs from whatever shipments hold them.
        /// </summary>
        void RemoveFromShipments(IList<IDbObjectID> objectsID);
        void AddToDelayedShipment(IDbObjectID objectID, ObjectParcel parcel);
        void AddToImmediateShipment(IDbObjectID objectID, ObjectParcel parcel);
        void SendImmediateShipment();
        void SendRemovalShipment(IList<IDbObjectID> objectsID);
        void SendDelayedShipment();
    }
}
