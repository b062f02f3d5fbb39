/*
 * Loads assemblies for the extension manager, by file path with Assembly.LoadFrom or by name with
 * Assembly.Load.
 */
using System.Security.Policy;
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class FileAssemblyLoader : IAssemblyLoader
    {
        public Assembly Load(string codeBase)
        {
            return Assembly.LoadFrom(codeBase);
        }

        public Assembly Load(AssemblyName assemblyRef)
        {
            return Assembly.Load(assemblyRef);
        }
    }
}
