#region

using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Specialized model publisher dedicated for application layer. (i.e. Do not confuse it with Client lib's it is the UI sepcific)
    /// </summary>
    sealed class ApplicationDefaultDirectorModelPublisher : ModelPublisher
    {
        /// <summary>
        /// Publishes models under the given default director organization ID.
        /// </summary>
        public ApplicationDefaultDirectorModelPublisher(OrganizationID defaultDirectorID)	: base(defaultDirectorID)
        {

        }
    }
}
