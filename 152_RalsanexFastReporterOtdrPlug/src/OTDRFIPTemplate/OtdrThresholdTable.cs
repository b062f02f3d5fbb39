/*
 * Threshold columns: wavelength, seven limits suffixed F or f, the same seven suffixed W or w,
 * then measurement and file ids.
 */
namespace Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate
{
	public enum OtdrThresholdTable
	{
		WaveLength,
		SpliceLossF,
		ConnectorLossF,
		ReflectanceF,
		FiberSectionAttenuationF,
		SpanLengthF,
		SpanOrlf,
		SpanLossF,
		SpliceLossW,
		ConnectorLossW,
		ReflectanceW,
		FiberSectionAttenuationW,
		SpanLengthW,
		SpanOrlw,
		SpanLossW,
		MeasurementId,
		FileId
	}
}
