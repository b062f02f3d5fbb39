/*
 * A named text value with an integer level, where both strings are normalized so they are never
 * null. Both DataContract and Serializable are applied; under the data contract the type is named
 * CustomField and only Name and Value are members, so Level is not written.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    [Serializable]
    [DataContract(Name = "CustomField")]
    public class CustomID : ICloneable
    {
        private int level;

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        private string name = string.Empty;

        [DataMember(IsRequired = false)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    name = string.Empty;
                    return;
                }

                name = value;
            }
        }

        private string value = String.Empty;

        [DataMember(IsRequired = false)]
        public string Value
        {
            get
            {
                // Inside the getter, value names the field; in the setter it is the incoming
                // argument, hence this.value there.
                return value;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.value = String.Empty;
                    return;
                }

                this.value = value;
            }
        }

        public CustomID()
        {
        }

        /// <summary>
        /// Writes the fields directly and only for non-empty input, leaving String.Empty otherwise,
        /// the same outcome the setters give.
        /// </summary>
        public CustomID(string name, string value)
        {
            if (!string.IsNullOrEmpty(name))
                this.name = name;
            if (!string.IsNullOrEmpty(value))
                this.value = value;
        }

        public virtual object Clone()
        {
            var clone = (CustomID)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
