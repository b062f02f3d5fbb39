namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The model container of a scenario manager.
    /// </summary>
    public interface IScenarioManagerModelContainer : IModelContainer
    {
    }
}
