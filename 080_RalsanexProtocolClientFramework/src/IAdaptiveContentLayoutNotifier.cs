namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API offered by a container that produces layout updates.
    /// </summary>
    public interface IAdaptiveContentLayoutNotifier
    {
        /// <summary>
        /// Sets the layout listener. It allows to notify the layout listener about updates.
        /// </summary>
        /// <param name="listener">The listener object to notify when layout updates occur.</param>
       void SetListener(IAdaptiveContentLayoutListener listener);
    }
}
