using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers a private API to access the unit presentation activator status. 
    /// </summary>
    public interface IUnitPresentationActivatorStatus
    {
        /// <summary>
        /// Gets organization ID of the group for unit presentation currently activated.
        /// </summary>
        IList<OrganizationID> CurrentlyActivatedUnitPresentation { get; }
    }
}
