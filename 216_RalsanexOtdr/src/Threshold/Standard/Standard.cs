/*
 * Describes one standard: a required key, a display name, a category, the owning committee key, a
 * hidden flag and a collection of threshold values. The values are created on the first read of
 * Values and filled once by an optional delegate, which is never serialized. Serialization writes
 * and reads six named entries. Clone copies the object and then deep-copies the value collection
 * if it already exists.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Threshold.Standard
{
    [global::System.Serializable()]
    public class Standard : ICloneable, ISerializableInfo
    {
        // Private fields
        private string key;
        /// <summary>
        /// Null until Values is first read or assigned; the getter fills it only on that step from
        /// null to created.
        /// </summary>
        private ThresholdValueCollection values;
        [NonSerialized()]
        private ThresholdValuesDelegate valuesDelegate;
        private readonly StandardCategory category;
        private string name = String.Empty;
        private readonly string committeeKey = String.Empty;
        private readonly bool hidden;

        public Standard(string key, StandardCategory category, string committeeKey)
            : this(key, null, category, committeeKey, false)
        { }

        public Standard(string key, string name, StandardCategory category, string committeeKey)
            : this(key, name, category, committeeKey, false)
        { }

        public Standard(string key, string name, StandardCategory category, string committeeKey, bool hidden)
            : base()
        {
            // Only key is required; a null name or committee key becomes an empty string.
            if (key == null)
            { throw new ArgumentNullException("key"); }

            this.key = key;

            this.name = String.IsNullOrEmpty(name) ? String.Empty : name;

            this.category = category;

            this.committeeKey = string.IsNullOrEmpty(committeeKey) ? String.Empty : committeeKey;

            this.hidden = hidden;
        }

        [global::System.CLSCompliant(false)]
        protected Standard(ISerializationInfo info, StreamingContext context)
            : base()
        {
            // A SerializationException from a missing entry ends the reads. That field and every
            // later one keep their initial values.
            try
            {
                this.key = info.GetString("key");
                this.name = info.GetString("name");
                this.values = (ThresholdValueCollection)info.GetValue("values", typeof(ThresholdValueCollection));
                this.category = (StandardCategory)info.GetInt32("category");
                this.committeeKey = info.GetString("committeeKey");

                this.hidden = info.GetBoolean("hidden");
            }
            catch (SerializationException) { }
        }

        #region ISerializable Members

        [global::System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("key", this.key);
            info.AddValue("name", this.name);
            // Writing through the Values property means that serializing a standard with no values
            // yet first creates the collection and runs the delegate.
            info.AddValue("values", this.Values);
            info.AddValue("category", this.category);
            info.AddValue("committeeKey", this.committeeKey);
            info.AddValue("hidden", this.hidden);
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            Standard standard =
                (Standard)this.MemberwiseClone();
            // MemberwiseClone shares the values reference and the delegate. This step gives the
            // copy its own cloned values; if values was still null, the copy builds them later
            // from the shared delegate.
            standard.CloneReferenceMembers();
            return standard;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (this.values != null)
            { this.values = (ThresholdValueCollection)this.values.Clone(); }
        }

        #endregion

        // Public properties

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                // Unlike the constructor, which throws ArgumentNullException, a null key here
                // raises a plain ArgumentException.
                if (value == null)
                {
                    throw new ArgumentException();
                }
                this.key = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = String.IsNullOrEmpty(value) ? String.Empty : value;
            }
        }

        public ThresholdValueCollection Values
        {
            get
            {
                // On first access an empty collection is created and, if a delegate is set, passed
                // to it to populate. Later reads return the same instance without calling the
                // delegate again.
                if (this.values == null)
                {
                    this.values = new ThresholdValueCollection();
                    if (this.valuesDelegate != null)
                    {
                        this.valuesDelegate(this.values);
                    }
                }
                return this.values;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.values = value;
            }
        }

        /// <summary>
        /// Excluded from XML serialization here and from binary serialization by the NonSerialized
        /// field, so a deserialized standard has no delegate.
        /// </summary>
        [XmlIgnore()]
        public ThresholdValuesDelegate ValuesDelegate
        {
            get
            {
                return this.valuesDelegate;
            }
            set
            {
                this.valuesDelegate = value;
            }
        }

        public StandardCategory Category
        {
            get { return this.category; }
        }

        public string CommitteeKey
        {
            get { return this.committeeKey; }
        }

        public bool Hidden
        {
            get { return this.hidden; }
        }
    }
}
