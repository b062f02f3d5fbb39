using System.Collections.Generic;

using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The database object handling the global injection modes and types including
    /// the injection status.
    /// </summary>
    public interface IDbGlobalInjection : IDbObject
    {
        /// <summary>
        /// Provides the relative path to the layer definition.
        /// </summary>
        IDbDataValidList<OrganizationID> Layer { get; }

        /// <summary>
        /// layer translations associated to each layer.
        /// </summary>
        IDictionary<OrganizationID, IDbData<string>> LayerTranslatedStrings { get; }

        /// <summary>
        /// Provides the set of mode that are applicable on this injection object.
        /// About inherit doc - Allowed valued types depends on the active layer.
        /// </summary>
        IDbDataValidList<GlobalInjectionMode> Mode { get; }

        /// <summary>
        /// Provides the set of type that are applicable on this injection object.
        /// About inherit doc - Allowed valued types depends on the active layer.
        /// </summary>
        IDbDataValidList<GlobalInjectionType> Type { get; }

        /// <summary>
        /// Provides a boolean value indicating if the current injection mode and type. The major use of this data is to detect if global injections
        /// are on so that an error or alarm can be injected.
        /// </summary>
        IDbData<bool> InjectionStatus { get; }

        /// <summary>
        /// Provides the defect summary of the layers.
        /// </summary>
        IDbData<string> DefectSummary { get; }
    }
}
