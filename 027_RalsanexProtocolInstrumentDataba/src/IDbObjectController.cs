namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Marks the controller of one database object; it does not imply IDbObjectProcessor, which
    /// controllers list on their own.
    /// </summary>
    public interface IDbObjectController
    {
    }
}
