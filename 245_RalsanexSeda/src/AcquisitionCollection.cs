using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
	/// <summary>
	/// The acquisitions of a measurement (SedaData.AcquisitionCollection), in acquisition order.
	/// </summary>
	public class AcquisitionCollection : Collection<Acquisition>, ICloneable
	{
		public object Clone()
		{
			// Nulls are kept so the copy has the same count and order.
			AcquisitionCollection clone = new AcquisitionCollection();
			foreach (Acquisition acquisition in this.Items)
			{
				clone.Add((Acquisition)acquisition?.Clone());
			}
			return clone;
		}
	}
}
