/*
 * Names the cable information columns: test date, fiber type and count, and for each end the
 * operator, location, unit model, serial number and calibration date, then the units.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	internal enum CableInformation
	{
		CableTestDate,
		CableFiberType,
		CableNumberofFiber,
		CableOperatorA,
		CableLocationA,
		CableUnitModelA,
		CableUnitSerialNoA,
		CableCalibrationDateA,
		CableOperatorB,
		CableLocationB,
		CableUnitModelB,
		CableUnitSerialNoB,
		CableCalibrationDateB,
		CableDistanceUnit,
		CablePulseUnit
	}
}
