using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface that must implement a dynamic model publisher
    /// </summary>
    internal interface IDynamicModelPublicationManager : IInitializable, IActivable
    {
        /// <summary>
        /// Register a dynamic object publisher
        /// </summary>
        /// <param name="publishHandler">Method that publish the models</param>
        /// <param name="unpublishHandler">Method that unpublish the models</param>
        /// <param name="publicationUsage">Type of data model publication
        /// static - the content of the produced data model remains the same
        /// dynamic - the content of the produced data model changes (e.g. properties broadcast).
        /// </param>
        IDynamicModelPublisher RegisterDynamicModelPublisher(DynamicModelPublisherHandler publishHandler, DynamicModelPublisherHandler unpublishHandler, DynamicPublicationUsage publicationUsage);

        /// <summary>
        /// Unregister all the dynamic model publishers
        /// </summary>
        void UnregisterAllDynamicModelPublishers();
    }
}
