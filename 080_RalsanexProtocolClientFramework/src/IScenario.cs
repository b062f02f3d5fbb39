namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A scenario unit.
    /// </summary>
    public interface IScenario : IClientUnit, IScenarioBrowser
    {
    }
}
