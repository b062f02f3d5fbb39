/*
 * Enumerates template fill kinds, and the value formats that decide which reference-cell styling a
 * filled cell copies.
 */
namespace Ralsanex.FastReporter.AsposeReports
{
	internal enum FillType
	{
		All = 0,
		SingleCell = 1,
		MultipleCellHorizontal = 2,
		MultipleCellVertical = 3,
		MultipleCellRangeVertical = 4,
		Block = 5,
		BlockWithMultiRowColumn = 6,
		BlockWithMultiRow = 7
	}

	public enum FormatType
	{
		Double = 0,
		Int = 1,
		String = 2,
		Font = 3,
		None = 4
	}
}
