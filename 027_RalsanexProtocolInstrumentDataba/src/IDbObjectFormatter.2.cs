namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbObjectFormatter<T> where T : IDbObject
    {
        #region --- Public Methods ---

        T CreateDbObject();

        #endregion
    }
}
