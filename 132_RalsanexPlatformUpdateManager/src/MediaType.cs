/*
 * Same two values as Media: a user-given location or any other.
 */
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public enum MediaType
    {
        UserGivenLocation,
        Other
    }
}
