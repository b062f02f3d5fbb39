namespace Ralsanex.Protocol.Resource.FrameworkTypes
{
    /// <summary>
    /// An acquired resource whose children can be reached by id.
    /// </summary>
    public interface ITraversableAcquiredResource : IAcquiredResource, ITraversableResourceTreeItem
    {
    }
}
