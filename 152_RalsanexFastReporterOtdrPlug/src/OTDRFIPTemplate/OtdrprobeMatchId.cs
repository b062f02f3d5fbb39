/*
 * Four column identifiers, Id through PassFailStatus, valued 0 to 3.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrprobeMatchId
	{
		Id,
		MatchId,
		PassFailStatusIcon,
		PassFailStatus
	}
}
