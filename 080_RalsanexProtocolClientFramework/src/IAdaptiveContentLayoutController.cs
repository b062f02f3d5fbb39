namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The layout side of an adaptive content.
    /// </summary>
    public interface IAdaptiveContentLayoutController : IAdaptiveContentLayoutNotifier
    {
    }
}
