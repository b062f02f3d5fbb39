using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos
{
	/// <summary>
	/// The software components of a measure, at most one entry per component name.
	/// </summary>
	[Serializable]
	public class AssemblyInformationCollection : Collection<AssemblyInformation>, ICloneable, ISerializableInfo
	{
		public AssemblyInformationCollection ()
		{
		}

		/// <summary>Reads the names, versions and file versions GetObjectData wrote (a measure's native file).</summary>
		[CLSCompliant (false)]
		protected AssemblyInformationCollection (ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			string[] names = (string[]) info.GetValue ("names", typeof (string[]));
			string[] versions = (string[]) info.GetValue ("versions", typeof (string[]));
			string[] fileVersions = new string[names.Length];
			try
			{
				fileVersions = (string[]) info.GetValue ("fileVersions", typeof (string[]));
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// A file written with names and versions only keeps no file versions.
			}
			for (int index = 0; index < names.Length; index++)
			{
				this.Add (new AssemblyInformation (names[index], string.IsNullOrEmpty (versions[index]) ? null : new Version (versions[index]))
				{ FileVersion = string.IsNullOrEmpty (fileVersions[index]) ? null : new Version (fileVersions[index]) });
			}
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			string[] names = new string[this.Count];
			string[] versions = new string[this.Count];
			string[] fileVersions = new string[this.Count];
			for (int index = 0; index < this.Count; index++)
			{
				names[index] = this[index].Name;
				versions[index] = this[index].Version == null ? string.Empty : this[index].Version.ToString ();
				fileVersions[index] = this[index].FileVersion == null ? string.Empty : this[index].FileVersion.ToString ();
			}
			info.AddValue ("names", names);
			info.AddValue ("versions", versions);
			info.AddValue ("fileVersions", fileVersions);
		}

		/// <summary>
		/// Replaces the entry of the same name (compared without case), or adds the information
		/// when the component is not listed yet.
		/// </summary>
		public void UpdateAssemblyInformation (AssemblyInformation information)
		{
			if (information == null)
			{
				throw new ArgumentNullException ("information");
			}
			for (int index = 0; index < this.Count; index++)
			{
				if (string.Equals (this[index].Name, information.Name, StringComparison.OrdinalIgnoreCase))
				{
					this[index] = information;
					return;
				}
			}
			this.Add (information);
		}

		public virtual object Clone ()
		{
			AssemblyInformationCollection collection = new AssemblyInformationCollection ();
			foreach (AssemblyInformation item in this)
			{
				collection.Add ((AssemblyInformation) item.Clone ());
			}
			return collection;
		}
	}
}
