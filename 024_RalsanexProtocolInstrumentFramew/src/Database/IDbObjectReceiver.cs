/*
 * Declares a callback that receives a batch of database objects keyed by their IDs.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IDbObjectReceiver
    {
        void OnReceive(IDictionary<IDbObjectID, IDbObject> objects);
    }
}
