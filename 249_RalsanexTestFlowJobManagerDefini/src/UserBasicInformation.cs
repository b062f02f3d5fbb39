using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An extension for IUserBasicInformation interface. This wil enable accessing the property of IUserBasicInformation
    /// without the instantiating object explicilty to the interface.
    /// </summary>
    public static class UserBasicInformationExtensions
    {
        /// <summary>
        /// Returns the full name of the operator if the name exists. Else returns the username
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static string GetOperatorName(this IUserBasicInformation user)
        {
            // Both names must be non-empty; otherwise UserId is used, even when one of the names
            // is present.
            if (!String.IsNullOrEmpty(user.FirstName) && !String.IsNullOrEmpty(user.LastName))
                return user.FirstName + " " + user.LastName;

            return user.UserId;
        }

        /// <summary>
        /// Returns whether the operator name of the user matches the given name, ignoring case
        /// </summary>
        /// <param name="user"></param>
        /// <param name="operatorToCompare"></param>
        /// <returns></returns>
        public static bool IsOperator(this IUserBasicInformation user, string operatorToCompare)
        {
            // A null user never matches. A null user elsewhere in GetOperatorName would throw.
            if (user == null)
                return false;

            // Compares the derived display name, so "Ann Lee" matches "ann lee", but a user
            // without both names is compared by UserId.
            return String.Compare(user.GetOperatorName(), operatorToCompare, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
    }

    /// <summary>
    /// Serializable so instances can be copied or stored with binary serialization.
    /// </summary>
    [Serializable]
    public class UserBasicInformation : IUserBasicInformationInternal, IUserBasicInformation
    {
        public string UserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
