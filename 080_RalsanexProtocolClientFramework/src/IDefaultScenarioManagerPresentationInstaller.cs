namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Installs the presentation of the default scenario manager.
    /// </summary>
    public interface IDefaultScenarioManagerPresentationInstaller : IUnitPresentationInstaller
    {
    }
}
