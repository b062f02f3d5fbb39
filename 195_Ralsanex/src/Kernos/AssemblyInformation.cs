using System;
using System.Reflection;

namespace Ralsanex.Kernos
{
	/// <summary>
	/// Name and version of a software component that took part in a measure
	/// (Measure.SoftwareVersions).
	/// </summary>
	[Serializable]
	public class AssemblyInformation : ICloneable
	{
		private string name;
		private Version version;

		public AssemblyInformation (string name, Version version)
		{
			if (name == null)
			{
				throw new ArgumentNullException ("name");
			}
			this.name = name;
			this.version = version;
		}

		public string Name
		{
			get { return this.name; }
		}

		public Version Version
		{
			get { return this.version; }
		}

		/// <summary>Simple name and version of the assembly.</summary>
		public static AssemblyInformation GetAssemblyInformation (Assembly assembly)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException ("assembly");
			}
			AssemblyName assemblyName = assembly.GetName ();
			return new AssemblyInformation (assemblyName.Name, assemblyName.Version);
		}

		public virtual object Clone ()
		{
			return this.MemberwiseClone ();
		}

		public override string ToString ()
		{
			return this.name + " " + this.version;
		}
	}
}
