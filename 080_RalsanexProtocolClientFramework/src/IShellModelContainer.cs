namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Provides a specific API that applies only to the Shell's MAI to access the unit presentation objects.
    /// </summary>
    public interface IShellModelContainer: IModelContainer, IDirectorActivationModelBrowser, IUnitPresentationGroupActivatorModelBrowser
    {
        /// <summary>
        /// Sets the shell unit presentation activator.
        /// </summary>
        void SetUnitPresentationGroupActivator(IUnitPresentationGroupActivator unitPresentationGroupActivator);
    }
}
