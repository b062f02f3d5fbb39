/*
 * A stateful typed Value that also carries a Min and a Max of type T.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbDataValidRange<T> : IDbData<T>, IDbDataState
    {
        #region --- Public Properties ---

        T Min { get; }
        T Max { get; }

        #endregion
    }
}
