namespace Ralsanex.Catalog
{
    /// <summary>
    /// Content factory interface.
    /// </summary>
    public interface IContentFactory
    {
        /// <summary>
        /// Create a content element for a given content owner object and content id.
        /// </summary>
        /// <param name="contentOwner">The content owner.</param>
        /// <param name="contentId">The content id.</param>
        /// <returns>The content element.</returns>
        object CreateContent(object contentOwner, object contentId);
    }
}
