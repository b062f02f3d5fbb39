/*
 * Declares a serializable transmit-side E2 configuration that adds no members, so all its data
 * comes from DbE2ConfigurationCoupled.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class DbE2ConfigurationTx : DbE2ConfigurationCoupled, IDbE2ConfigurationTx
    {
        #region IDbE2ConfigurationTx Members

        #endregion
    }
}
