/*
 * Declares reading a named file's content as a single string.
 */
namespace Ralsanex.Opm.MobileApp.Models.Resources
{
    public interface IResourceRepository
    {
        string GetFileContent(string filename);
    }
}
