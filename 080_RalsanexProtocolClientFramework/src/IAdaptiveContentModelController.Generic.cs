namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The model side of an adaptive content of a given content type.
    /// </summary>
    public interface IAdaptiveContentModelController<TContent> : IAdaptiveContentModelController, IAdaptiveContentContainer<TContent> where TContent : class, IAdaptiveContent
    {
    }
}
