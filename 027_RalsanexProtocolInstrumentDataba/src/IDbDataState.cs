/*
 * Reports one data item's DataState, such as Readonly, Editable or Pending.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbDataState
    {
        #region --- Public Properties ---

        DataState State { get; }

        #endregion
    }
}
