using System;

namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Describes how a given test performed.
    /// </summary>
    public class PassFailInfo : IEquatable<PassFailInfo>
    {
        string name;
        PassFail passFail;

        /// <summary>
        /// Initializes a new instance of the Ralsanex.Oltsx.Thresholds.PassFailInfo class.
        /// </summary>
        /// <param name="name">Test name</param>
        /// <param name="passFail">Pass/fail result</param>
        public PassFailInfo(string name, PassFail passFail)
        {
            this.name = name;
            this.passFail = passFail;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public PassFailInfo(PassFailInfo passFailInfo)
            : this(passFailInfo.Name, passFailInfo.PassFail) { }

        /// <summary>
        /// Gets the name of this test.
        /// </summary>
        public string Name { get { return string.IsNullOrEmpty(name) ? nameLookup.GetLookupName(nameLookupKey) : name; } }

        /// <summary>
        /// Gets or sets the pass/fail result of this test.
        /// </summary>
        public PassFail PassFail { get { return passFail; } set { passFail = value; } }

        internal INameLookup NameLookup
        {
            get { return nameLookup; }
            set
            {
                // Assigning the same lookup again does nothing, so the name is not re-keyed.
                if(nameLookup != value)
                {
                    string currentName = nameLookup != null ? Name : name;
                    nameLookup = value;
                    if(value != null)
                    {
                        // The key must be taken from the name before the name is cleared, since
                        // afterwards the name is only reachable through the lookup.
                        nameLookupKey = nameLookup.GetLookupKey(currentName);
                        name = null;
                    }
                    else
                        name = currentName;
                }
            }
        }
        internal int NameLookupKey { get { return nameLookupKey; } }

        INameLookup nameLookup;
        /// <summary>
        /// -1 means no lookup key has been assigned yet.
        /// </summary>
        int nameLookupKey = -1;

        /// <summary>
        /// Gets the hash code for this test result.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            string currentName = nameLookup != null ? Name : name;
            return currentName != null ? currentName.GetHashCode() : 0;
        }
        /// <summary>
        /// Check for equality between this Ralsanex.Oltsx.Thresholds.PassFailInfo object and an object of unspecified type.
        /// </summary>
        /// <param name="obj">Obj</param>
        /// <returns>True if all properties are equal, false if not.</returns>
        public override bool Equals(object obj)
        {
            // A null or non-PassFailInfo argument becomes null here and compares unequal.
            return Equals(obj as PassFailInfo);
        }
        /// <summary>
        /// Check for equality between this Ralsanex.Oltsx.Thresholds.PassFailInfo object and another Ralsanex.Oltsx.Thresholds.PassFailInfo object.
        /// </summary>
        /// <param name="other">Other</param>
        /// <returns>True if all properties are equal, false if not.</returns>
        public bool Equals(PassFailInfo other)
        {
            // Only the test names are compared; the pass/fail result is ignored. Comparing through
            // Name lets a result stored by lookup key match one stored by string.
            return other != null && other.Name == Name;
        }
    }
}
