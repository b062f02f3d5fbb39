/*
 * Extends the index with adding an object whose attributes come bundled with it.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IInternalDbObjectIndexer : IDbObjectIndexer
    {
        void AddObject(IAttributedDbObject attributedDbObject);
    }
}
