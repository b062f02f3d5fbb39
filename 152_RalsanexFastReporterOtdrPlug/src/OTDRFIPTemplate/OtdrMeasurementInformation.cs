/*
 * Per-measurement column identifiers that repeat many general-information settings and results,
 * adding a graph and pass/fail entries.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrMeasurementInformation
	{
		FileId,
		MeasurementId,
		MatchId,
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
		/// <summary>
		/// OtdrGraph has value 24, counting from FileId at 0.
		/// </summary>
		OtdrGraph,
		MeasurePassFailStatus,
		PassFailStatusIcon
	}
}
