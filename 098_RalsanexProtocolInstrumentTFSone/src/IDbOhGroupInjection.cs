using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Read side of an overhead group injection; the group itself carries no value.
    /// </summary>
    public interface IDbOhGroupInjection : IDbObject
    {
    }


}
