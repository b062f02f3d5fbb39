/*
 * Declares an internal shipment account with an ID, Courrier, account type and configuration. It
 * also has a settable error flag and close with a closability check. Objects are tracked by ID:
 * added and removed in lists, tested for membership, and marked or checked as delivered.
 */
namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    using System.Collections.Generic;
    using FrameworkTypes.ObjectDelivery;
    using DatabaseTypes;

    internal interface IObjectShipmentAccount
    {
        void Close();

        bool IsClosable { get;}
        ObjectShipmentAccountID ID { get; }
        IObjectShipmentCourrier Courrier { get; }
        AccountType AccountType { get; }
        IObjectShipmentConfiguration Configuration { get; }
        bool HasError { get; set; }

        bool ContainsObject(IDbObjectID objectID);
        void RemoveObjects(IList<IDbObjectID> objectsIDToRemove);
        void AddObjects(IList<IDbObjectID> objectsIDToAdd);
        bool IsObjectDelivered(IDbObjectID objectID);
        void MarkObjectAsDelivered(IDbObjectID objectID);
    }
}
