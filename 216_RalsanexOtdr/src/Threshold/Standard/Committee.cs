/*
 * Holds a committee identified by a key, with a display name that falls back to the key and a
 * collection of standards. Equality and hashing go by key, while sorting goes by name. GroupName
 * is worked out on first read and cached, so later reads skip the key search.
 */
using System;
using System.Xml.Serialization;

namespace Ralsanex.Otdr.Threshold.Standard
{
    public class Committee : IComparable, IEquatable<Committee>
    {
        /// <summary>
        /// Keys of committees placed in the Others group, matched case-insensitively against the
        /// committee key.
        /// </summary>
        private const string OthersGroupCteeKeys = "ATM,EN,GB,GOST,JIS,PSM4";

        private readonly string key;
        private readonly string name;
        private readonly StandardCollection standards;
        /// <summary>
        /// Null means the group has not been computed yet; empty means the committee has no group.
        /// </summary>
        private string groupName;

        public Committee(string key)
            : this(key, null)
        {
        }

        // If name is a null or empty string then we use key as the name.
        public Committee(string key, string name)
        {
            this.key = key;
            this.name = String.IsNullOrEmpty(name) ? key : name;
            this.groupName = null;
            this.standards = new StandardCollection();
        }

        public string Key { get { return key; } }
        public string Name { get { return name; } }

        public StandardCollection Standards { get { return standards; } }

        public string GroupName
        {
            get
            {
                if (this.groupName == null)
                {
                    // Set before searching so that a miss is cached too and the search runs at
                    // most once.
                    this.groupName = String.Empty;
                    string[] cteeKeys = OthersGroupCteeKeys.Split(new char[] { ',' });
                    if (cteeKeys != null && cteeKeys.Length > 0)
                    {
                        foreach (string cteeKey in cteeKeys)
                        {
                            // For example, key "gost" matches "GOST" and takes the Others resource
                            // text.
                            if (String.Compare(cteeKey, this.key, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                this.groupName = Properties.Resources.Others;
                                break;
                            }
                        }
                    }
                }
                return this.groupName;
            }
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            // An argument that is not a Committee makes this cast throw InvalidCastException.
            return this.CompareTo((Committee)obj);
        }

        #endregion

        public int CompareTo(Committee committee)
        {
            if (committee == null)
            {
                return 1;
            }
            // Culture-sensitive comparison of names; a null name sorts before any other name.
            return String.Compare(this.name, committee.name);
        }

        public override int GetHashCode()
        {
            // A null key hashes to 0, and two null keys are equal in Equals.
            return this.key == null ? 0 : StringComparer.CurrentCulture.GetHashCode(this.key);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The as cast yields null for other types, so they are never equal.
            return this.Equals(obj as Committee);
        }

        #region IEquatable<Committee> Members

        public bool Equals(Committee committee)
        {
            if (committee == null)
            {
                return false;
            }
            return string.Compare(this.key, committee.key) == 0;
        }

        #endregion
    }
}
