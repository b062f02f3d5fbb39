/*
 * Declares an internal assembly-level attribute in the System.Reflection namespace that keeps a
 * version string given to its constructor and exposes it read-only.
 */
using System;

namespace System.Reflection
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    sealed class AssemblyFileVersionAttribute : Attribute
    {
        private readonly string version;

        public AssemblyFileVersionAttribute(string version)
        {
            this.version = version;
        }

        public string Version
        {
            get { return version; }
        }
    }
}
