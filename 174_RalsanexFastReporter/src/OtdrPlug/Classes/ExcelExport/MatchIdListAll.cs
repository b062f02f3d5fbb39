namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	/// <summary>
	/// Has the same three names as MatchIdList, but FiberId comes before MatchId, so the ordinal
	/// values differ.
	/// </summary>
	public enum MatchIdListAll
	{
		Id,
		FiberId,
		MatchId
	}
}
