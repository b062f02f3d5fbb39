using System;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    /// <summary>
    /// Thrown when no valid token can be had for the signed-in user: the user counts as signed out.
    /// </summary>
    [Serializable]
    public sealed class UserUnauthenticatedException : Exception
    {
        public UserUnauthenticatedException()
            : base("The user is not authenticated.")
        {
        }
    }
}
