namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the presentation of a scenario manager.
    /// </summary>
    public interface IScenarioManagerPresentationInstaller : IUnitPresentationInstaller
    {
    }
}
