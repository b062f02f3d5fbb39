using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// The CDMeasure items of a measure list; OpticalData builds it over a live filtered view.
	/// </summary>
	public class CDMeasureCollection : Collection<CDMeasure>
	{
		public CDMeasureCollection ()
		{}

		public CDMeasureCollection (IList<CDMeasure> list)
			: base (list)
		{}
	}
}
