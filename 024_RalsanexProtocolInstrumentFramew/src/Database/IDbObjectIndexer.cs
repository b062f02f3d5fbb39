/*
 * Declares an index of database objects keyed by IDbObjectID. It offers batch removal via params,
 * a membership check, lookup from a test-relative name, and position container lookup.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using DatabaseTypes;

    public interface IDbObjectIndexer
    {
        void RemoveObjects(params IDbObjectID[] objectsID);
        bool ContainsID(IDbObjectID dbObjectID);
        IDbObjectID GetDbObjectIDFromTestRelativeName(string testRelativeName);

        IPositionContainer GetPositionContainer(IDbObjectID dbObjectID);
    }
}
