/*
 * A typed Value together with the DataState inherited from IDbDataState.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbData<T> : IDbDataState
    {
        #region --- Public Properties ---

        T Value { get; }

        #endregion
    }
}
