/*
 * A shipment of database objects. Enumerating it yields each object ID paired with its
 * ParcelStatus, and GetParcels returns the parcels for one ID as a read-only collection. AddParcel
 * and MarkParcelAsRemoved change the contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public interface IObjectShipment : IEnumerable<KeyValuePair<ProtocolDb.IDbObjectID, ParcelStatus>>
    {
        #region methods
        ReadOnlyCollection<ObjectParcel> GetParcels(ProtocolDb.IDbObjectID objectID);
        Boolean IsEmpty { get; }
        void MarkParcelAsRemoved(ProtocolDb.IDbObjectID objectID);
        void AddParcel(ProtocolDb.IDbObjectID objectID, IList<ObjectParcel> parcels);
        #endregion methods
    }
}
