namespace Ralsanex.Otdr.Instrument.Eeprom {
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.Serialization;

	using Ralsanex.Kernos;

	/// <summary>A collection of <see cref="Tz"/> instances.</summary>
	[System.Serializable]
	[EepromGuid("{29CB87F3-C850-4D6C-9089-45B264EE8B6B}")]
	public class TzCollection : System.Collections.ObjectModel.Collection<Tz>, System.ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable {
		// Used internally for where data needed to be loaded but
		// the notification mechanism for doing so hadn't yet been
		// setup.  In practice would happen reading values from
		// a binary blob.
		private Tz[] loadedItems;

		/// <summary>Constructs a new instance of the <see cref="TzCollection"/> class.</summary>
		public TzCollection() {
		}
		/// <summary>Initializes a new instance of the <see cref="TzCollection"/> class that contains elements copied from the specified list.</summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public TzCollection(IList<Tz> list) : base(list) {
		}
		/// <summary>Initializes a new instance of the <see cref="TzCollection"/> class.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.CLSCompliant(false)]
		protected TzCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			// Items are held here until OnDeserialization runs, because they may not be fully
			// built when this constructor runs.
			loadedItems = (Tz[])info.GetValue("items", typeof(Tz[]));
		}

		/// <overloads>Finds the TZ with the specified code.</overloads>
		/// <summary>Finds the TZ with the specified code.</summary>
		/// <param name="tzCode">The TZ code to use to locate the TZ.</param>
		/// <returns>The TZ with the specified code.</returns>
		/// <remarks>
		/// In the event the TZ isn't found in the collection, an <see cref="System.ArgumentException"/>
		/// will be thrown.
		/// </remarks>
		/// <exception cref="System.ArgumentException">A matching TZ was not found.</exception>
		public Tz FindTz(int tzCode) {
			return FindTz(tzCode, true);
		}
		/// <summary>Finds the TZ with the specified code.</summary>
		/// <param name="tzCode">The TZ code to use to locate the TZ.</param>
		/// <param name="throwIfNotFound">If <see langword="true"/>, an <see cref="System.ArgumentException"/> will be thrown if the TZ was not found.</param>
		/// <returns>The TZ with the specified code, or <see langword="null"/> if it was not found and <paramref name="throwIfNotFound"/> was <see langword="false"/>.</returns>
		/// <exception cref="System.ArgumentException">A matching TZ was not found.</exception>
		public Tz FindTz(int tzCode, bool throwIfNotFound) {
			// This is a linear scan, and the first match wins if two entries share a code.
			foreach (Tz tz in this) {
				if (tz.Code == tzCode) {
					return tz;
				}
			}
			// Codes are bytes, so any tzCode outside 0 to 255 is never found.
			if (throwIfNotFound) {
				throw new System.ArgumentException(string.Format(CultureInfo.CurrentCulture, "Unable to find the TZ with the code {0}.", tzCode), "tzCode");
			}
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// Items are added only once, and clearing the array makes a repeated callback do
			// nothing.
			if (loadedItems != null) {
				foreach (Tz tz in loadedItems) {
					Add(tz);
				}
				loadedItems = null;
			}
		}

		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new System.ArgumentNullException("info");
			}

			Tz[] items = new Tz[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>
		/// Items that are not ICloneable are shared between the clone and the original.
		/// </summary>
		public virtual object Clone() {
			TzCollection clone = new TzCollection();
			foreach (Tz tz in Items) {
				System.ICloneable cloneTz = tz as System.ICloneable;
				if (cloneTz != null) {
					clone.Add((Tz)cloneTz.Clone());
				}
				else {
					clone.Add(tz);
				}
			}
			return clone;
		}

		internal TzCollection(Eeprom.EepromBinaryReader reader) {
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}

			// The count is one byte, so zero entries leaves the collection empty and at most 255
			// items can be stored.
			int count = reader.ReadByte();
			if (count > 0) {
				loadedItems = new Tz[count];
				for (int x = 0; x < count; x++) {
					loadedItems[x] = new Tz(reader);
				}
				// The reader path has no deserialization callback, so the staged items are moved
				// in here directly.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer) {
			// The count is cast to a byte, so more than 255 items would wrap and write a count
			// that does not match the items that follow.
			writer.Write((byte)Count);
			foreach (Tz tz in this) {
				((IEepromBinarySave)tz).Write(writer);
			}
		}

		protected TzCollection(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
