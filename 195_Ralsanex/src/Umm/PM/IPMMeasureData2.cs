/*
 * Extends the measure data with minimum and maximum loss readings.
 */
using Ralsanex.Umm.Olts;
using Ralsanex.Umm;

namespace Ralsanex.Umm.PM
{
	internal interface IPMMeasureData2 : IPMMeasureData
	{
		IPowerValue MinLoss { get; }
		IPowerValue MaxLoss { get; }
	}
}
