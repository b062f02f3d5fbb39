namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum FeederCalibrationState
    {
        Missing,
        Valid,
        Expired
    }
}
