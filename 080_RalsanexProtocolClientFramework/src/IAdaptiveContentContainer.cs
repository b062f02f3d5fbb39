namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API for containing an AdaptiveContent instance to handle its activities based on the presence of ModelControllers that depend on it.
    /// </summary>
    /// <remarks>The adaptive content's container decides the creation, initialization, and uninitialization of the content instance.</remarks>
    /// <typeparam name="TContent">The type of the concrete AdaptiveContent to manage.</typeparam>
    public interface IAdaptiveContentContainer<TContent> where TContent : class, IAdaptiveContent
    {
        /// <summary>
        /// Gets the AdaptiveContent instance managed by this Container.
        /// </summary>
        TContent Content { get; }
    }
}
