namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The layout side of an adaptive content of a given content type.
    /// </summary>
    public interface IAdaptiveContentLayoutController<TContent> : IAdaptiveContentLayoutController, IAdaptiveContentContainer<TContent> where TContent : class, IAdaptiveContent
    {
    }
}
