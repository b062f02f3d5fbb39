using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Standard job property names; EnsureValidKey also maps their space-free spellings onto them.
    /// </summary>
    public static class DefaultPropertyKeys
    {
        public const string Job = "Job";
        public const string JobId = "JobId";
        public const string Company = "Company";
        public const string Customer = "Customer";
        public const string OperatorA = "Operator A";
        public const string OperatorB = "Operator B";
        public const string LocationA = "Location A";
        public const string LocationB = "Location B";
        public const string DueDate = "Due Date";

        /// <summary>
        /// JobId is not listed, so it is matched only through exact keys in other code, not by
        /// EnsureValidKey.
        /// </summary>
        public static string[] AllKeys = new string[]
        {
            DefaultPropertyKeys.Job, Company,
            Customer, OperatorA, OperatorB, LocationA,
            LocationB, DueDate
        };

        private static Dictionary<string, string> keysDict;

        public static string EnsureValidKey(string key, bool throwIfInvalid)
        {
            // The following won't preserve localization, but if the key
            // cannot be found let it go through ... or, if desired, let it throw.

            // If the key passed in is exactly right then we don't need to go any further
            if (AllKeys.Contains(key))
                return key;

            // Case-insensitive lookup, e.g. "duedate" maps to "Due Date"; a null key throws here.
            if (keysDict.ContainsKey(key))
            {
                return keysDict[key];
            }

            // Unknown keys give an empty string unless throwIfInvalid is set.
            return !throwIfInvalid ? string.Empty : throw new ArgumentException("DefaultPropertyKey");
        }

        static DefaultPropertyKeys()
        {
            keysDict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                { "OperatorA", OperatorA },
                { "OperatorB", OperatorB },
                { "LocationA", LocationA },
                { "LocationB", LocationB },
                { "DueDate", DueDate }
            };
        }
    }
}
