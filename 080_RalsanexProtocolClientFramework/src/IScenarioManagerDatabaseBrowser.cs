namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Browses the scenario managers of a director.
    /// </summary>
    internal interface IScenarioManagerDatabaseBrowser
    {
    }
}
