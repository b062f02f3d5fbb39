namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Browses a scenario's service access.
    /// </summary>
    public interface IScenarioBrowser : IClientUnitBrowser
    {
    }
}
