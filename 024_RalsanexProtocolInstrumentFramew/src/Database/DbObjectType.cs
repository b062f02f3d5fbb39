/*
 * Lists three kinds of database object: Config, Stats and Inject.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public enum DbObjectType
    {
        Config, Stats, Inject
    }
}
