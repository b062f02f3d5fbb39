namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// A portal that takes its rules before the first resource is acquired.
    /// </summary>
    public interface IConfigurableResourcePortal : ITraversableResourcePortal, IRuleConfiguration
    {
    }
}
