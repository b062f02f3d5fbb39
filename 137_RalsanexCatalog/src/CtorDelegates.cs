namespace Ralsanex.Catalog
{
    /// <summary>
    /// Creates a presenter for a content and its models.
    /// </summary>
    /// <param name="content">The content.</param>
    /// <param name="models">The models.</param>
    public delegate IPresenter PresenterCtor(object content, params object[] models);

    /// <summary>
    /// Creates a service model.
    /// </summary>
    public delegate object ServiceModelCtor();

    /// <summary>
    /// Creates a view.
    /// </summary>
    public delegate object ViewCtor();
}
