/*
 * Contract for requesting a permission group; TryPermit reports the outcome as a bool.
 */
using System.Threading.Tasks;

namespace Ralsanex.Common.Permissions
{
    public interface IPermitter
    {
        Task Permit(PermissionGroup permissionGroup);
        Task<bool> TryPermit(PermissionGroup permissionGroup);
    }
}
