/*
 * Exposes the overall ObjectState of a composite database object through State.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbObject
    {
        #region --- Public Properties ---

        ObjectState State { get; }

        #endregion
    }
}
