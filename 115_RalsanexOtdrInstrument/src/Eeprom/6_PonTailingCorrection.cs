using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
	/// <summary>
	/// PonTailingCorrection object is used to correct the PON tail after field calibration.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{2079EE13-929A-432B-A342-C5B7AA613D3A}")]
	public class PonTailingCorrection : EepromBase, ISerializable
	{
		/// <summary>
		/// Left at 0 until a stored value is read, so a new object applies no gain.
		/// </summary>
		double gain;
		/// <summary>
		/// Defaults to 1 rather than 0. If "pole" is missing from a formatter stream, the
		/// constructor below keeps this value.
		/// </summary>
		double pole = 1;

		/// <summary>
		/// Initializes a new instance of the PonTailingCorrection klass.
		/// </summary>
		public PonTailingCorrection() : base()
		{
		}

		#region ISerializable implementation

		#region Protected

		/// <summary>
		/// Protected constructor for PonTailingCorrection object deserialization.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">placeholder</see> for the serialization information.</param>
		/// <param name="context">A <see cref="StreamingContext">StreamingContext</see> that indicates where deserialization has occurred.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference.</exception>
		[CLSCompliant(false)]
		protected PonTailingCorrection(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Checked after the base constructor has already run with the same info.
			if (info == null) 
				throw new ArgumentNullException("info");

			/*
			 * Properties
			 */
			try
			{
				// Order matters: if "pole" is missing, the exception skips "gain" as well, so both
				// keep their field defaults (pole 1, gain 0).
				pole = info.GetDouble("pole");
				gain = info.GetDouble("gain");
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

			// The key names must match the ones read in the protected constructor, or values fall
			// back to their defaults on load.
			info.AddValue("pole", pole);
			info.AddValue("gain", gain);
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the amplifier pole.
		/// </summary>
		/// <remarks>
		/// Resolution: 0.1 Hz.
		/// </remarks>
		[Unit(Unit.Hz)]
		public double Pole
		{
			get{return pole;}
			set{pole = value;}
		}

		/// <summary>
		/// Gets or sets the compensation gain.
		/// </summary>
		/// <remarks>
		/// Resolution: 10 ns.
		/// </remarks>
		public double Gain
		{
			get{return gain;}
			set{gain = value;}
		}

		#endregion

		#region EepromBase implementation

		/// <summary>
		/// Initializes a new instance of the PonTailingCorrection object from a serialized binary stream.
		/// </summary>
		/// <param name="reader">Binary stream reader used to deserialize the object from the stream.</param>
		internal PonTailingCorrection(EepromBinaryReader reader) : base(reader)
		{
		}

		/// <summary>
		/// Gets a version of this EEPROM object binary format.
		/// </summary>
		protected internal override byte BinaryFormatVersion
		{
			// Write uses this version. Raising it needs a matching case in Read and Write, plus a
			// ReadVersionN that keeps reading older chips.
			get {return 1;}
		}

		internal override void Read(EepromBinaryReader reader, byte version)
		{
			switch(version)
			{
				case 0x01: ReadVersion1(reader); break;
				// The false flag marks a read failure. A chip written with a newer layout cannot
				// be loaded here.
				default: throw new UnknownEepromVersionException(false, GetType().FullName, version);
			}
		}

		internal override void Write(EepromBinaryWriter writer, byte version)
		{
			switch(version)
			{
				case 0x01: WriteVersion1(writer); break;
				default: throw new UnknownEepromVersionException(true, GetType().FullName, version);
			}
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Field order and width must mirror WriteVersion1 exactly: two 4-byte floats, pole first,
		/// then gain.
		/// </summary>
		private void ReadVersion1(EepromBinaryReader reader)
		{
			pole = reader.ReadSingle(0.1);
			gain = reader.ReadSingle(1e-8);
		}

		private void WriteVersion1(EepromBinaryWriter writer)
		{
			// Stored as float, so the double loses precision. For example, 0.1 round-trips only to
			// about 7 significant digits.
			writer.Write((float)pole);
			writer.Write((float)gain);
		}

		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		/// <summary>
		/// Bridges the framework SerializationInfo to the wrapper-based constructor, so both
		/// serialization paths share one body.
		/// </summary>
		protected PonTailingCorrection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}

	/// <summary>
	/// This class is a collection of <see cref="PonTailingCorrection">PonTailingCorrection</see> objects.
	/// </summary>
	/// <remarks>
	/// These objects are stored using EEPROM format versioning!
	/// </remarks>
	[Serializable]
	[EepromGuid("{D9568784-D355-4761-8802-ED5B2F8ED67B}")]
	public class PonTailingCorrectionCollection : System.Collections.ObjectModel.Collection<PonTailingCorrection>, ICloneable, ISerializableInfo, IDeserializationCallback, IEepromBinarySave, ISerializable
	{
		/// <summary>
		/// Holds items between construction and OnDeserialization. It is null whenever the items
		/// already live in the collection.
		/// </summary>
		private PonTailingCorrection[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the PonTailingCorrectionCollection class that is empty.
		/// </summary>
		public PonTailingCorrectionCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PonTailingCorrectionCollection class that is
		/// empty and has the specified initial capacity.
		/// </summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public PonTailingCorrectionCollection(System.Collections.Generic.IList<PonTailingCorrection> list) : base(list)
		{
		}

		#region ISerializable implementation
		#region Protected
		/// <summary>
		/// Initializes a new instance of the PonTailingCorrectionCollection from a serialized stream.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo">SerializationInfo</see> object
		/// to containing the information required to serialize the object.</param>
		/// <param name="context">The destination for this serialization.</param>
		/// <exception cref="ArgumentNullException">The info parameter is a null reference.</exception>
		[CLSCompliant(false)]
		protected PonTailingCorrectionCollection(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");

			// Items are not added here because formatter-created elements may not be fully
			// deserialized yet. OnDeserialization adds them.
			loadedItems = (PonTailingCorrection[])info.GetValue("items", typeof(PonTailingCorrection[]));
		}
		#endregion

		#region Public
		/// <summary>
		/// Implements <see cref="System.Runtime.Serialization.ISerializable">ISerializable</see>
		/// interface (Provides a <see cref="System.Runtime.Serialization.IDeserializationCallback">IDeserializationCallback</see> callback).
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			if(loadedItems != null)
			{
				foreach(PonTailingCorrection item in loadedItems) Add(item);
				// Cleared so that a second callback cannot add the same items twice.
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

			// Copied to a plain array so the formatter stores only the elements, not the
			// Collection internals.
			PonTailingCorrection[] arr = new PonTailingCorrection[Count];
			CopyTo(arr, 0);
			info.AddValue("items", arr);
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>A new instance of this instance.</returns>
		public virtual object Clone()
		{
			PonTailingCorrectionCollection result = new PonTailingCorrectionCollection();

			ICloneable cloneable;
			foreach (PonTailingCorrection item in Items)
			{
				// An item that does not implement ICloneable is added as the same reference, so
				// both collections share it.
				cloneable = item as ICloneable;
				if (cloneable != null)
					result.Add((PonTailingCorrection)cloneable.Clone());
				else
					result.Add(item);
			}

			return result;
		}
		#endregion
		#endregion

		#region EepromBase implementation
		internal PonTailingCorrectionCollection(EepromBinaryReader reader)
		{
			if(reader == null) throw new ArgumentNullException("reader");

			// The count is a single byte, so at most 255 items can be stored. An empty collection
			// is written as just this zero byte.
			int length = reader.ReadByte();
			if (length > 0)
			{
				loadedItems = new PonTailingCorrection[length];
				for (int loop = 0; loop < length; loop++)
				{
					loadedItems[loop] = new PonTailingCorrection(reader);
				}

				// Called directly because no formatter runs on the binary path. Without it, the
				// items would stay in loadedItems.
				OnDeserialization(null);
			}
		}

		void IEepromBinarySave.Write(EepromBinaryWriter writer)
		{
			// The cast keeps only the low byte. For example, 256 items would be written as 0, and
			// the reader would then load nothing.
			writer.Write((byte)Count);
			foreach(PonTailingCorrection item in this) ((IEepromBinarySave)item).Write(writer);
		}
		#endregion

		#region Automatically generated legacy serialization support code
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
		protected PonTailingCorrectionCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context){}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);}
		#endregion
	}
}
