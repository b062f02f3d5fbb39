namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum MeasurementStatus
    {
        Unknown,
        NoStatus,
        NotDone,
        Pass,
        Fail,
        Conflict,
        Undetermined,
        InvalidCalibration
    }
}
