namespace Ralsanex.Catalog
{
    /// <summary>
    /// A client window based on a view model object.
    /// </summary>
    /// <typeparam name="TContent">The view model type.</typeparam>
    public class ClientWindow<TContent> : ClientWindow where TContent : class, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientWindow{TContent}"/> class.
        /// </summary>
        /// <param name="idSuffix">The id suffix.</param>
        public ClientWindow(string idSuffix)
            : base(null, idSuffix, true)
        {
        }

        /// <summary>
        /// Gets the window content.
        /// </summary>
        public override object Content
        {
            // The view model is created on first access and cached in the base field, so Options
            // and callers share one instance.
            get { return content ?? (content = new TContent()); }
        }

        /// <summary>
        /// Gets a typed content.
        /// </summary>
        public TContent TypedContent
        {
            // Never null in practice, since Content always returns a TContent.
            get { return Content as TContent; }
        }
    }
}
