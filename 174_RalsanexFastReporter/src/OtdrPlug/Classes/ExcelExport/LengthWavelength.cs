/*
 * Names the per-wavelength event length, number, section, comment and cumulative section columns.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum LengthWavelength
	{
		OtdrEventLengthWavelength,
		OtdrEventNoWavelength,
		OtdrEventSectionWavelength,
		OtdrEventCommentWavelength,
		OtdrEventSectionCumulWavelength
	}
}
