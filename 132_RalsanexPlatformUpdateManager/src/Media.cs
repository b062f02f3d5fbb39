/*
 * Two kinds of media: a location the user gives, or any other.
 */
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public enum Media
    {
        UserGivenLocation,
        Other
    }
}
