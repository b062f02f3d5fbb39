/*
 * General-information column identifiers, running from file and job details through test settings
 * and span results to thresholds and file status.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrGeneralInformation
	{
		FileId,
		MatchId,
		TestDate,
		TestTime,
		FileName,
		JobId,
		Customer,
		Company,
		OperatorA,
		OperatorB,
		Comments,
		FiberId,
		CableId,
		LocationA,
		LocationB,
		UnitModel,
		UnitSerialNo,
		DistanceUnit,
		WaveLength,
		Range,
		Pulse,
		Duration,
		Resolution,
		HighResolution,
		HelixFactor,
		SpanLength,
		SpanLengthStatus,
		SpanLoss,
		SpanLossStatus,
		AverageLoss,
		AverageSpliceLoss,
		MaximumSpliceLoss,
		SpanOrl,
		SpanOrlStatus,
		Ior,
		BackScatter,
		SpliceLossThreshold,
		ReflectanceThreshold,
		EndOfFiberThreshold,
		FileStatus,
		/// <summary>
		/// As the last member, FileStatusIcon has value 40, counting from FileId at 0.
		/// </summary>
		FileStatusIcon
	}
}
