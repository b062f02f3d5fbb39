/*
 * Describes one extension to load; the manager prefers AssemblyFullName over AssemblyPath.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public class ApplicationExtensionInfo
    {
        public string AssemblyPath;
        public string ExtensionClassName;
        public string AssemblyFullName;
    }
}
