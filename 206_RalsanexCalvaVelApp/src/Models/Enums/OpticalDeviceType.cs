namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum OpticalDeviceType
    {
        OpticalTerminal
    }
}
