/*
 * Names the section table columns: fiber, wavelength, number, comment, lengths, and attenuation
 * per direction, average, average of averages, maximum and minimum.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum OtdrSectionTable
	{
		OtdrSectionFiberId,
		OtdrSectionWavelength,
		OtdrSectionNumber,
		OtdrSectionComment,
		OtdrSectionLength,
		OtdrSectionCumulativeLength,
		OtdrSectionAttenuationAB,
		OtdrSectionAttenuationBA,
		OtdrSectionAttenuationAverage,
		OtdrSectionAverageOfAverageAttenuation,
		OtdrSectionAttenuationMaximum,
		OtdrSectionAttenuationMinimum
	}
}
