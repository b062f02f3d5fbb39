using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Renderer.Otdr.Models
{
	/// <summary>
	/// One cell of an event or fibre-section details table: the formatted value (with and without its unit), its
	/// verdict, the event it belongs to, and whether that event lies inside the span.
	/// </summary>
	public class DetailData
	{
		public Event OtdrEvent { get; set; }

		public string FormattedValue { get; set; }

		public string FormattedValueWithUnit { get; set; }

		public MeasureState State { get; set; }

		public bool SpanIncluded { get; set; }
	}
}
