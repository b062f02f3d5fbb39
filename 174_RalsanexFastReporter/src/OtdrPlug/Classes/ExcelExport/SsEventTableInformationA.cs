/*
 * Names the event table columns for variant A: identifiers, position, direction and wavelength,
 * then length, loss and reflectance each with Verdict and Significant companions, distance units
 * and the trace filename.
 */
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum SsEventTableInformationA
	{
		SsType,
		Eventposition,
		Direction,
		Wavelength,
		AssNumber,
		UniqueId,
		MeasurementId,
		Length,
		LengthVerdict,
		LengthSignificant,
		DistanceUnitA,
		DistanceUnitB,
		Loss,
		LossVerdict,
		LossSignificant,
		Reflectance,
		ReflectanceVerdict,
		ReflectanceSignificant,
		SsDescription,
		SsTraceFilename
	}
}
