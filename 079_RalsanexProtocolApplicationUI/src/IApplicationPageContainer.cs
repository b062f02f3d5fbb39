namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A page that creates and holds application controls.
    /// </summary>
    public interface IApplicationPageContainer<TFactoryProvider> : IApplicationPage, IApplicationControlCreator<TFactoryProvider>
        where TFactoryProvider : IApplicationControlFactoryProvider
    {
    }
}
