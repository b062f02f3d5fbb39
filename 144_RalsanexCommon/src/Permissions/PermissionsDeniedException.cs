/*
 * Exception with the three standard constructors, thrown by Permitter when a permission is not
 * granted.
 */
namespace Ralsanex.Common.Permissions
{
    using System;

    public class PermissionsDeniedException : Exception
    {
        public PermissionsDeniedException() : base()
        {
        }

        public PermissionsDeniedException(string message)
            : base(message)
        {
        }

        public PermissionsDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
