/*
 * Readable interface selection, chosen from a valid list of InterfaceType.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbInterfaceSetup : IDbObject
    {
        IDbDataValidList<InterfaceType> InterfaceSelection { get; }
    }
}
