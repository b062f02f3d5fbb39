/*
 * Event table column identifiers; values count from 0 in declaration order, so reordering changes
 * them.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrEventInformationTable
	{
		FileId,
		MeasurementId,
		MatchId,
		EventType,
		EventNo,
		Location,
		Loss,
		LossStatus,
		Reflectance,
		ReflectanceStatus,
		CumulativeLoss,
		Attenuation,
		AttenuationStatus
	}
}
