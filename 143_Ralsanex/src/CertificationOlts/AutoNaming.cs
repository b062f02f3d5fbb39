/*
 * Builds names from a free-text prefix and a three-digit number that steps up or down by a fixed
 * increment within 1 to 999, wrapping at either end. The index, the increment and a derived wrap
 * offset are the shared state. NextName and PreviousName work out a new index from them and pass
 * it to SetIndex, which rejects values outside 1 to 999. The offset is not serialized. Every
 * constructor and the Increment setter recompute it from the increment, so it stays in step with
 * the increment.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Provides methods for generating a recognizable sequence of names.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class AutoNaming : ISerializable, ICloneable, ISerializableInfo
    {
        #region constants

        private const int MinIndex = 1;
        private const int MaxIndex = 999;

        #endregion
        #region fields

        private string prefix = String.Empty;
        private int index = MinIndex;
        private int increment = 1;
        /// <summary>
        /// Largest multiple of the increment that does not exceed 999; it sets how far the index
        /// jumps back or forward when it wraps.
        /// </summary>
        private int offset;

        #endregion

        #region constructor

        /// <summary>
        /// With the default increment of 1 the offset starts at 999.
        /// </summary>
        public AutoNaming()
            : base()
        {
            this.offset = CalculateOffset(this.increment);
        }
        #endregion

        #region serialization

        protected AutoNaming(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        { }

        /// <summary>
        /// Reads the three values that GetObjectData writes. If a read fails, fields read before it
        /// keep the loaded values and the rest keep their defaults; the offset is rebuilt on both
        /// paths.
        /// </summary>
        [CLSCompliant(false)]
        protected AutoNaming(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                this.prefix = info.GetString("prefix");
                this.increment = info.GetInt32("increment");
                this.index = info.GetInt32("index");

                this.offset = CalculateOffset(this.increment);
            }
            catch (SerializationException)
            {
                // if a serialization error occurrs don't preserve the value.
                this.offset = CalculateOffset(this.increment);
            }
        }

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
        /// Writes prefix, increment and index under the names the deserialization constructor
        /// reads. The offset is left out because it is rebuilt from the increment.
        /// </summary>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("prefix", this.prefix);
            info.AddValue("increment", this.increment);
            info.AddValue("index", this.index);
        }
        #endregion
        #region clone

        /// <summary>
        /// MemberwiseClone copies every field, including the offset. CloneReferenceMembers is a
        /// hook for derived classes and is empty here, since the only reference field is a string.
        /// </summary>
        public object Clone()
        {
            AutoNaming clone = (AutoNaming)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        { }
        #endregion

        #region public properties

        public string Prefix
        {
            get { return this.prefix; }
            set { this.prefix = value; }
        }

        public string Suffix
        {
            // Zero-padded to three digits, so index 7 gives "007".
            get { return String.Format(CultureInfo.CurrentCulture, "{0:D3}", this.index); }
            // NumberStyles.None accepts digits only, so a sign or surrounding spaces make
            // int.Parse throw. A parsed value outside 1 to 999 makes SetIndex throw.
            set { this.SetIndex(int.Parse(value, NumberStyles.None, CultureInfo.CurrentCulture)); }
        }

        public int Index
        {
            get { return this.index; }
            set { this.SetIndex(value); }
        }

        public int Increment
        {
            get { return this.increment; }
            set 
            {
                // Only the offset is refreshed; the current index is left as it is.
                this.increment = value;
                this.offset = CalculateOffset(value);
            }
        }

        public string NextName()
        {
            int next;
            // With increment 7, index 990 gives 997, which fits, so the index simply steps
            // forward.
            if ((this.index + this.increment) <= MaxIndex)
            {
                next = this.index + this.increment;
            }
            else
            {
                // Past 999 the index moves back by the offset. Increment 7 gives offset 994, so
                // index 995 becomes 1. Index 993 would become -1, which the check below replaces
                // with 7.
                next = this.index - this.offset;
                if (next <= 0)
                {
                    next = this.increment;
                }
            }

            this.SetIndex(next);

            return this.Name;
        }

        public string PreviousName()
        {
            int previous;
            // With increment 7 and offset 994, index 3 wraps up to 997. Index 6 would reach 1000,
            // so the fallback below gives 1000 - 7 = 993.
            if ((this.index - this.increment) >= MinIndex)
            {
                previous = this.index - this.increment;
            }
            else
            {
                previous = this.index + this.offset;
                if (previous > MaxIndex)
                {
                    previous = (MaxIndex + MinIndex) - this.increment;
                }
            }

            this.SetIndex(previous);

            return this.Name;
        }

        /// <summary>
        /// Prefix followed by the padded suffix, so "Fiber" with index 7 gives "Fiber007".
        /// </summary>
        public string Name
        {
            get { return String.Concat(this.prefix, this.Suffix); }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Index changes made through Index, Suffix, NextName and PreviousName pass through here.
        /// An out-of-range value throws and leaves the index unchanged.
        /// </summary>
        private void SetIndex(int value)
        {
            if (IsValidSuffix(value))
            {
                this.index = value;
                return;
            }

            throw new ArgumentOutOfRangeException("value", String.Format("Invalid value to set the index "
                + "of suffix, it must be between {0:D3} and {1:D3} inclusivly.", MinIndex, MaxIndex));
        }
        #endregion

        #region public static methods

        /// <summary>
        /// Returns false instead of throwing for null, non-digit or overflowing text, because every
        /// exception from parsing is swallowed.
        /// </summary>
        public static bool IsValidSuffix(string suffix)
        {
            try
            {
                int value = int.Parse(suffix, NumberStyles.None, CultureInfo.CurrentCulture);
                if ((value >= MinIndex) && (value <= MaxIndex))
                {
                    return true;
                }
            }
            catch
            { }

            return false;
        }

        public static bool IsValidSuffix(int index)
        {
            if ((index >= MinIndex) && (index <= MaxIndex))
            {
                return true;
            }

            return false;
        }

        public static int MinSuffix
        {
            get { return MinIndex; }
        }

        public static int MaxSuffix
        {
            get { return MaxIndex; }
        }

        #endregion
        #region private static methods

        /// <summary>
        /// Returns 0 for a zero increment, which avoids dividing by zero. Otherwise integer
        /// division truncates: for example 999 / 7 = 142, and 142 * 7 = 994.
        /// </summary>
        private static int CalculateOffset(int increment)
        {
            if (increment != 0)
            {
                int product = MaxIndex / increment;
                return product * increment;
            }

            return 0;
        }

        #endregion
    }
}
