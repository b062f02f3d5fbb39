using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>A collection of <see cref="TemperatureCalibration" />s.</summary>
	[EepromGuid("{FC553529-93DC-4689-A7C4-4D0925D72749}")]
	[Serializable]
	public class TemperatureCalibrationCollection : Collection<TemperatureCalibration>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable
	{
		/// <summary>Initialises a new instance of the <see cref="TemperatureCalibrationCollection" /> class.</summary>
		public TemperatureCalibrationCollection()
		{
		}

		/// <summary>Initialises a new instance of the <see cref="TemperatureCalibrationCollection" /> class that contains items copied from the specified list.</summary>
		/// <param name="list">The list whose items are copied to this collection.</param>
		public TemperatureCalibrationCollection(IList<TemperatureCalibration> list) : base(list)
		{
		}

		#region ISerializable
		/// <summary>Initialises a new instance of the <see cref="TemperatureCalibrationCollection" /> class from the specified <see cref="ISerializationInfo" />.</summary>
		/// <param name="info">The <b>ISerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected TemperatureCalibrationCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// Items are held back here rather than added at once, because the contained objects
			// may not be fully deserialized yet; OnDeserialization adds them later.
			loadedItems = (TemperatureCalibration[]) info.GetValue("items", typeof (TemperatureCalibration[]));
		}

		/// <summary>Initialises a new instance of the <see cref="TemperatureCalibrationCollection" /> class from the specified <see cref="SerializationInfo" />.</summary>
		/// <param name="info">The <b>SerializationInfo</b> holding <paramref name="info" />.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected TemperatureCalibrationCollection(SerializationInfo info, StreamingContext context) : this((ISerializationInfo) new SerializationInfoWrapper(info), context)
		{
		}

		private TemperatureCalibration[] loadedItems;

		/// <summary>Initiates the deserialization.</summary>
		/// <remarks>Do not use this method. It is intended to be called from the framework only.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Null means either nothing is pending or the items were already added, so a second
			// callback adds no duplicates.
			if (loadedItems != null)
			{
				// Items are sorted by ascending Temperature whenever they come from the serialized
				// or binary form, whatever order they were stored in. Items added later through
				// the collection methods are not sorted.
				Array.Sort(loadedItems, delegate(TemperatureCalibration x, TemperatureCalibration y) { return x.Temperature.CompareTo(y.Temperature); });
				foreach (var eeprom in loadedItems)
					base.Add(eeprom);
				// Clearing the pending array makes this method run its body at most once per load.
				loadedItems = null;
			}
		}

		/// <summary>Populates a <see cref="ISerializationInfo" /> with the data needed to serialize the target object.</summary>
		/// <param name="info">The <b>ISerializationInfo</b> to populate with data.</param>
		/// <param name="context">The context for the serialization (see <see cref="StreamingContext" />).</param>
		/// <exception cref="ArgumentNullException"><paramref name="info" /> is <b>null</b> (<b>Nothing</b> in Microsoft Visual Basic).</exception>
		/// <remarks>When you override this method, make sure you call the overriden base class method.</remarks>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// A plain array is stored instead of the collection itself, so the reading constructor
			// can restore it without the Collection base state.
			var items = new TemperatureCalibration[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}

		/// <summary>Populates a <see cref="SerializationInfo" /> with the data needed to serialize the target object.</summary>
		/// <param name="info">The <b>SerializationInfo</b> to populate with data.</param>
		/// <param name="context">The context for the serialization (see <see cref="StreamingContext" />).</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData((ISerializationInfo) new SerializationInfoWrapper(info), context);
		}
		#endregion

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		/// <remarks>The clone operation clones each item.</remarks>
		public virtual object Clone()
		{
			var clone = new TemperatureCalibrationCollection();
			foreach (var item in Items)
			{
				// Items that implement ICloneable are deep copied, and any others are shared with
				// the source collection. The clone keeps the current order without sorting again.
				var cloneable = item as ICloneable;
				if (cloneable != null)
					clone.Add((TemperatureCalibration) cloneable.Clone());
				else
					clone.Add(item);
			}
			return clone;
		}

		internal TemperatureCalibrationCollection(EepromBinaryReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			// The count is a single byte, so at most 255 points can be stored. A count of zero
			// leaves the collection empty.
			var eepromCount = reader.ReadByte();
			if (eepromCount > 0)
			{
				loadedItems = new TemperatureCalibration[eepromCount];
				for (var i = 0; i < eepromCount; i++)
					loadedItems[i] = new TemperatureCalibration(reader);
				// Binary reading has no framework callback, so the sort-and-add step is called
				// directly here.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer)
		{
			// The count is truncated to a byte. With 256 items or more, the stored count no longer
			// matches the number of items written after it.
			writer.Write((byte) Count);
			foreach (var eeprom in this)
				((IEepromBinarySave) eeprom).Write(writer);
		}
	}
}
