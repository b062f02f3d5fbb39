namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// An adaptive content that another one depends on.
    /// </summary>
    public interface IAdaptiveContentDependency : IAdaptiveContent, IAdaptiveContentDependentNotifier
    {
    }
}
