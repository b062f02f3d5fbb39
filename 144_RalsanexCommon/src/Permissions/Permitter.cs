/*
 * Ensures one runtime permission is granted: it checks the status, asks only when not granted, and
 * throws PermissionsDeniedException if the answer is still not a grant. TryPermit turns that
 * denial into false.
 */
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsanex.Common.Permissions
{
    using Plugin.Permissions.Abstractions;

    public class Permitter : IPermitter
    {
        private readonly IPermissions _permissions;

        public Permitter(IPermissions permissions)
        {
            _permissions = permissions;
        }

        public async Task Permit(PermissionGroup permissionGroup)
        {
            // The cast goes by underlying numeric value, so each group maps to the Permission with
            // the same number.
            var permission = (Permission)permissionGroup;

            var status = await _permissions.CheckPermissionStatusAsync(permission);

            if (status != PermissionStatus.Granted)
            {
                var permissions = await RequestPermissionsAsync(permission);
                // The indexer throws KeyNotFoundException if the result lacks the requested
                // permission.
                if (permissions[permission] != PermissionStatus.Granted)
                {
                    throw new PermissionsDeniedException($"{permissionGroup} permissions were denied.");
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the request is made.
        /// </summary>
        protected async virtual Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(Permission permission)
        {
            return await _permissions.RequestPermissionsAsync(permission);
        }

        public async Task<bool> TryPermit(PermissionGroup permission)
        {
            try
            {
                await this.Permit(permission);
            }
            catch (PermissionsDeniedException e)
            {
                Console.WriteLine("IPermitter: " +  e.Message);
                return false;
            }

            return true;
        }
    }
}
