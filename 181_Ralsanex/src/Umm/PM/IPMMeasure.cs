using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.PM
{
	/// <summary>
	/// An OLTS measure whose measure data are power meter readings (IPMMeasureData).
	/// </summary>
	public interface IPMMeasure : IOltsMeasure
	{
	}
}
