namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the presentation of the default director.
    /// </summary>
    public interface IDefaultDirectorPresentationInstaller : IUnitPresentationInstaller
    {
    }
}
