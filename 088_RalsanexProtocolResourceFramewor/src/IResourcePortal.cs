namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// The root of a resource tree: the acquirer that has no parent.
    /// </summary>
    public interface IResourcePortal : IResourceAcquirer
    {
    }
}
