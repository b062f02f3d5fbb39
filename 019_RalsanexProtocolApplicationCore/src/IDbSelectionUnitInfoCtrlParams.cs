using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the parameters for creation of a selection unit info.
    /// </summary>
    public interface IDbSelectionUnitInfoCtrlParams
    {
        /// <summary>
        /// Gets the id of the candidate.
        /// </summary>
        OrganizationID OrganizationID { get; }

        /// <summary>
        /// Gets the name of the unit represented by the candidate.
        /// </summary>
        string UnitName { get; }

        /// <summary>
        /// Gets the type of the unit represented by the candidate.
        /// </summary>
        UnitType UnitType { get; }
    }
}
