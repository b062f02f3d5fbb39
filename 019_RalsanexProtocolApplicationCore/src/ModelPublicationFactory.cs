using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation which is used to create database model id.
    /// </summary>
    public class ModelPublicationFactory : IModelPublicationFactory
    {
        /// <summary>
        /// Every model id this factory creates is bound to this one shipment manager id.
        /// </summary>
        private ShipmentManagerID ShipmentManagerID
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shipmentManagerID">The shipment manager id used for the created model ids.</param>
        public ModelPublicationFactory(ShipmentManagerID shipmentManagerID)
        {
            ShipmentManagerID = shipmentManagerID;
        }

        /// <summary>
        /// The new id pairs the stored shipment manager id with the given database object id.
        /// </summary>
        public IModelID CreateModelID(IDbObjectID dbObjectID)
        {
            return new ModelID(ShipmentManagerID, dbObjectID);
        }
    }
}
