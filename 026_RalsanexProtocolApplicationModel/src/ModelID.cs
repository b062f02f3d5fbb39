using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// A Model ID composed of an ShipmentManagerID and an object ID.
    /// </summary>
    /// <remarks>One or more models can reside under each shipment manager.</remarks>
    public class ModelID : IModelID
    {
        #region IModelID Members

        /// <summary>
        /// The Object ShipmentManagerID.
        /// </summary>
        public ShipmentManagerID ShipmentManagerID { get; private set; }

        /// <summary>
        /// The Object ID.
        /// </summary>
        /// <remarks>It may be nil.</remarks>
        public IDbObjectID ObjectID { get; private set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="shipmentManagerID">The Shipment Manager ID.</param>
        /// <param name="objectID">The Object ID.</param>
        public ModelID(ShipmentManagerID shipmentManagerID, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(shipmentManagerID, "shipmentManagerID");
            Guard.ThrowIfParamNull(objectID, "objectID");

            ShipmentManagerID = shipmentManagerID;
            ObjectID = objectID;
        }

        /// <summary>
        /// Provides the ShipmentManagerID and object ID as a string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ShipMgr : {0}; Obj : {1}", ShipmentManagerID, ObjectID);
        }

        /// <summary>
        /// Provides a composed hash code based on the contained ID's hash codes.
        /// </summary>
        /// <returns>A composite hash code.</returns>
        public override int GetHashCode()
        {
            // The sum does not depend on order, and an overflow wraps without error in the default
            // unchecked context.
            return ShipmentManagerID.GetHashCode() + ObjectID.GetHashCode();
        }

        /// <summary>
        /// Returns whether this model ID equals another one.
        /// </summary>
        /// <param name="other">Another object to test equality.</param>
        /// <returns>Whether this model ID equals 'other'.</returns>
        public override bool Equals(object other)
        {
            return this.Equals(other as IModelID);
        }

        #region IEquatable<IModelID> Members

        /// <summary>
        /// Returns whether this model ID equals another type safe one.
        /// </summary>
        /// <param name="other">Another object to test equality.</param>
        /// <returns>Whether this model ID equals 'other'.</returns>
        public bool Equals(IModelID other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            // The hash mismatch check is a quick rejection. It is only correct when the other
            // IModelID computes its hash the same way, as a sum of the same two parts.
            if (other.GetHashCode() != GetHashCode())
            {
                return false;
            }

            if (object.ReferenceEquals(other, this))
            {
                return true;
            }

            // Both parts must be equal. The constructor guarantees that neither part is null.
            return ShipmentManagerID.Equals(other.ShipmentManagerID) && ObjectID.Equals(other.ObjectID);
        }

        #endregion
    }
}
