namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Text formatter of a whole database object: it creates the object and reads or writes its
    /// sections.
    /// </summary>
    public interface IDbObjectTextFormatter : IDbObjectFormatter, IDbTextFormatter
    {
    }

    public interface IDbObjectTextFormatter<T> : IDbObjectTextFormatter, IDbObjectFormatter<T> where T : IDbObject
    {
    }
}
