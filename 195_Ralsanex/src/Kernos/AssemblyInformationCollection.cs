using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos
{
	/// <summary>
	/// The software components of a measure, at most one entry per component name.
	/// </summary>
	[Serializable]
	public class AssemblyInformationCollection : Collection<AssemblyInformation>, ICloneable
	{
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
