namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Creates a scenario.
    /// </summary>
    internal interface IScenarioCreator : IClientUnitCreator<IScenario>
    {
    }
}
