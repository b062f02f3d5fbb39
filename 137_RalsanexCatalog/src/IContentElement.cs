namespace Ralsanex.Catalog
{
    /// <summary>
    /// Content element interface
    /// </summary>
    public interface IContentElement
    {
        /// <summary>
        /// Content element factory.
        /// </summary>
        IContentFactory ContentFactory { get; set; }
    }
}
