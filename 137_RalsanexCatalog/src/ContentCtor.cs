namespace Ralsanex.Catalog
{
    /// <summary>
    /// Creates the content of an owner for a content id (ContentFactory calls it).
    /// </summary>
    /// <param name="contentOwner">The content owner.</param>
    /// <param name="contentId">The content id.</param>
    public delegate object ContentCtor(object contentOwner, object contentId);
}
