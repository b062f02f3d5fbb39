/*
 * Names the per-wavelength threshold columns. After the wavelength column, each of seven checks
 * (splice, connector, reflectance, fiber section attenuation, span loss, span length, span ORL)
 * gets an Applied, Fail and Warning triple. The ordinal is therefore 1 + 3 × check + part; for
 * example, SpanLossFail is 1 + 3 × 4 + 1 = 14.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum OtdrApplicationThreshold
	{
		OtdrThresholdWavelength,
		OtdrThresholdSpliceLossApplied,
		OtdrThresholdSpliceLossFail,
		OtdrThresholdSpliceLossWarning,
		OtdrThresholdConnectorLossApplied,
		OtdrThresholdConnectorLossFail,
		OtdrThresholdConnectorLossWarning,
		OtdrThresholdReflectanceApplied,
		OtdrThresholdReflectanceFail,
		OtdrThresholdReflectanceWarning,
		OtdrThresholdFiberSectionAttApplied,
		OtdrThresholdFiberSectionAttFail,
		OtdrThresholdFiberSectionAttWarning,
		OtdrThresholdSpanLossApplied,
		OtdrThresholdSpanLossFail,
		OtdrThresholdSpanLossWarning,
		OtdrThresholdSpanLengthApplied,
		OtdrThresholdSpanLengthFail,
		OtdrThresholdSpanLengthWarning,
		OtdrThresholdSpanOrlApplied,
		OtdrThresholdSpanOrlFail,
		OtdrThresholdSpanOrlWarning
	}
}
