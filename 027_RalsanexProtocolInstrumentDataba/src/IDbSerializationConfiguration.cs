/*
 * Carries the IsStatesIncluded flag handed to the binary and text Serialize and Deserialize
 * methods.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IDbSerializationConfiguration
    {
        #region --- Public Properties ---

        bool IsStatesIncluded { get; }

        #endregion
    }
}
