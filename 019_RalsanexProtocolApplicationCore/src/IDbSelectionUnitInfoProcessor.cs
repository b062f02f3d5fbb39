using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface used by processors for selection unit info.
    /// </summary>
    public interface IDbSelectionUnitInfoProcessor : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets the availability state of the candiate.
        /// A database object instantiating this interface shall update its database accordingly and expose this information through its IDbSelectionUnitInfo implementation.
        /// </summary>
        bool IsAvailable { set; }

        /// <summary>
        /// Sets the current selection state of the candidate.
        /// A database object instantiating this interface shall update its database accordingly and expose this information through its IDbSelectionUnitInfo implementation.
        /// </summary>
        bool IsSelected { set; }
    }
}
