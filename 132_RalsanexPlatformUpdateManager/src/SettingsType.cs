/*
 * Two kinds of settings: software update, or a location the user gives.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum SettingsType
    {
        SoftwareUpdate,
        UserGivenLocation
    }
}
