/*
 * Four calibration states with implicit values, NotDone as 0 through NotApplicable as 3.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum ECalibrationStatus
    {
        NotDone,
        Passed,
        Failed,
        NotApplicable
    }
}
