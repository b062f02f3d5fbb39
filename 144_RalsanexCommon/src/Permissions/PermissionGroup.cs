/*
 * Permission categories that can be requested through IPermitter; Unknown is zero, so
 * default(PermissionGroup) names no group.
 */
namespace Ralsanex.Common.Permissions
{
    public enum PermissionGroup
    {
        Unknown = 0,
        Calendar,
        Camera,
        Contacts,
        Location,
        Microphone,
        Phone,
        Photos,
        Reminders,
        Sensors,
        Sms,
        Storage,
        Speech,
        LocationAlways,
        LocationWhenInUse,
        MediaLibrary
    }
}
