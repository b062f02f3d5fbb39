using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Instrument;
using System.Collections.Generic;
using Ralsanex.Otdr.Instrument.Simulation;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>
	/// Pulsor object describes the electro-mechanical path that exists from the laser diode to the connector.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{8E9739DD-1FE8-419E-9F65-9291FC6D6140}")]
	public class Pulsor : EepromBase, ISerializable
	{
		/// <summary>
		/// May be null. The binary layout stores a presence flag ahead of the laser data.
		/// </summary>
		private Laser laser;
		private byte position;
		private double resistorValue;
		private double timeToOutputConnector;
		private CalibrationStatus timeToOutputConnectorCalibrationStatus;

		/// <summary>
		/// Initializes a new instance of the Pulsor class.
		/// </summary>
		public Pulsor() : base()
		{
		}

		#region ISerializable implementation
		#region Protected
		/// <summary>
		/// Protected constructor for Pulsor object deserialization.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">placeholder</see> for the serialization information.</param>
		/// <param name="context">A <see cref="StreamingContext">StreamingContext</see> that indicates where deserialization has occurred.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		protected Pulsor(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (info == null) 
				throw new ArgumentNullException("info");

			/*
			 * Properties
			 */
			try
			{
				laser = (Laser)info.GetValue("laser", typeof(Laser));
				position = info.GetByte("position");
				resistorValue = info.GetDouble("resistorValue");
				timeToOutputConnector = info.GetDouble("timeToOutputConnector");
				// The status is stored as an int. If this key is missing, the status keeps its
				// default while the earlier fields are already set.
				timeToOutputConnectorCalibrationStatus = (CalibrationStatus)info.GetInt32("timeToOutputConnectorCalibrationStatus");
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

			info.AddValue("laser", laser);
			info.AddValue("position", position);
			info.AddValue("resistorValue", resistorValue);
			info.AddValue("timeToOutputConnector", timeToOutputConnector);
			info.AddValue("timeToOutputConnectorCalibrationStatus", (int) timeToOutputConnectorCalibrationStatus);
		}
		
		/// <summary>
		/// Clones the reference members excluding value types and trings.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers ();

			// The laser is deep-copied, so a cloned pulsor does not share it. A null laser stays
			// null.
			ICloneable cloneable = laser;
			if (cloneable != null)
				laser = (Laser)cloneable.Clone();
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the laser diode at this position.
		/// </summary>
		public Laser Laser
		{
			get {return laser;}
			set{laser = value;}
		}

		/// <summary>
		/// Gets or sets the position of the laser.
		/// </summary>
		public byte Position
		{
			get {return position;}
			set{position = value;}
		}

		/// <summary>
		/// Gets or sets the resistor value.
		/// </summary>
		public double ResistorValue
		{
			get {return resistorValue;}
			set{resistorValue = value;}
		}

		/// <summary>
		/// Gets or sets the time to the output connector from the appropriate laser, in seconds.
		/// </summary>
		/// <value>A value, in seconds, that represents the time to output connector.</value>
		/// <remarks>
		/// Resolution: 10 ns.
		/// </remarks>
		[Unit(Unit.s)]
		public double TimeToOutputConnector
		{
			get {return timeToOutputConnector;}
			set{timeToOutputConnector = value;}
		}

		/// <summary>
		/// Gets or sets the calibration status of the time to output connector.
		/// </summary>
		public CalibrationStatus TimeToOutputConnectorCalibrationStatus
		{
			get {return timeToOutputConnectorCalibrationStatus;}
			set{timeToOutputConnectorCalibrationStatus = value;}
		}
		#endregion

		#region EepromBase implementation
		/// <summary>
		/// Initializes a new instance of the Pulsor object from a serialized binary stream.
		/// </summary>
		/// <param name="reader">Binary stream reader used to deserialize the object from the stream.</param>
		internal Pulsor(EepromBinaryReader reader) : base(reader)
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
				// Each version is written in its own layout, so it reads back with the matching reader.
				case 0x01: WriteVersion1(writer); break;
				case 0x02: WriteVersion2(writer); break;
				default: throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		#endregion

		#region Implementation
		/// <summary>
		/// Version 1 has no calibration status, so it keeps its default. The byte and float read
		/// next are consumed only to keep the stream aligned.
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader)
		{
			position = reader.ReadByte();
			resistorValue = reader.ReadSingle(ApdGainEpsilon);
			bool hasLaser = reader.ReadBoolean();
			// The laser data sits inline, between the flag and the status byte. It is present only
			// when the flag is true.
			if(hasLaser) laser = new Laser(reader);
			// Discarded. Removing this read or the next one would shift timeToOutputConnector and
			// every following object.
			reader.ReadByte();
			reader.ReadSingle(1e-12);
			timeToOutputConnector = reader.ReadSingle(PulseEpsilon);
		}

		private void ReadVersion2(EepromBinaryReader reader)
		{
			position = reader.ReadByte();
			resistorValue = reader.ReadSingle(ApdGainEpsilon);
			bool hasLaser = reader.ReadBoolean();
			if(hasLaser) laser = new Laser(reader);
			// A byte read is cast without a range check, so any value from 0 to 255 becomes a
			// CalibrationStatus.
			this.timeToOutputConnectorCalibrationStatus = (CalibrationStatus)reader.ReadByte();
			timeToOutputConnector = reader.ReadSingle(PulseEpsilon);
		}

		private void WriteVersion1(EepromBinaryWriter writer)
		{
			writer.Write(position);
			writer.Write((float)resistorValue);
			writer.Write(laser != null);
			if(laser != null) ((IEepromBinarySave)laser).Write(writer);
			// Placeholders for the two fields that the version 1 reader discards.
			writer.Write((byte)0);
			writer.Write((float)0);
			writer.Write((float)timeToOutputConnector);
		}

		private void WriteVersion2(EepromBinaryWriter writer)
		{
			writer.Write(position);
			writer.Write((float)resistorValue);
			// The presence flag must come before the laser so the reader knows whether laser bytes
			// follow.
			writer.Write(laser != null);
			if(laser != null) ((IEepromBinarySave)laser).Write(writer);
			writer.Write((byte)this.timeToOutputConnectorCalibrationStatus);
			writer.Write((float)timeToOutputConnector);
		}

		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected Pulsor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}

	/// <summary>
	/// This class is a collection of <see cref="Pulsor">Pulsor</see> objects.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{5C642168-BCE7-42AD-B002-C35A954C80A6}")]
	public class PulsorCollection : System.Collections.ObjectModel.Collection<Pulsor>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable
	{
		private Pulsor[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the PulsorCollection class that is empty.
		/// </summary>
		public PulsorCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PulsorCollection class that is
		/// empty and has the specified initial capacity.
		/// </summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public PulsorCollection(IList<Pulsor> list) : base(list)
		{
		}

		#region ISerializable implementation
		#region Protected
		/// <summary>
		/// Initializes a new instance of the PulsorCollection from a serialized stream.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">SerializationInfo</see> object
		/// to containing the information required to serialize the object.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info parameter is a null reference.</exception>
		[CLSCompliant(false)]
		protected PulsorCollection(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			// Adding items is deferred to OnDeserialization, once the formatter has finished
			// building the elements.
			loadedItems = (Pulsor[])info.GetValue("items", typeof(Pulsor[]));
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
				foreach(Pulsor item in loadedItems) Add(item);
				// Cleared so that repeated callbacks do not duplicate entries.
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

			Pulsor[] arr = new Pulsor[Count];
			CopyTo(arr, 0);
			info.AddValue("items", arr);
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>A new instance of this instance.</returns>
		public virtual object Clone()
		{
			PulsorCollection result = new PulsorCollection();

			ICloneable cloneable;

			foreach (Pulsor item in Items)
			{
				cloneable = item as ICloneable;
				if (cloneable != null )
					result.Add((Pulsor)cloneable.Clone());
				else
					result.Add(item);
			}

			return result;
		}
		#endregion
		#endregion

		#region Methods

		/// <summary>
		/// Finds a laser object for a given wavelength.
		/// </summary>
		/// <param name="wavelength">Wav´elength in meters.</param>
		/// <returns>A <see cref="Laser">laser</see> object.</returns>
		/// <exception cref="ArgumentException">Unable to find laser with the wavelength {wavelength}.</exception>
		public Laser FindLaser(double wavelength)
		{
			return FindLaser(wavelength, true);
		}

		/// <summary>
		/// Finds a laser object for a given wavelength.
		/// </summary>
		/// <param name="wavelength">Wave´length in meters.</param>
		/// <returns><see cref="Laser">laser</see>, if found, or <c>null</c>.</returns>
		public Laser FindLaser(double wavelength, bool throwIfNotFound)
		{
			foreach (Pulsor pulsor in this)
			{
				// Pulsors without a laser are skipped. The tolerance is 1e-9 m, or 1 nm, so for
				// example 1310e-9 matches a stored 1310.4e-9.
				if(pulsor.Laser != null && Math.Abs(pulsor.Laser.NominalWavelength - wavelength) < 1e-9)
				{
					// The first matching pulsor wins. If several carry the same wavelength, later
					// ones are never returned.
					return pulsor.Laser;
				}
			}

			if(throwIfNotFound) 
				throw new ArgumentException(String.Format(CultureInfo.CurrentCulture, "Unable to find laser with the wavelength {0}.", wavelength), "wavelength");

			return null;
		}

		#endregion

		#region EepromBase implementation
		internal PulsorCollection(EepromBinaryReader reader)
		{
			if(reader == null) throw new ArgumentNullException("reader");

			// One count byte, then each pulsor with its optional laser inline.
			int length = reader.ReadByte();
			if (length > 0)
			{
				loadedItems = new Pulsor[length];
				for (int loop = 0; loop < length; loop++)
				{
					loadedItems[loop] = new Pulsor(reader);
				}

				// Moves the read pulsors into the collection, because no formatter callback runs
				// on this path.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer)
		{
			// Only the low byte of Count is written, so at most 255 pulsors can be stored.
			writer.Write((byte)Count);
			foreach(Pulsor item in this) ((IEepromBinarySave)item).Write(writer);
		}

		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected PulsorCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}
}
