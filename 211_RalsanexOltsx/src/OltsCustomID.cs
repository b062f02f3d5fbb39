/*
 * Extends the base custom ID with an AutoNamingField identifier. The identifier is serialized as a
 * version byte plus an id byte in an "fs" blob, and saved through a flagged binary record by
 * WriteTo and CreateFrom. Instances can be built from an OltsCustomIDConfiguration, taking its
 * value with the increment already appended. Instances sort by Level.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Extensions to the Kernos CustomID to allow pass the Id of the associated field
	/// </summary>
	public class OltsCustomID : CustomID, IComparable, ICloneable, ISerializableInfo
	{
		private const byte FieldsStreamVersion = 1;
		private AutoNamingField id;

		public OltsCustomID()
			: base()
		{
		}

		public OltsCustomID(OltsCustomIDConfiguration config)
			: base()
		{
			// Value takes ValueWithIncrement, so the counter text present at construction is fixed
			// into this ID.
			this.ID = config.ID;
			this.Level = config.Level;
			this.Name = config.Name;
			this.Value = config.ValueWithIncrement;
		}

		[CLSCompliant(false)]
		protected OltsCustomID(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The blob holds a version byte and then the id byte. The version is read but not
			// checked.
			using (var stream = new MemoryStream((byte[])info.GetValue("fs", typeof(byte[]))))
			{
				var reader = new BinaryReader(stream);

				// 1.- Reset the reader stream
				stream.Position = 0;

				// 2.- Read the data version
				reader.ReadByte();

				this.id = (AutoNamingField)reader.ReadByte();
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

					info.AddValue("fs", stream.ToArray());
				}
			}
		}

		/// <summary>
		/// Writes a presence byte: 0 for null, 1 followed by id, Level as Int16, Name and Value.
		/// Null strings are written as empty strings.
		/// </summary>
		internal static void WriteTo(OltsCustomID customID, BinaryWriter bw)
		{
			if (customID != null)
			{
				bw.Write((Byte)1);
				bw.Write((Byte)customID.ID);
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
		/// Reads fields in the same order WriteTo writes them; a leading 0 byte gives null.
		/// </summary>
		internal static OltsCustomID CreateFrom(BinaryReader br)
		{
			OltsCustomID result = null;

			var hasInfo = br.ReadByte();
			if (hasInfo > 0)
			{
				result = new OltsCustomID();
				result.id = (AutoNamingField)br.ReadByte();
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
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Any argument that is not an OltsCustomID is treated as null and compares as 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return this.CompareTo(obj as OltsCustomID);
		}

		public int CompareTo(OltsCustomID other)
		{
			if (other == null)
				return 1;

			return this.Level.CompareTo(other.Level);
		}

		#endregion
	}
}
