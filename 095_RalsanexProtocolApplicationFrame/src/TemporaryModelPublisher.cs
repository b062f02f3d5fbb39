/*
 * Creates a model publisher for an organization that also serves as the temporary status bar and
 * interface signal header page item model provider.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Framework
{
    public class TemporaryModelPublisher : ModelPublisher, ITemporaryStatusBarItemModelProvider, ITemporaryInterfaceSignalHeaderPageItemModelProvider
    {
        #region Constructors

        public TemporaryModelPublisher(OrganizationID organizationID)
            : base(organizationID)
        {}

        #endregion

        #region ModelPublisher Overrides

        /// <summary>
        /// Both activation hooks are empty.
        /// </summary>
        protected override void OnActivate() { }
        protected override void OnDeactivate() { }

        #endregion
    }
}
