/*
 * A stateful typed Value that also lists candidate values of type T in AvailableList.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using System.Collections.Generic;

    public interface IDbDataValidList<T> : IDbData<T>, IDbDataState
    {
        #region --- Public Properties ---

        IList<T> AvailableList { get; }

        #endregion
    }
}
