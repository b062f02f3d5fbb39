using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Instrument;
using System.Collections.Generic;
using Ralsanex.Otdr.Instrument.Simulation;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>
	/// Pulse object describes a specific pulse from the instrument.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{052BB5BF-D187-4B8D-9479-6DC5D3C30C66}")]
	public class Pulse : EepromBase, ISerializable
	{
		/// <summary>
		/// Never null after the public constructor. The property setter rejects null, but binary
		/// and formatter loads assign it directly.
		/// </summary>
		private RxGainModeCollection rxGainModeList;
		private double width;
		private double incidentApdPower;
		private double normalizationExponent;
		private double minimumRange;
		private double maximumRange;
		private double maximumReflectanceLevelToDisplay;
		private double opticalPulseCalibration;

		/// <summary>
		/// Initializes a new instance of the Pulse class.
		/// </summary>
		public Pulse() : base()
		{
			this.rxGainModeList = new RxGainModeCollection();
		}

		#region ISerializable implementation
		#region Protected
		/// <summary>
		/// Protected constructor for Pulse object deserialization.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">placeholder</see> for the serialization information.</param>
		/// <param name="context">A <see cref="StreamingContext">StreamingContext</see> that indicates where deserialization has occurred.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		protected Pulse(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (info == null) 
				throw new ArgumentNullException("info");

			/*
			 * Properties
			 */
			try
			{
				// If any key is missing, every field after it keeps its default. Older streams
				// therefore depend on the key order shown here.
				rxGainModeList = (RxGainModeCollection)info.GetValue("rxGainModeList", typeof(RxGainModeCollection));
				width = info.GetDouble("width");
				incidentApdPower = info.GetDouble("incidentApdPower");
				normalizationExponent = info.GetDouble("normalizationExponent");
				minimumRange = info.GetDouble("minimumRange");
				maximumRange = info.GetDouble("maximumRange");
				maximumReflectanceLevelToDisplay = info.GetDouble("maximumReflectanceLevelToDisplay");
				opticalPulseCalibration = info.GetDouble("opticalPulseCalibration");
			}
			catch(SerializationException) {}
		}
		#endregion

		#region Public
		/// <summary>
		///	Populates a <see cref="ISerializationInfo">SerializationInfo</see> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">SerializationInfo</see> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("rxGainModeList", rxGainModeList);
			info.AddValue("width", width);
			info.AddValue("incidentApdPower", incidentApdPower);
			info.AddValue("normalizationExponent", normalizationExponent);
			info.AddValue("minimumRange", minimumRange);
			info.AddValue("maximumRange", maximumRange);
			info.AddValue("maximumReflectanceLevelToDisplay", maximumReflectanceLevelToDisplay);
			info.AddValue("opticalPulseCalibration", opticalPulseCalibration);
		}
		
		/// <summary>
		/// Clones the reference members excluding value types and trings.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers ();

			// The list is deep-copied, so a cloned pulse does not share gain modes with its
			// source.
			ICloneable cloneable = rxGainModeList;
			if (cloneable != null)
				rxGainModeList = (RxGainModeCollection)cloneable.Clone();
		}
		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the RX gain modes.
		/// </summary>
		public RxGainModeCollection RxGainModeList
		{
			get {return rxGainModeList;}
			set 
			{
				// Rejects null because HighestGainMode and WriteVersion2 dereference the list
				// without a check.
				if (value == null)
					throw new ArgumentNullException();
				rxGainModeList = value;
			}
		}

		/// <summary>
		/// Gets or sets the pulse width.
		/// </summary>
		/// <value>A value, in seconds, that represents the pulse duration.</value>
		/// <remarks>
		/// Resolution: 10 ns.
		/// </remarks>
		[Unit(Unit.s)]
		public double Width
		{
			get {return width;}
			set{width = value;}
		}

		/// <summary>
		/// Gets or sets the incident power at the 0 XR gain mode level on the APD at 1310 nm.
		/// </summary>
		/// <value>A value, in watts, that represents the incident power.</value>
		/// <remarks>
		/// Resolution: 1 pW.
		/// </remarks>
		[Unit(Unit.W)]
		public double IncidentApdPower
		{
			get {return incidentApdPower;}
			set{incidentApdPower = value;}
		}

		/// <summary>
		/// Gets or sets the normalization exponent.
		/// </summary>
		public double NormalizationExponent
		{
			get {return normalizationExponent;}
			set{normalizationExponent = value;}
		}

		/// <summary>
		/// Gets or sets the minimum range for the specific pulse.
		/// </summary>
		/// <remarks>
		/// Resolution: 0.1 &#181;m.
		/// </remarks>
		[Unit(Unit.s)]
		public double MinimumRange
		{
			get {return minimumRange;}
			set{minimumRange = value;}
		}

		/// <summary>
		/// Gets or sets the maximum range for the specific pulse.
		/// </summary>
		/// <remarks>
		/// Resolution: 0.1 &#181;m.
		/// </remarks>
		[Unit(Unit.s)]
		public double MaximumRange
		{
			get {return maximumRange;}
			set{maximumRange = value;}
		}

		/// <summary>
		/// Gets or sets the maximum reflectance level to display.
		/// </summary>
		/// <remarks>Resolution: 1 dB.</remarks>
		[Unit(Unit.dBm)]
		public double MaximumReflectanceLevelToDisplay
		{
			get {return maximumReflectanceLevelToDisplay;}
			set{maximumReflectanceLevelToDisplay = value;}
		}

		/// <summary>
		/// Returns the optical pulse power calibration constant.
		/// </summary>
		/// <remarks>
		/// Resolution: 1 pW.
		/// </remarks>
		[Unit(Unit.s)]
		public double OpticalPulseCalibration
		{
			get { return opticalPulseCalibration; }
			set { opticalPulseCalibration = value; }
		}

		/// <summary>
		/// Gets a <see cref="RxGainMode"/> object for the highest gain mode supported by this pulse.
		/// </summary>
		public RxGainMode HighestGainMode 
		{
			get 
			{
				RxGainMode result = null;
				// Returns null for an empty list.
				if (rxGainModeList.Count > 0) 
				{
					result = rxGainModeList[0];
					for (int Loop = 1; Loop < rxGainModeList.Count; Loop++) 
					{
						// With >=, ties go to the later entry. For example, with modes 2, 5, 5,
						// the last 5 is returned.
						if (rxGainModeList[Loop].GainMode >= result.GainMode) 
							result = rxGainModeList[Loop];
					}
				}
				return result;
			}
		}

		#endregion

		#region EepromBase implementation
		/// <summary>
		/// Initializes a new instance of the Pulse object from a serialized binary stream.
		/// </summary>
		/// <param name="reader">Binary stream reader used to deserialize the object from the stream.</param>
		internal Pulse(EepromBinaryReader reader) : base(reader)
		{
		}

		/// <summary>
		/// Gets the binary format version that is used during write operation.
		/// </summary>
		protected internal override byte BinaryFormatVersion
		{get{return 2;}}

		internal override void Read(EepromBinaryReader reader, byte version)
		{
			switch(version)
			{
				case 0x01: ReadVersion1(reader); break;
				case 0x02: ReadVersion2(reader); break;
				default: throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}
		}

		internal override void Write(EepromBinaryWriter writer, byte version)
		{
			switch(version)
			{
				// Asking for version 1 still writes the version 2 layout, because only one writer
				// exists. A later read must then use version 2.
				case 0x01:
				case 0x02: WriteVersion2(writer); break;
				default: throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		#endregion

		#region Implementation
		/// <summary>
		/// Version 1 has no optical pulse calibration, so that field keeps its prior value (0 on a
		/// fresh object).
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader)
		{
			width = reader.ReadSingle(PulseEpsilon);
			incidentApdPower = reader.ReadSingle(1e-12);
			normalizationExponent = reader.ReadSingle(ApdGainEpsilon);
			minimumRange = reader.ReadSingle(0.1e-6);
			maximumRange = reader.ReadSingle(0.1e-6);
			maximumReflectanceLevelToDisplay = reader.ReadByte();
			rxGainModeList = new RxGainModeCollection(reader);
		}

		/// <summary>
		/// Identical to version 1 except that opticalPulseCalibration is inserted after
		/// normalizationExponent. The fields must keep exactly this order.
		/// </summary>
		private void ReadVersion2(EepromBinaryReader reader)
		{
			width = reader.ReadSingle(PulseEpsilon);
			incidentApdPower = reader.ReadSingle(1e-12);
			normalizationExponent = reader.ReadSingle(ApdGainEpsilon);
			opticalPulseCalibration = reader.ReadSingle(1e-12);
			minimumRange = reader.ReadSingle(0.1e-6);
			maximumRange = reader.ReadSingle(0.1e-6);
			// Read as one unsigned byte, so only whole values from 0 to 255 survive. Negative or
			// fractional levels do not round-trip.
			maximumReflectanceLevelToDisplay = reader.ReadByte();
			rxGainModeList = new RxGainModeCollection(reader);
		}

		private void WriteVersion2(EepromBinaryWriter writer)
		{
			writer.Write((float)width);
			writer.Write((float)incidentApdPower);
			writer.Write((float)normalizationExponent);
			// Precision is reduced to float. The reader expects this value in fourth place.
			writer.Write((float)opticalPulseCalibration);
			writer.Write((float)minimumRange);
			writer.Write((float)maximumRange);
			// The cast drops any fraction, so a level of 12.7 is stored as 12. The binary reader
			// reads it back as a whole number.
			writer.Write((byte)maximumReflectanceLevelToDisplay);
			((IEepromBinarySave)rxGainModeList).Write(writer);
		}

		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected Pulse(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}

	/// <summary>
	/// This class is a collection of <see cref="Pulse">Pulse</see> objects.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{B280A379-0FB2-42B8-8B22-6BD16F44DBF4}")]
	public class PulseCollection : System.Collections.ObjectModel.Collection<Pulse>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable
	{
		private Pulse[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the PulseCollection that is empty.
		/// </summary>
		public PulseCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PulseCollection that is
		/// empty and has the specified initial capacity.
		/// </summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public PulseCollection(IList<Pulse> list) : base(list)
		{
		}

		#region ISerializable implementation
		#region Protected
		/// <summary>
		/// Initializes a new instance of the PulseCollection from a serialized stream.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">SerializationInfo</see> object
		/// to containing the information required to serialize the object.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info parameter is a null reference.</exception>
		[CLSCompliant(false)]
		protected PulseCollection(ISerializationInfo info, StreamingContext context) : base()
		{
			if(info == null) throw new ArgumentNullException("info");

			loadedItems = (Pulse[])info.GetValue("items", typeof(Pulse[]));
		}

		#endregion

		#region Public

		/// <summary>
		/// Implements <see cref="ISerializable">ISerializable</see>
		/// interface (Provides a <see cref="IDeserializationCallback">IDeserializationCallback</see> callback).
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			if(loadedItems != null)
			{
				foreach(Pulse item in loadedItems) Add(item);
				loadedItems = null;
			}
		}

		/// <summary>
		/// Gets the object data for serialization.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			Pulse[] arr = new Pulse[Count];
			CopyTo(arr, 0);
			info.AddValue("items", arr);
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>A new instance of this instance.</returns>
		public virtual object Clone()
		{
			PulseCollection result = new PulseCollection();

			ICloneable cloneable;
			foreach (Pulse item in Items)
			{
				cloneable = item as ICloneable;
				if (cloneable != null)
					result.Add((Pulse)cloneable.Clone());
				else
					result.Add(item);
			}

			return result;
		}
		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// Gets the shortest <see cref="Pulse">pulse width</see> from this list.
		/// </summary>
		public Pulse ShortestPulse
		{
			get
			{
				// Starting at +Infinity means any finite width can win. NaN widths are never
				// picked, and an empty list returns null.
				double min = double.PositiveInfinity;
				Pulse p = null;
				foreach(Pulse pulse in this)
				{
					// The comparison is strict, so among equal shortest widths the first one wins.
					if(pulse.Width < min)
					{
						p = pulse;
						min= pulse.Width;
					}
				}
				return p;
			}
		}

		/// <summary>
		/// Gets the longest <see cref="Pulse">pulse width</see> from this list.
		/// </summary>
		public Pulse LongestPulse
		{
			get
			{
				// Starting at 0 means a pulse of width 0 or below is never returned. If every
				// width is like that, or the list is empty, the result is null.
				double max = 0;
				Pulse p = null;
				foreach(Pulse pulse in this)
				{
					if(pulse.Width > max)
					{
						max= pulse.Width;
						p = pulse;
					}
				}
				return p;
			}
		}


		#endregion

		#region Methods

		/// <summary>
		/// Finds a pulse object for a given pulse width.
		/// </summary>
		/// <param name="pulseWidth">Pulse width, in seconds.</param>
		/// <returns>A <see cref="Pulse">pulse</see> object.</returns>
		/// <exception cref="ArgumentException">"Unable to find pulse with pulse width {pulseWidth}.</exception>
		public Pulse FindPulse(double pulseWidth)
		{
			return FindPulse(pulseWidth, true);
		}

		/// <summary>
		/// Finds a pulse object for a given pulse width.
		/// </summary>
		/// <param name="pulseWidth">Pulse width, in seconds.</param>
		/// <returns><see cref="Pulse">Pulse</see> object or null (if not found).</returns>
		public Pulse FindPulse(double pulseWidth, bool throwIfNotFound)
		{
			foreach (Pulse pulse in this)
			{
				// The match tolerance is 1e-10 s, or 0.1 ns. For example, 1e-6 matches a stored
				// 1.00000005e-6 that came back from float storage.
				if(Math.Abs(pulseWidth - pulse.Width) < 1e-10)
				{
					return pulse;
				}
			}

			if(throwIfNotFound) 
				throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Unable to find the pulse with pulse width {0}.", pulseWidth), "pulseWidth");

			return null;
		}

		/// <summary>
		/// Finds pulses before and after specific pulse width.
		/// </summary>
		/// <param name="pulseWidth">Pulse width.</param>
		/// <param name="pulseBefore">Previous pulse.</param>
		/// <param name="pulseAfter">Next pulse.</param>
		/// <param name="exactPulse">An exact pulse (if found).</param>
		public void FindAdjacentPulses([Unit(Unit.s)]double pulseWidth, out Pulse pulseBefore, out Pulse pulseAfter, out Pulse exactPulse)
		{
			// All outputs start as null, so a missing neighbour, such as nothing shorter than the
			// shortest pulse, comes back as null.
			pulseBefore = null;
			pulseAfter = null;
			exactPulse = null;
			foreach (Pulse pulse in this)
			{
				if(Math.Abs(pulseWidth - pulse.Width) < 1e-10)
				{
					exactPulse = pulse;
					// The scan stops at the exact match, so before and after reflect only the
					// pulses listed earlier and may be null or not the nearest.
					break;
				}

				// A width within tolerance never reaches this point. Anything not strictly shorter
				// counts as after.
				if(pulse.Width < pulseWidth)
				{
					if (pulseBefore == null)
						pulseBefore = pulse;
					else
					{
						if (pulseBefore.Width < pulse.Width)
							pulseBefore = pulse;
					}
				}
				else
				{
					if (pulseAfter == null)
						pulseAfter = pulse;
					else
					{
						// With <=, the later entry wins among equal widths. For before, a strict <
						// keeps the earlier one.
						if (pulse.Width <= pulseAfter.Width)
							pulseAfter = pulse;
					}
				}
			}
		}

		#endregion

		#region EepromBase implementation
		/// <summary>
		/// Initializes a new instance of the PulseCollection object from a serialized binary stream.
		/// </summary>
		/// <param name="reader">Binary stream reader used to deserialize the object from the stream.</param>
		internal PulseCollection(EepromBinaryReader reader)
		{
			if(reader == null) throw new ArgumentNullException("reader");

			// One count byte, then each pulse in turn. The same single-byte limit of 255 applies
			// to Write.
			int length = reader.ReadByte();
			if (length > 0)
			{
				loadedItems = new Pulse[length];
				for (int loop = 0; loop < length; loop++)
				{
					loadedItems[loop] = new Pulse(reader);
				}

				// Moves the read pulses into the collection, which the binary path must do itself.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer)
		{
			// A count over 255 is truncated to its low byte, so the layout no longer matches the
			// pulses that follow it.
			writer.Write((byte)Count);
			foreach(Pulse pulse in Items) ((IEepromBinarySave)pulse).Write(writer);
		}
		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected PulseCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}
}
