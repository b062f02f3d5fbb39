namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface that allows to publish and unpublish model.
    /// </summary>
    public interface IDynamicModelPublisher
    {
        /// <summary>
        /// Publish the models
        /// </summary>
        void PublishModels();

        /// <summary>
        /// Unpublish the models.
        /// </summary>
        void UnpublishModels();
    }
}
