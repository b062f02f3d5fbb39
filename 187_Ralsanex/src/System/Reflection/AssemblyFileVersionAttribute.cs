/*
 * Defines a sealed attribute, allowed once per assembly, that stores its version string unchecked
 * and returns it unchanged.
 */
namespace System.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    sealed class AssemblyFileVersionAttribute : Attribute
    {
        readonly string version;

        public AssemblyFileVersionAttribute(string version)
        {
            this.version = version;
        }

        public string Version => version;
    }
}
