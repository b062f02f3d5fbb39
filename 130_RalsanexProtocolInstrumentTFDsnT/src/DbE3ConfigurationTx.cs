/*
 * Declares a serializable transmit-side E3 configuration that adds no members, so its only data is
 * the Framing list from DbE3ConfigurationCoupled.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE3ConfigurationTx : DbE3ConfigurationCoupled, IDbE3ConfigurationTx
    {
        #region IDbE3ConfigurationTx Members

        #endregion
    }
}
