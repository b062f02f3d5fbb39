/*
 * Names the match list columns; MatchIdListAll has the same names with FiberId second.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	public enum MatchIdList
	{
		Id,
		MatchId,
		FiberId
	}
}
