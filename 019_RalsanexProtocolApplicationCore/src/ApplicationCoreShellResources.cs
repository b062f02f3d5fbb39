namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the client resources of the application core shell
    /// </summary>
    public sealed class ApplicationCoreShellResources : ApplicationCoreResources, IApplicationCoreShellResourcesCtrl
    {
    }
}
