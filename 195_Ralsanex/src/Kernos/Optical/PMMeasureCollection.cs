using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// The PMMeasure items of a measure list; OpticalData builds it over a live filtered view.
	/// </summary>
	public class PMMeasureCollection : Collection<PMMeasure>, ICloneable
	{
		public PMMeasureCollection ()
		{}

		public PMMeasureCollection (IList<PMMeasure> list)
			: base (list)
		{}

		/// <summary>A collection of clones of the measures.</summary>
		public object Clone ()
		{
			PMMeasureCollection clone = new PMMeasureCollection ();
			foreach (PMMeasure measure in this)
			{
				clone.Add (measure == null ? null : (PMMeasure) measure.Clone ());
			}
			return clone;
		}

		/// <summary>The measure at <paramref name="index"/>, or null when the collection holds no measure there.</summary>
		public PMMeasure FindByIndex (int index)
		{
			return index >= 0 && index < this.Count ? this[index] : null;
		}
	}
}
