/*
 * Per-account shipment control. Each method takes an ObjectShipmentAccountID, as returned by
 * IObjectShipmentManager.OpenAccount, and either closes the account or adds or removes a list of
 * object IDs.
 */
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public interface IObjectShipmentManagerBase
    {
        #region methods
        void CloseAccount(ObjectShipmentAccountID accountID);
        void AddObjectsToShipment(ObjectShipmentAccountID accountID, IList<ProtocolDb.IDbObjectID> objectsIDToAdd);
        void RemoveObjectsFromShipment(ObjectShipmentAccountID accountID, IList<ProtocolDb.IDbObjectID> objectsIDToRemove);
        #endregion methods
    }
}
