/*
 * Two-valued choice between a main and a reference measurement; Main is 0.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
	internal enum EnumSelectedMeasurementType
	{
		Main,
		Reference
	}
}
