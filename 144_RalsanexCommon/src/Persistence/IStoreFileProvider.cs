/*
 * Contract for the directory where data stores are kept.
 */
namespace Ralsanex.Common.Persistence
{
    public interface IStoreFileProvider
    {
        string GetStoreDirectoryPath();
    }
}
