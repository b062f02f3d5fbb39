/*
 * Declares sending an update for one database object ID.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;

    public interface IObjectNotifier
    {
        void SendUpdate(IDbObjectID objectID);
    }
}
