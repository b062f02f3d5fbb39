using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Represents a strongly typed collection of LaserManifest objects.
	/// </summary>
	[Serializable]
	public class LaserManifestCollection : Collection<LaserManifest>, ICloneable
	{
		/// <summary>
		/// Constructs a collection. This collection is addressable by zero-based integer indices.
		/// </summary>
		public LaserManifestCollection() : base()
		{
		}

		/// <summary>
		/// Constructs a collection around a another list of laser manifests.
		/// </summary>
		/// <param name="list">A list of laser manifests.</param>
		public LaserManifestCollection(IList<LaserManifest> list) : base(list)
		{
		}

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// Items are cloned individually so that the copy does not share LaserManifest
			// instances. Null entries are kept as null.
			LaserManifestCollection copy = new LaserManifestCollection();
			foreach (LaserManifest item in this.Items)
			{
				if (item != null)
					copy.Add((LaserManifest) item.Clone());
				else
					copy.Add(item);
			}
			return copy;
		}


		#endregion
	}
}
