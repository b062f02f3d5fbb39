using System;
using System.Reflection;
using System.Xml.Serialization;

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

		/// <summary>
		/// For the XML serializer, which writes a measure's software versions with it (the OTDR XML
		/// files of 217's FileConverter.XmlSave and XmlLoad): no name and no version.
		/// </summary>
		public AssemblyInformation ()
			: this (string.Empty, null)
		{
		}

		/// <summary>The component's name; set by the XML serializer only.</summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ("value");
				}
				this.name = value;
			}
		}

		[XmlIgnore]
		public Version Version
		{
			get { return this.version; }
		}

		/// <summary>The version as the XML serializer writes and reads it ("1.2.3.4"); empty for none.</summary>
		/// <summary>The file version (AssemblyFileVersionAttribute) of the assembly; null when unknown.</summary>
		[XmlIgnore]
		public Version FileVersion { get; set; }

		/// <summary>
		/// The name under which the OLM model (207) sets and reads it (there the assembly's full name).
		/// </summary>
		[XmlIgnore]
		public string AssemblyName
		{
			get { return this.Name; }
			set { this.Name = value; }
		}

		// The product of the assembly and its informational version, as the OLM model (207) records them.
		public string ProductName { get; set; }

		[XmlIgnore]
		public Version ProductVersion { get; set; }

		[XmlElement ("Version")]
		public string VersionText
		{
			get { return this.version == null ? string.Empty : this.version.ToString (); }
			set { this.version = string.IsNullOrEmpty (value) ? null : new Version (value); }
		}

		/// <summary>Simple name and version of the assembly.</summary>
		public static AssemblyInformation GetAssemblyInformation (Assembly assembly)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException ("assembly");
			}
			AssemblyName assemblyName = assembly.GetName ();
			AssemblyFileVersionAttribute fileVersion = (AssemblyFileVersionAttribute) Attribute.GetCustomAttribute (assembly, typeof (AssemblyFileVersionAttribute));
			return new AssemblyInformation (assemblyName.Name, assemblyName.Version) { FileVersion = fileVersion == null ? null : new Version (fileVersion.Version) };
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
