/*
 * An internal delegate that takes an original file path and a new name and returns void.
 */
namespace Ralsanex.FastReporter.HostApplication.Helper_Classes
{
    internal delegate void AddFileHandler(string originalFilePath, string newName);
}
