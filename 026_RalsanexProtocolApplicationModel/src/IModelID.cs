using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This class helps define in a non OCSML flavor the objects that belongs 
    /// to the sama family when it comes to data manipulation.
    /// </summary>
    public interface IModelID : IEquatable<IModelID>
    {
        /// <summary>
        /// Check if the specified IModelID are share the same ShipMentManager.
        /// When two objects are sharing the same ShipMentManager then they can
        /// be issued in a single call. Models must reside within ModelIDs of the same
        /// ShipmentManager so that they can be delivered and shipped fully and consistently.
        /// </summary>
        /// <param name="shipmentManagerID">The ID of the ShipmentManager to match.</param>
        /// <returns>True if the provided ShipmentManagerID matches.</returns>
        ShipmentManagerID ShipmentManagerID { get; }
        /// <summary>
        /// Database object identity of the model. Equality comes from IEquatable&lt;IModelID&gt;.
        /// </summary>
        IDbObjectID ObjectID { get; }
    }
}
