/*
 * Holds one link element's type and carries it through two formats. The named-value form stores
 * the type as an int under "type". The compact binary form is a version byte followed by the type
 * as a byte, and a single 0 byte stands for null. CreateFrom reads that stream through FsReader
 * and returns null when FsReader reports version 0. Clone copies memberwise, then calls
 * CloneReferenceMembers so subclasses can deep-copy their own references.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	[Serializable]
	public class LinkElement : ICloneable
	{
		private const byte FieldsStreamVersion = 1;
		private LinkElementType type;

		// Constructors

		public LinkElement()
		{
		}

		[CLSCompliant(false)]
		protected LinkElement(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			try
			{
				// A missing or unreadable "type" entry leaves the default enum value rather than
				// failing the load.
				type = (LinkElementType)info.GetInt32("type");
			}
			catch (SerializationException) { }
		}

		// Serialization

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("type", (int)type);
		}

		internal static void WriteTo(LinkElement element, System.IO.BinaryWriter bw)
		{
			if (element != null)
			{
				bw.Write(FieldsStreamVersion);
				bw.Write((byte)element.type);
			}
			else
				bw.Write((byte)0);
		}

		internal static LinkElement CreateFrom(System.IO.BinaryReader br)
		{
			LinkElement le = null;

			using (FsReader fr = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fr.Version > 0)
				{
					le = new LinkElement();
					le.type = (LinkElementType)br.ReadByte();
					fr.Align();
				}
			}

			return le;
		}

		// Cloning

		public virtual object Clone()
		{
			LinkElement clone = (LinkElement)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		protected virtual void CloneReferenceMembers()
		{
		}

		// Properties

		public LinkElementType Type
		{
			get { return type; }
			set { type = value; }
		}
	}
}
