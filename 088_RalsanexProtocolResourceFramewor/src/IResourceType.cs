namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// Identifies a kind of resource. Rules, filters and id counters key on it through Equals and
    /// GetHashCode.
    /// </summary>
    public interface IResourceType
    {
    }
}
