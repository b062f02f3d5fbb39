/*
 * Adds an extension that empties a directory by deleting its files and then its subdirectories
 * recursively, keeping the directory itself.
 */
using System.IO;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public static class ExtensionHelper
    {
        public static bool Empty(this DirectoryInfo directory)
        {
            // Any failure returns false from the catch, but files and folders deleted before it
            // stay deleted, so the directory can end up partly emptied.
            try
            {
                foreach (FileInfo file in directory.GetFiles()) file.Delete();
                foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
                return true;
            }
            catch
            {
                // do nothing                
                return false;
            }
        }
    }
}
