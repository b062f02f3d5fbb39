/*
 * Defines an internal attribute, applicable only to assemblies, that stores the version string
 * given to its constructor and exposes it read-only through Version.
 */
using System;

using Ralsanex.Kernos.Licensing.IpServiceCommunication;

namespace System.Reflection
{
    /// <summary>
    /// With AllowMultiple set to false, an assembly may carry this attribute at most once.
    /// </summary>
    [AttributeUsage (AttributeTargets.Assembly, AllowMultiple=false)]
    internal sealed class AssemblyFileVersionAttribute : Attribute
    {
        public AssemblyFileVersionAttribute(
            string version)
        {
            this.version = version;
        }

        public string Version 
        { 
            get 
            { 
                return this.version; 
            } 
        }

        private readonly string version;
    }
}
