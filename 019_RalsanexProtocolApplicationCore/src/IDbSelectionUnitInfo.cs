using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface implemented by classes exposing informations about a selection candidate.
    /// A database object instantiating this interface shall also implement a model controller called IDbSelectionUnitInfoProcessor.
    /// </summary>
    public interface IDbSelectionUnitInfo : IDbObject
    {
        /// <summary>
        /// Gets the organization identifier of the candidate.
        /// </summary>
        IDbData<OrganizationID> OrganizationID { get; }

        /// <summary>
        /// Gets the name of the selection candidate.
        /// </summary>
        IDbData<string> Name { get; }

        /// <summary>
        /// Gets the availability state of the candiate.
        /// </summary>
        IDbData<bool> IsAvailable { get; }

        /// <summary>
        /// Gets the current selection state of the candidate.
        /// </summary>
        IDbData<bool> IsSelected { get; }

        /// <summary>
        /// Gets the unit type of the candidate.
        /// </summary>
        IDbData<UnitType> UnitType { get; }
    }
}
