/*
 * A list of LinkElement items, any of which may be null, that serializes itself in two ways. The
 * named-value form stores the items as one array under "items". The deserializing constructor
 * keeps that array aside, and OnDeserialization adds the items afterwards and then drops the
 * array. The binary form writes a version byte, a 16-bit count, then each element through
 * LinkElement.WriteTo, with a lone 0 byte marking a null collection. ToByteArray and FromByteArray
 * wrap that form in a MemoryStream and map null to null both ways. Clone deep-copies each non-null
 * item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	[Serializable]
	public class LinkElementCollection : Collection<LinkElement>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		private const byte FieldsStreamVersion = 1;
		[NonSerialized] LinkElement[] loadedItems;

		// Constructors

		public LinkElementCollection()
			: base()
		{
		}
		public LinkElementCollection(IList<LinkElement> list)
			: base(list)
		{
		}
		[CLSCompliant(false)]
		protected LinkElementCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are held here, not added, until OnDeserialization runs.
			loadedItems = (LinkElement[])info.GetValue("items", typeof(LinkElement[]));
		}

		// Serialization

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			if (loadedItems != null)
			{
				foreach (LinkElement le in loadedItems)
					this.Add(le);
				// Clearing the array makes any later OnDeserialization call add nothing.
				loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			LinkElement[] items = new LinkElement[this.Count];
			this.CopyTo(items, 0);
			info.AddValue("items", items);
		}

		internal static byte[] ToByteArray(LinkElementCollection coll)
		{
			if (coll != null)
			{
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
				using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
				{
					WriteTo(coll, bw);
					return ms.ToArray();
				}
			}

			return null;
		}

		internal static LinkElementCollection FromByteArray(byte[] bytes)
		{
			LinkElementCollection lec = null;

			if (bytes != null)
			{
				using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
				{
					System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
					ms.Position = 0;
					lec = CreateFrom(br);
				}
			}

			return lec;
		}

		internal static void WriteTo(LinkElementCollection coll, System.IO.BinaryWriter bw)
		{
			if (coll != null)
			{
				bw.Write(FieldsStreamVersion);
				// The count is cast to short, so it takes 16 bits; a collection of 3 items writes
				// 01, then 03 00 in little-endian order, then three element records.
				bw.Write((short)coll.Count);

				foreach (LinkElement le in coll)
					LinkElement.WriteTo(le, bw);
			}
			else
				bw.Write((byte)0);
		}

		internal static LinkElementCollection CreateFrom(System.IO.BinaryReader br)
		{
			LinkElementCollection lec = null;

			using (FsReader fr = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fr.Version > 0)
				{
					lec = new LinkElementCollection();
					int count = br.ReadInt16();
					for (int i = 0; i < count; i++)
						lec.Add(LinkElement.CreateFrom(br));
					fr.Align();
				}
			}

			return lec;
		}

		// Cloning

		public virtual object Clone()
		{
			LinkElementCollection clone = new LinkElementCollection();

			// Null entries are kept as null so positions in the copy match the original.
			foreach (LinkElement item in this.Items)
				if (item != null)
					clone.Add((LinkElement)item.Clone());
				else
					clone.Add(item);

			return clone;
		}
	}
}
