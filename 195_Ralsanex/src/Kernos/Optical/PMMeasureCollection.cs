using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// The PMMeasure items of a measure list; OpticalData builds it over a live filtered view.
	/// </summary>
	public class PMMeasureCollection : Collection<PMMeasure>
	{
		public PMMeasureCollection ()
		{}

		public PMMeasureCollection (IList<PMMeasure> list)
			: base (list)
		{}
	}
}
