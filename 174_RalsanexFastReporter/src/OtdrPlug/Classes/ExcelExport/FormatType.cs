/*
 * Lists the value formats Double, Int and String, plus None.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	public enum FormatType
	{
		Double,
		Int,
		String,
		None
	}
}
