namespace Ralsanex.Otdr.Instrument.Eeprom {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.Serialization;

	using Ralsanex.Kernos;

	/// <summary>A collection of <see cref="Vamp"/> instances.</summary>
	[System.Serializable]
	[EepromGuid("{8654C37A-EEC3-4C68-B946-35D3CBEE1DCB}")]
	public class VampCollection : System.Collections.ObjectModel.Collection<Vamp>, System.ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable {
		// Used internally for where data needed to be loaded but
		// the notification mechanism for doing so hadn't yet been
		// setup.  In practice would happen reading values from
		// a binary blob.
		private Vamp[] loadedItems;

		/// <summary>Constructs a new instance of the <see cref="VampCollection"/> class.</summary>
		public VampCollection() {
		}
		/// <summary>Initializes a new instance of the <see cref="VampCollection"/> class that contains elements copied from the specified list.</summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public VampCollection(IList<Vamp> list) : base(list) {
		}
		/// <summary>Initializes a new instance of the <see cref="VampCollection"/> class.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.CLSCompliant(false)]
		protected VampCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			loadedItems = (Vamp[])info.GetValue("items", typeof(Vamp[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			if (loadedItems != null) {
				// Items are added only once; clearing the array makes a repeated callback do
				// nothing.
				foreach (Vamp vamp in loadedItems) {
					Add(vamp);
				}
				loadedItems = null;
			}
		}

		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			Vamp[] items = new Vamp[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		public virtual object Clone() {
			VampCollection clone = new VampCollection();
			foreach (Vamp vamp in Items) {
				// Items that are not ICloneable are shared between the clone and the original.
				System.ICloneable cloneVamp = vamp as System.ICloneable;
				if (cloneVamp != null) {
					clone.Add((Vamp)cloneVamp.Clone());
				}
				else {
					clone.Add(vamp);
				}
			}
			return clone;
		}

		/// <overloads>Finds the VAMP with the specified code.</overloads>
		/// <summary>Finds the VAMP with the specified code.</summary>
		/// <param name="vampCode">The VAMP code.</param>
		/// <returns>The VAMP with the specified code.</returns>
		/// <exception cref="System.ArgumentException">A matching vamp was not found.</exception>
		public Vamp FindVamp(byte vampCode) {
			return FindVamp(vampCode, true);
		}
		/// <summary>Finds the VAMP with the specified code.</summary>
		/// <param name="vampCode">The VAMP code.</param>
		/// <param name="throwIfNotFound">If <see langword="true"/>, an <see cref="System.ArgumentException"/> will be thrown if the VAMP was not found.</param>
		/// <returns>The VAMP with the specified code, or <see langword="null"/> if it was not found and <paramref name="throwIfNotFound"/> was <see langword="false"/>.</returns>
		/// <exception cref="System.ArgumentException">A matching vamp was not found.</exception>
		public Vamp FindVamp(byte vampCode, bool throwIfNotFound) {
			foreach (Vamp vamp in this) {
				if (vampCode == vamp.Code) {
					return vamp;
				}
			}
			if (throwIfNotFound) {
				throw new System.ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unable to find the VAMP with the code {0}.", vampCode), "vampCode");
			}
			return null;
		}

		// Reads from the binary stream.
		internal VampCollection(Eeprom.EepromBinaryReader reader) {
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}

			// The count is one byte, so the collection can hold at most 255 items, and a zero
			// count leaves it empty.
			int count = reader.ReadByte();
			if (count > 0) {
				loadedItems = new Vamp[count];
				for (int x = 0; x < count; x++) {
					loadedItems[x] = new Vamp(reader);
				}
				// The reader path has no deserialization callback, so items are moved in here
				// directly.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer) {
			// The count is cast to a byte, so a count over 255 wraps and no longer matches the
			// items written.
			writer.Write((byte)Count);
			foreach (Vamp vamp in this) {
				((IEepromBinarySave)vamp).Write(writer);
			}
		}

		protected VampCollection(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
