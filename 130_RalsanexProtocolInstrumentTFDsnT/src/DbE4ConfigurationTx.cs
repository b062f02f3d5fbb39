/*
 * Declares a serializable transmit-side E4 configuration that adds no members, so its only data is
 * the Framing list from DbE4ConfigurationCoupled.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE4ConfigurationTx : DbE4ConfigurationCoupled, IDbE4ConfigurationTx
    {
        #region IDbE4ConfigurationTx Members

        #endregion
    }
}
