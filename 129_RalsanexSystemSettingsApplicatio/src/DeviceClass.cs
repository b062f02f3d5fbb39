/*
 * Device categories; All is 0, the default value, and Bluetooth is 1.
 */
namespace Ralsanex.SystemSettingsApplication
{
    public enum DeviceClass
    {
        All,
        Bluetooth
    }
}
