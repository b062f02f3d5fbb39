/*
 * Holds a committee identified by a key, with a display name and its own collection of standards.
 * Equality and hashing use the key, while ordering uses the name. So two committees with different
 * keys but the same name sort together yet stay unequal. The group name is worked out on first
 * read from a comma-separated resource list and then cached.
 */
namespace Ralsanex.Oltsx.Thresholds
{
    using System;

    public class Committee : IComparable, IEquatable<Committee>
    {
        private readonly string key;
        private readonly string name;
        private readonly StandardCollection standards;
        private string groupName;

        public Committee(string key)
            : this(key, null)
        {
        }

        public Committee(string key, string name)
        {
            this.key = key;
            // A null or empty name falls back to the key, so Name is null or empty only when the
            // key is.
            this.name = string.IsNullOrEmpty(name) ? key : name;
            this.groupName = null;
            this.standards = new StandardCollection();
        }

        public string Key
        {
            get { return key; }
        }

        public string Name
        {
            get { return name; }
        }

        public StandardCollection Standards
        {
            get { return standards; }
        }

        public string GroupName
        {
            get
            {
                // A null field means the group name is not yet computed. Once computed it holds
                // either empty or the Others text, so the resource is split at most once per
                // instance.
                if (groupName == null)
                {
                    groupName = string.Empty;
                    string[] othersGroupCtees = Properties.Resources.OthersGroupCteeKeys.Split(',');
                    if (othersGroupCtees != null && othersGroupCtees.Length != 0)
                    {
                        foreach (string othersGroupCtee in othersGroupCtees)
                        {
                            // Entries are compared to the key ordinally, ignoring case, but are
                            // not trimmed, so a space after a comma in the resource becomes part
                            // of that entry.
                            if (string.Compare(othersGroupCtee, key, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                groupName = Properties.Resources.Others;
                                break;
                            }
                        }
                    }
                }

                return groupName;
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            
            // A non-null argument that is not a Committee makes this cast throw
            // InvalidCastException.
            return CompareTo((Committee)obj);
        }

        public int CompareTo(Committee committee)
        {
            if (committee == null)
            {
                return 1;
            }

            // Orders by name using the default culture-sensitive, case-sensitive string
            // comparison.
            return string.Compare(name, committee.name);
        }

        #endregion

        #region Object Overrides

        public override int GetHashCode()
        {
            // Hashes the key to agree with Equals; a null key makes this throw.
            return key.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the current instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current instance.</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return Equals(obj as Committee);
        }

        #endregion

        #region IEquatable<Committee> Members

        public bool Equals(Committee committee)
        {
            if (committee == null)
            {
                return false;
            }

            return string.Compare(key, committee.key) == 0;
        }

        #endregion
    }
}
