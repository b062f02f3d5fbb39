/*
 * Extends the base custom ID configuration with a field identifier, file-name inclusion, a
 * nullable running counter, an increment format and a duplex value. Flags derived from the
 * identifier decide whether the format and counter text are exposed. The same fields are persisted
 * in an "fs" serialization blob and in the WriteTo/CreateFrom binary record. The flags are not
 * stored; they are rebuilt through the ID setter. ApplyIncrementStep moves the counter, and
 * ValueWithIncrement appends it to Value.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Extensions to the Kernos CustomIDConfiguration to allow pass the Id of the associated field
    /// and the field flags
    /// </summary>
    [Serializable]
    public class OltsCustomIDConfiguration : CustomIDConfiguration, IComparable, ICloneable, ISerializableInfo, IEquatable<OltsCustomIDConfiguration>
    {
        private const byte FieldsStreamVersion = 1;

        private AutoNamingField id;

        private bool includeInFilename;

		/// <summary>
		/// Null means no counter; both binary formats store null as Int32.MinValue.
		/// </summary>
		private int? currentIncrementValue = null;
        private string incrementFormat;

        private string duplexValue = null;

        /// <summary>
        /// Not serialized because the ID setter derives it from the identifier.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private AutoNamingFieldFlags flags;

        public OltsCustomIDConfiguration()
            : base()
        {
        }

        /// <summary>
        /// Copies the base increment settings, Name, Value and Level. The increment format starts
        /// empty and the counter starts null. The flags are derived from id directly.
        /// </summary>
        public OltsCustomIDConfiguration(CustomIDConfiguration customID, AutoNamingField id)
            : base()
        {
            this.AutoIncrement = customID.AutoIncrement;
            this.IncrementStart = customID.IncrementStart;
            this.IncrementStep = customID.IncrementStep;
            this.IncrementStop = customID.IncrementStop;
            this.Level = customID.Level;
            this.Name = customID.Name;
            this.Value = customID.Value;
            this.IncrementFormat = String.Empty;

            this.id = id;
            this.flags = id.GetFlags();
        }

        [CLSCompliant(false)]
        protected OltsCustomIDConfiguration(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The blob layout is: version byte, id, includeInFilename, counter, format, duplex
            // value. Assigning ID through the property rebuilds the flags.
            using (var stream = new MemoryStream((byte[])info.GetValue("fs", typeof(byte[]))))
            {
                var reader = new BinaryReader(stream);

                // 1.- Reset the reader stream
                stream.Position = 0;

                // 2.- Read the data version
                reader.ReadByte();

                // 3.- Read the fields
                this.ID = (AutoNamingField)reader.ReadByte();
                this.includeInFilename = reader.ReadBoolean();
                int tmpIncrementValue = reader.ReadInt32();
                if (tmpIncrementValue == Int32.MinValue)
                {
                    this.currentIncrementValue = null;
                }
                else
                {
                    this.currentIncrementValue = tmpIncrementValue;
                }
                this.incrementFormat = reader.ReadString();
                this.duplexValue = reader.ReadString();
            }
        }

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write((byte)FieldsStreamVersion);
                    writer.Write((byte)id);
                    writer.Write(this.includeInFilename);
					if (this.currentIncrementValue.HasValue)
					{
						writer.Write(this.currentIncrementValue.Value);
					}
					else
					{
						writer.Write(Int32.MinValue);
					}
					writer.Write(this.IncrementFormat ?? String.Empty);
					writer.Write(this.duplexValue ?? String.Empty);

                    info.AddValue("fs", stream.ToArray());
                }
            }
        }

        /// <summary>
        /// The record starts with a presence byte. The extension fields follow, then AutoIncrement,
        /// IncrementStart, IncrementStop, IncrementStep, Level as Int16, Name and Value. CreateFrom
        /// must read them back in exactly this order.
        /// </summary>
        internal static void WriteTo(OltsCustomIDConfiguration customID, BinaryWriter bw)
        {
            if (customID != null)
            {
                bw.Write((Byte)1);
                bw.Write((Byte)customID.id);
                bw.Write(customID.includeInFilename);
				if (customID.currentIncrementValue.HasValue)
				{
					bw.Write(customID.currentIncrementValue.Value);
				}
				else
				{
					bw.Write(Int32.MinValue);
				}
				bw.Write(customID.IncrementFormat ?? String.Empty);
				bw.Write(customID.duplexValue ?? String.Empty);
                bw.Write(customID.AutoIncrement);
                bw.Write(customID.IncrementStart);
                bw.Write(customID.IncrementStop);
                bw.Write(customID.IncrementStep);
                bw.Write((Int16)customID.Level);
                bw.Write(customID.Name ?? String.Empty);
                bw.Write(customID.Value ?? String.Empty);
            }
            else
            {
                bw.Write((Byte)0);
            }
        }

		/// <summary>
		/// A leading 0 byte gives null. Otherwise fields are read in WriteTo's order, with ID set
		/// through its property so the flags are rebuilt.
		/// </summary>
		internal static OltsCustomIDConfiguration CreateFrom(BinaryReader br)
        {
            OltsCustomIDConfiguration result = null;

            var hasInfo = br.ReadByte();
			if (hasInfo > 0)
            {
				result = new OltsCustomIDConfiguration();
				result.ID = (AutoNamingField)br.ReadByte();
				result.includeInFilename = br.ReadBoolean();
                        
				int tmpInt = br.ReadInt32();
				if (tmpInt == Int32.MinValue)
                {
					result.currentIncrementValue = null;
                }
                else
                {
					result.currentIncrementValue = tmpInt;
                }
				result.incrementFormat = br.ReadString();
				result.duplexValue = br.ReadString();
				result.AutoIncrement = br.ReadBoolean();
				result.IncrementStart = br.ReadInt32();
				result.IncrementStop = br.ReadInt32();
				result.IncrementStep = br.ReadInt32();
				result.Level = (int)br.ReadInt16();
				result.Name = br.ReadString();
				result.Value = br.ReadString();
            }
            return result;
        }

        public AutoNamingField ID
        {
            get { return this.id; }
            set
            {
                this.id = value;
                this.flags = value.GetFlags();
            }
        }

        public bool IncludeInFilename
        {
            get { return this.includeInFilename; }
            set { this.includeInFilename = value; }
        }

		public int? CurrentIncrementValue
        {
            get { return this.currentIncrementValue; }
            set { this.currentIncrementValue = value; }
        }

        public string IncrementFormat
        {
            // Non-custom fields report an empty format, although the stored field keeps its value.
            get { return this.IsCustomField() ? incrementFormat : String.Empty; }
            set { this.incrementFormat = value; }
        }

        public string DuplexValue
        {
            get { return this.duplexValue; }
            // Null is stored as an empty string; the field itself starts as null until set.
            set { this.duplexValue = value ?? String.Empty; }
        }

        /// <summary>
        /// The counter is appended only while AutoIncrement is on and the counter is not null. It
        /// is formatted with the stored format even for non-custom fields. For example, Value
        /// "Fiber", counter 7 and format "000" give "Fiber007"; an empty format gives "Fiber7".
        /// </summary>
        public string ValueWithIncrement
        {
            get
            {
                string result = this.Value;

				if (this.AutoIncrement && this.currentIncrementValue != null)
                {
					result += this.currentIncrementValue.Value.ToString(incrementFormat);
                }

                return result;
            }
        }

		/// <summary>
		/// Non-custom fields give an empty string. With AutoIncrement off, the resource text
		/// NotActive is returned.
		/// </summary>
		public string CurrentIncrementText
		{
			get
			{
				if (!this.IsCustomField())
				{
					return String.Empty;
				}

				// When auto-increment is on and the counter is null, the text is empty.
				return !this.AutoIncrement ? Properties.Resources.NotActive : (this.currentIncrementValue.HasValue ? this.currentIncrementValue.Value.ToString(incrementFormat) : String.Empty);
			}
		}

        /// <summary>
        /// Counts up when IncrementStart is below IncrementStop and down otherwise. For example,
        /// start 1, stop 10, step 2 takes 3 to 5, while start 10, stop 1 takes 3 to 1. A null
        /// counter stays null, because lifted nullable arithmetic yields null.
        /// </summary>
        public void ApplyIncrementStep()
        {
            if (this.IncrementStart < this.IncrementStop)
            {
                this.currentIncrementValue = this.currentIncrementValue + this.IncrementStep;
            }
            else
            {
                this.currentIncrementValue = this.currentIncrementValue - this.IncrementStep;
            }
        }

        /// <summary>
        /// Each flag test requires the bit to be set in the flags derived from ID.
        /// </summary>
        public bool IsCommonField()
        {
            return (this.flags & AutoNamingFieldFlags.Common) == AutoNamingFieldFlags.Common;
        }

        public bool IsCustomField()
        {
            return (this.flags & AutoNamingFieldFlags.Custom) == AutoNamingFieldFlags.Custom;
        }

        public bool IsReadOnlyField()
        {
            return (this.flags & AutoNamingFieldFlags.ReadOnly) == AutoNamingFieldFlags.ReadOnly;
        }

        #region ICloneable Members

        /// <summary>
        /// Memberwise copy, so the derived flags are copied along with the identifier.
        /// </summary>
        public virtual object Clone()
        {
            return (OltsCustomIDConfiguration)this.MemberwiseClone();
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Any argument that is not an OltsCustomIDConfiguration is treated as null and compares as
        /// 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as OltsCustomIDConfiguration);
        }

        public int CompareTo(OltsCustomIDConfiguration other)
        {
            if (other == null)
                return 1;

            return this.Level.CompareTo(other.Level);
        }

        #endregion

        #region IEquatable<OltsCustomIDConfiguration> Members

        /// <summary>
        /// Compares every stored field, including the raw increment format and duplex value. A null
        /// duplex value and an empty one are therefore unequal.
        /// </summary>
        public bool Equals(OltsCustomIDConfiguration other)
        {
            if (other != null)
            {
                return (this.id == other.id) &&
                    (this.Name == other.Name) && 
                    (this.Value == other.Value) && 
                    (this.Level == other.Level) &&
                    (this.AutoIncrement == other.AutoIncrement) &&
                    (this.IncrementStart == other.IncrementStart) &&
                    (this.IncrementStop == other.IncrementStop) &&
                    (this.IncrementStep == other.IncrementStep) &&
                    (this.incrementFormat == other.incrementFormat) &&
                    (this.includeInFilename == other.includeInFilename) &&
                    (this.currentIncrementValue == other.currentIncrementValue) &&
                    (this.duplexValue == other.duplexValue);
            }

            return false;
        }

        #endregion
    }
}
