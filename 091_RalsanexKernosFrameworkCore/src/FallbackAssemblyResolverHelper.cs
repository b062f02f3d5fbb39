/*
 * Thin wrapper over Directory.Exists, File.Exists and Assembly.LoadFrom behind an interface, so
 * code that uses the interface can be given another implementation.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class FallbackAssemblyResolverHelper : IFallbackAssemblyResolverHelper
    {
        #region Callback Methods

        #region IFallbackAssemblyResolverHelper Members

        public bool CheckIfDirectoryExists(string path)
        {
            return System.IO.Directory.Exists(path);
        }

        public bool CheckIfFileExists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public System.Reflection.Assembly Load(string path)
        {
            // LoadFrom loads by file path into the load-from context.
            return System.Reflection.Assembly.LoadFrom(path);
        }

        #endregion IFallbackAssemblyResolverHelper Members

        #endregion Callback Methods

    }
}
