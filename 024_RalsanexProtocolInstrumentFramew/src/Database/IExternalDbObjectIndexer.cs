/*
 * Extends the index with adding an object by ID together with separately supplied attributes.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using DatabaseTypes;

    public interface IExternalDbObjectIndexer : IDbObjectIndexer
    {
        void AddObject(IDbObjectID objectID, IDbObjectAttributes dbObjectAttributes);
    }
}
