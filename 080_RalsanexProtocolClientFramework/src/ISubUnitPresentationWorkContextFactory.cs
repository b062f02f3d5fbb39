using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to create the work contexts of sub unit presentations.
    /// </summary>
    internal interface ISubUnitPresentationWorkContextFactory
    {
        /// <summary>
        /// Sets up the parent factory.
        /// </summary>
        /// <param name="parentFactory">the parent factory</param>
        void SetupParent(ISubUnitPresentationWorkContextFactory parentFactory);

        /// <summary>
        /// Sets up the parent work context.
        /// </summary>
        /// <param name="parentWorkContext">the parent work context</param>
        void SetupParent(IWorkContext parentWorkContext);

        /// <summary>
        /// Creates the work context of a unit presentation.
        /// </summary>
        /// <param name="unitPresentationSupportProvider">the unit presentation support provider</param>
        /// <returns>the created work context</returns>
        IWorkContext CreateWorkContext(ISupportedUnitPresentation unitPresentationSupportProvider);

        /// <summary>
        /// Gets the parent work context of a unit presentation.
        /// </summary>
        /// <param name="unitPresentationSupportProvider">the unit presentation support provider</param>
        /// <returns>the parent work context</returns>
        IWorkContext GetParentWorkContext(ISupportedUnitPresentation unitPresentationSupportProvider);
    }
}
