namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The scenario manager activated when no scenario manager of the director is.
    /// </summary>
    public interface IDefaultScenarioManager : IClientUnitController
    {
    }
}
