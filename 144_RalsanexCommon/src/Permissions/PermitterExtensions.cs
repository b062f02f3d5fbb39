using System.Threading.Tasks;

namespace Ralsanex.Common.Permissions
{
    public static class PermitterExtensions
    {
        /// <summary>
        /// True when the location permission while the app is in use is granted.
        /// </summary>
        public static Task<bool> PermitLocationWhenInUse(this IPermitter permitter)
            => permitter.TryPermit(PermissionGroup.LocationWhenInUse);

        public static Task<bool> PermitStorageWrite(this IPermitter permitter)
            => permitter.TryPermit(PermissionGroup.Storage);
    }
}
