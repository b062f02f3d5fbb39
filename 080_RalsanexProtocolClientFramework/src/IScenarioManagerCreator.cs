namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Creates a scenario manager.
    /// </summary>
    internal interface IScenarioManagerCreator : IClientUnitCreator<IScenarioManager>
    {
    }
}
