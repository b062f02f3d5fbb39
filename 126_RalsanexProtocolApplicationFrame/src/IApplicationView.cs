namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// A view built by a view builder: it wraps its controls with the given factory and tells when
    /// it is shown, hidden and closed.
    /// </summary>
    public interface IApplicationView<TViewItemFactory> : IApplicationViewItemContainer<TViewItemFactory>, IApplicationViewEvents
        where TViewItemFactory : IApplicationViewItemFactory
    {
    }
}
