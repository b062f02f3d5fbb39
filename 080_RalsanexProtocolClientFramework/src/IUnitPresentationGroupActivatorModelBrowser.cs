namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// IUnitPresentationGroupActivator accessor.
    /// </summary>
    public interface IUnitPresentationGroupActivatorModelBrowser
    {
        /// <summary>
        /// Gets the UnitPresentationGroupActivator.
        /// </summary>
        IUnitPresentationGroupActivator UnitPresentationGroupActivator { get; }
    }
}
