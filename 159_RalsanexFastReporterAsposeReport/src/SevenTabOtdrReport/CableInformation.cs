/*
 * Numbers 14 cable fields, 0x00 to 0x0d: test date, fiber type and count, five matching fields
 * suffixed A, the same five suffixed B, and the distance unit.
 */
namespace Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport
{
    enum CableInformation
    {
        CableTestDate = 0x00,
        CableFiberType = 0x01,
        CableNumberofFiber = 0x02,
        CableOperatorA = 0x03,
        CableLocationA = 0x04,
        CableUnitModelA = 0x05,
        CableUnitSerialNoA = 0x06,
        CableCalibrationDateA = 0x07,
        CableOperatorB = 0x08,
        CableLocationB = 0x09,
        CableUnitModelB = 0x0a,
        CableUnitSerialNoB = 0x0b,
        CableCalibrationDateB = 0x0c,
        CableDistanceUnit = 0x0d,
    }
}
