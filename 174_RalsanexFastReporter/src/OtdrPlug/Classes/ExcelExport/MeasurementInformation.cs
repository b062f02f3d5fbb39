/*
 * Names the measurement info columns: wavelength, IOR, pulse and backscatter.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum MeasurementInformation
	{
		OtdrMeasInfoWavelength,
		OtdrMeasInfoIor,
		OtdrMeasInfoPulse,
		OtdrMeasInfoBackscatter
	}
}
