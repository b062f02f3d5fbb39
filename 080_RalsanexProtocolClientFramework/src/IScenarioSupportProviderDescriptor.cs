namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes a scenario support provider.
    /// </summary>
    public interface IScenarioSupportProviderDescriptor : IClientUnitSupportProviderDescriptor
    {
    }
}
