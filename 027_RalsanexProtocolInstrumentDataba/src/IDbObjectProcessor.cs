namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Marks an object that processes database objects, so that factories and interceptors can
    /// recognise and track it.
    /// </summary>
    public interface IDbObjectProcessor
    {
    }
}
