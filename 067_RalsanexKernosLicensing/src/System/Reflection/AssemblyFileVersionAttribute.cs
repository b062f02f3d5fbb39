/*
 * Internal attribute in the System.Reflection namespace that records one version string and may be
 * applied once per assembly.
 */
using System;

namespace System.Reflection
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	internal sealed class AssemblyFileVersionAttribute : Attribute
	{
		readonly string version;

		public AssemblyFileVersionAttribute(string version)
		{
			this.version = version;
		}

		public string Version { get { return this.version; } }
	}
}
