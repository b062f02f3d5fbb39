namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides the factories a page container creates its application controls with.
    /// </summary>
    public interface IApplicationControlFactoryProvider
    {
    }
}
