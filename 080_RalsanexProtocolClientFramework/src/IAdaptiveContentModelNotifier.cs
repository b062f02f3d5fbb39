namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API offered by a container that clients can use to receive Model updates about a specific AdaptiveContent instance.
    /// </summary>
    /// <seealso cref="IAdaptiveContentModelListener"/>
    public interface IAdaptiveContentModelNotifier
    {
        /// <summary>
        /// Sets the mondel listener.
        /// </summary>
        /// <param name="listener">The listener object to notify when AdaptiveContent updates occur.</param>
        void SetListener(IAdaptiveContentModelListener listener);
    }
}
