using System.Collections.Generic;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface that must be implemented to handle dynamic page.
    /// </summary>
    /// <typeparam name="TContent">Content.</typeparam>
    public interface IDynamicPageSelector<TContent> where TContent : IAdaptiveContent
    {
        /// <summary>
        /// Create dynamic pages to select from.
        /// </summary>
        /// <param name="organizationID">The id of the current property content.</param>
        /// <returns>Collection of valid dynamic pages.</returns>
        IList<IApplicationPageBuilder> CreateDynamicPagesToSelectFrom(OrganizationID organizationID);

        /// <summary>
        /// Gets the current selected dynamic page.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The view id.</returns>
        ViewID GetCurrentlySelectedDynamicPage(TContent content);
    }
}
