/*
 * Builds model IDs that pair a database object ID with one shipment manager ID. The manager ID is
 * fixed at construction, so every ID this instance creates carries that same manager.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public class ClientModelPublicationFactory : IClientModelPublicationFactory
    {

        #region Private section

        private ShipmentManagerID ClientShipmentManagerID
        {
            get;
            set;
        }

        #endregion

        public ClientModelPublicationFactory(ShipmentManagerID clientShipmentManagerID)
        {
            ClientShipmentManagerID = clientShipmentManagerID;
        }
        #region IClientModelPublicationFactory Membres

        /// <summary>
        /// Only the object ID varies between calls; the stored manager ID is combined with it in a
        /// new ModelID.
        /// </summary>
        public IModelID CreateModelID(IDbObjectID dbObjectID)
        {
            return new ModelID(this.ClientShipmentManagerID, dbObjectID);
        }
        #endregion

    }
}
