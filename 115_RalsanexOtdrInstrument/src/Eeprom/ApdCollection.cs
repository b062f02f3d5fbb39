using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using DebuggerDemand = System.Security.Permissions.SecurityPermissionAttribute;
using DebuggerDemandAction = System.Security.Permissions.SecurityAction;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Instrument.Eeprom {
	/// <summary>
	/// A list of Apd records that is saved to the EEPROM as a one-byte count followed by each
	/// record. It also supports cloning and serialization through both the Kernos and the System
	/// serialization info.
	/// </summary>
	[Serializable]
	[EepromGuid("{D9398A34-0F26-45E8-9BC3-EDFA10FD2BCB}")]
	public class ApdCollection : Collection<Apd>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable {
		// These fields are used to hold items read from the serialization constructor
		// until the OnDeserialization method is called.
		[NonSerialized]
		private Apd[] loadedItems;
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdCollection"/> class that is empty and has the default
		/// initial capacity.
		/// </summary>
		public ApdCollection() {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdCollection"/> class as a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The <see cref="IList&lt;Apd&gt;"/> that is wrapped by the new collection.</param>
		/// <exception cref="ArgumentNullException"><paramref name="list"/> is a null reference.</exception>
		public ApdCollection(System.Collections.Generic.IList<Apd> list) : base(list) {
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdCollection"/>
		/// class with serialized data.
		/// </summary>
		/// <param name="info">
		/// The <see cref="Kernos.SerializationInfo"/> that holds the serialized
		/// object data about the <see cref="ApdCollection"/>.
		/// </param>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> that contains contextual
		/// information about the source or destination.
		/// </param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		protected ApdCollection(ISerializationInfo info, StreamingContext context) {
			// The items are only held here. They are added to the collection in OnDeserialization,
			// so that the graph has finished deserializing before Add sees them.
			if (info == null) throw new ArgumentNullException("info");
			loadedItems = (Apd[])(info.GetValue("items", typeof(Apd[])));
		}
		// Actually set the values when deserialization has finished
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// The null check makes a second callback do nothing. Because the field is cleared, the
			// items are added only once.
			if (loadedItems != null) {
				foreach (Apd item in loadedItems) this.Add(item);
				loadedItems = null;
			}
		}
		/// <summary>
		/// Populates a <see cref="Kernos.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="Kernos.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) throw new ArgumentNullException("info");
			// The items are copied to an array so that the collection is stored under the single
			// key "items", which the serialization constructor reads back.
			Apd[] array = new Apd[this.Count];
			this.CopyTo(array, 0);
			info.AddValue("items", array);
		}
		#endregion
		#region ICloneable Members
		/// <summary>
		/// Creates a copy of the collection.
		/// </summary>
		/// <returns>A copy of the collection.</returns>
		public virtual object Clone() {
			// Items that implement ICloneable are cloned one by one. Any other item is shared
			// between the copy and the original.
			ApdCollection result = new ApdCollection();
			foreach (Apd obj in this.Items) {
				ICloneable cloneable = obj as ICloneable;
				result.Add((cloneable == null) ? obj : (Apd)cloneable.Clone());
			}
			return result;
		}
		#endregion
		#region Binary initialization
		internal ApdCollection(EepromBinaryReader reader) {
			if (reader == null) throw new ArgumentNullException("reader");
			// The count is a single byte, so a stored list holds from 0 to 255 records. A count of
			// zero leaves the collection empty and reads nothing more.
			int itemCount = reader.ReadByte();
			if (itemCount > 0) {
				loadedItems = new Apd[itemCount];
				for (int i = 0; i < itemCount; i++) {
					loadedItems[i] = new Apd(reader);
				}
				// This reuses the deserialization path to move the records from loadedItems into
				// the collection immediately.
				OnDeserialization(null);
			}
		}
		#endregion
		#region Find
		/// <summary>
		/// This overload throws ArgumentException when no record matches the position.
		/// </summary>
		public Apd FindApd(byte position) {
			return FindApd(position, true);
		}
		public Apd FindApd(byte position, bool throwIfNotFound) {
			// The first record with a matching Position is returned. Duplicate positions after it
			// are never reached.
			foreach (Apd obj in this) {
				if (obj.Position == position) return obj;
			}
			if (throwIfNotFound) throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Unable to find the APD for position {0}.", position), "position");
			return null;
		}
		#endregion
		#region IEepromBinarySave Members

		void IEepromBinarySave.Write(EepromBinaryWriter writer) {
			// The count is cast to a byte, so a collection of more than 255 items would write a
			// count that does not match the records that follow it. The order must stay as count
			// then records, which is the order the reader expects.
			writer.Write((byte)this.Count);
			foreach (Apd x in this) ((IEepromBinarySave)x).Write(writer);
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdCollection"/>
		/// class with serialized data.
		/// </summary>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> that contains contextual
		/// information about the source or destination.
		/// </param>
		/// <param name="info">
		/// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized
		/// object data about the <see cref="ApdCollection"/>.
		/// </param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		protected ApdCollection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
		}

		/// <summary>
		/// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="context">The destination for this serialization.</param>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[DebuggerDemand(DebuggerDemandAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
