namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Binary formatter of a whole database object: it creates the object and reads or writes its
    /// fields.
    /// </summary>
    public interface IDbObjectBinaryFormatter : IDbObjectFormatter, IDbBinaryFormatter
    {
    }

    public interface IDbObjectBinaryFormatter<T> : IDbObjectBinaryFormatter, IDbObjectFormatter<T> where T : IDbObject
    {
    }
}
