using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the associations between unit presentation client support providers and their parent work context.
    /// </summary>
    internal interface IContextualUnitPresentationPublisher
    {
        /// <summary>
        /// Associates an essential WPF presentation made at the top parent work context to the client unit information
        /// </summary>
        /// <param name="unitPresentationSupportProvider">the essential WPF presentation</param>
        /// <param name="workContext">the workcontext to associate the WPF presentation</param>
        void AddUnitPresentationWorkContext(ISupportedUnitPresentation unitPresentationSupportProvider, IWorkContext workContext);

    }
}
