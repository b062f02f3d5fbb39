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
	/// A list of ApdGain records that is saved to the EEPROM as a one-byte count followed by each
	/// record. It also supports cloning and serialization through both the Kernos and the System
	/// serialization info.
	/// </summary>
	[Serializable]
	[EepromGuid("{42E0C4E5-33FC-411E-8F00-3A3E73521E0C}")]
	public class ApdGainCollection : Collection<ApdGain>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable {
		// These fields are used to hold items read from the serialization constructor
		// until the OnDeserialization method is called.
		[NonSerialized]
		private ApdGain[] loadedItems;
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdGainCollection"/> class that is empty and has the default
		/// initial capacity.
		/// </summary>
		public ApdGainCollection() {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdGainCollection"/> class as a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The <see cref="IList&lt;ApdGain&gt;"/> that is wrapped by the new collection.</param>
		/// <exception cref="ArgumentNullException"><paramref name="list"/> is a null reference.</exception>
		public ApdGainCollection(System.Collections.Generic.IList<ApdGain> list) : base(list) {
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdGainCollection"/>
		/// class with serialized data.
		/// </summary>
		/// <param name="info">
		/// The <see cref="Kernos.SerializationInfo"/> that holds the serialized
		/// object data about the <see cref="ApdGainCollection"/>.
		/// </param>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> that contains contextual
		/// information about the source or destination.
		/// </param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		protected ApdGainCollection(ISerializationInfo info, StreamingContext context) {
			// The items are held until OnDeserialization runs, so that the ApdGain objects are
			// fully deserialized before Add sees them.
			if (info == null) throw new ArgumentNullException("info");
			loadedItems = (ApdGain[])(info.GetValue("items", typeof(ApdGain[])));
		}
		// Actually set the values when deserialization has finished
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// Clearing the field after the items are added means a repeated callback adds nothing.
			if (loadedItems != null) {
				foreach (ApdGain item in loadedItems) this.Add(item);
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
			ApdGain[] array = new ApdGain[this.Count];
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
			// Items that implement ICloneable are cloned. Any other item is shared between the
			// copy and the original.
			ApdGainCollection result = new ApdGainCollection();
			foreach (ApdGain obj in this.Items) {
				ICloneable cloneable = obj as ICloneable;
				result.Add((cloneable == null) ? obj : (ApdGain)cloneable.Clone());
			}
			return result;
		}
		#endregion
		#region Find
		public ApdGain FindApdGain(double apdGain) {
			return FindApdGain(apdGain, true);
		}
		public ApdGain FindApdGain(double apdGain, bool throwIfNotFound) {
			foreach (ApdGain obj in this) {
				// A record matches if it lies within 0.001 of the value or of the negated value.
				// For example, a search for 12.0 finds a stored -12.0005. The first record that
				// matches is returned.
				if (Math.Abs(apdGain - obj.Gain) < 0.001 || Math.Abs(-apdGain - obj.Gain) < 0.001) return obj;
			}
			if (throwIfNotFound) throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Unable to find the apd gain {0}.", apdGain), "apdGain");
			return null;
		}
		#endregion
		#region Binary initialization
		internal ApdGainCollection(EepromBinaryReader reader) {
			if (reader == null) throw new ArgumentNullException("reader");
			// The count is a single byte, from 0 to 255. A count of zero reads nothing further and
			// leaves the collection empty.
			int itemCount = reader.ReadByte();
			if (itemCount > 0) {
				loadedItems = new ApdGain[itemCount];
				for (int i = 0; i < itemCount; i++) {
					loadedItems[i] = new ApdGain(reader);
				}
				// This moves the records that were just read into the collection through the same
				// path that deserialization uses.
				OnDeserialization(null);
			}
		}
		#endregion
		#region IEepromBinarySave Members

		void IEepromBinarySave.Write(EepromBinaryWriter writer) {
			// A count above 255 wraps when cast to a byte, and the stream would then not match the
			// records that follow. The count must come before the records.
			writer.Write((byte)this.Count);
			foreach (ApdGain x in this) ((IEepromBinarySave)x).Write(writer);
		}
		#endregion
		#region Serialization
		/// <summary>
		/// Initializes a new instance of the <see cref="ApdGainCollection"/>
		/// class with serialized data.
		/// </summary>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> that contains contextual
		/// information about the source or destination.
		/// </param>
		/// <param name="info">
		/// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized
		/// object data about the <see cref="ApdGainCollection"/>.
		/// </param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		protected ApdGainCollection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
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
