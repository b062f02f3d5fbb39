/*
 * Holds the overall verdict and per-layer results, each replaced through Set so that a changed
 * value notifies.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Ppm.Data
{
	public class TestResult : BindableObject
	{
		public Verdict Verdict
		{
			get { return Get<Verdict>(); }
			set { Set(value); }
		}

		public Collection<LayerResult> LayerResults
		{
			get { return Get<Collection<LayerResult>>(); }
			set { Set(value); }
		}
	}
}
