namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the presentation of a scenario.
    /// </summary>
    public interface IScenarioPresentationInstaller : IUnitPresentationInstaller
    {
    }
}
