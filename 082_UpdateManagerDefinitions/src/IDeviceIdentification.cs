/*
 * An internal contract that reports the current device type as a string.
 */
namespace UpdateManager.Definitions
{
    interface IDeviceIdentification
    {
        string GetCurrentDeviceType();
    }
}
