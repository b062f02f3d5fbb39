using System.Collections.Generic;

using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The database object providing the currently/last selected unit directory info as well
    /// as the list of informations for each unit ready to be selected.
    /// </summary>
    public interface IDbUnitSelectionModel : IDbObject
    {
        /// <summary>
        /// Provides the currently/last selected unit directory ID as well
        /// as the list of informations for each unit ready to be selected.
        /// </summary>
        IDbData<OrganizationID> CurrentSelection { get; }

        /// <summary>
        /// Provides the list of informations for each unit ready to be selected.
        /// </summary>
        IDbData<IList<OrganizationID>> InfoList { get; }
    }
}
