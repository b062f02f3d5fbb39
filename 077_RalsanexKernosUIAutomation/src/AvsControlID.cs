using System;

using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Automation {
    /// <summary>
    /// Represents an AVS Control ID, which can be used by Business Logic object
    /// to identify a control.
    /// </summary>
    public sealed class AvsControlID : IAvsControlID{
        /// <summary>
        /// Never null or empty after construction, so GetHashCode and ToString never see null.
        /// </summary>
        readonly string m_id;

        public AvsControlID(string id) {
            // Both null and empty ids are rejected here, before the field is set.
            if (string.IsNullOrEmpty(id))
                throw new NullReferenceException("The id cannot be null or empty.");

            m_id = id;
        }

        #region IAvsControlID Members

        /// <summary>
        /// Returns a string representation of a control ID
        /// </summary>
        public string ID {
            get { return m_id; }
        }

        #endregion

        #region Overrides
        public override bool Equals(object obj) {
            AvsControlID other;
            // Two AvsControlID instances are equal when their ids match by ordinal, case-sensitive
            // comparison, so "Run" and "run" differ.
            if((other =  obj as AvsControlID) != null) {
                if(other.ID == m_id)
                    return true;

                return false;
            }

            // Any other object, including another IAvsControlID type with the same ID, is equal
            // only when it is this same reference.
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes the id string, so ids that are equal also hash equally when used as dictionary
        /// keys.
        /// </summary>
        public override int GetHashCode() {
            return m_id.GetHashCode();
        }

        public override string ToString()
        {
            return m_id;
        }

        #endregion Overrides
    }
}
