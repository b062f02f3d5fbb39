using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Root of the calibration data; Clone gives a deep copy so an edited copy does not change the
	/// source.
	/// </summary>
	[Serializable()]
	public class Calibration: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class Calibration.
		/// </summary>
		public Calibration()
		{
			channels = new ChannelCollection();
			ponCollection = new PonCollection();
		}

		/// <summary>
		/// Constructor for the class Calibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected Calibration(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// Entries are read in order, and the first missing one leaves it and every later field
			// unread; channels and ponCollection, which the setters never allow to be null, then
			// start empty as in the public constructor.
			try
			{
				configuration = (CalibrationConfiguration)info.GetValue("configuration", typeof(CalibrationConfiguration));
				channels = (ChannelCollection)info.GetValue("channels", typeof(ChannelCollection));
				version = (Version)info.GetValue("version", typeof(Version));
				broadband = (Broadband)info.GetValue("broadband", typeof(Broadband));
				ponCollection = (PonCollection)info.GetValue("ponCollection", typeof(PonCollection));
			}
			catch(System.Runtime.Serialization.SerializationException)
			{}
			if(channels == null) channels = new ChannelCollection();
			if(ponCollection == null) ponCollection = new PonCollection();
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			info.AddValue("configuration", configuration);
			info.AddValue("channels", channels);
			info.AddValue("version", version);
			info.AddValue("broadband", broadband);
			info.AddValue("ponCollection", ponCollection);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			Calibration clone = (Calibration)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clones all reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Each member is replaced by its own clone so the copy shares no mutable objects with
			// the original; null members stay null.
			ICloneable member = configuration;
			if(member != null) configuration = (CalibrationConfiguration)member.Clone();
			member = channels;
			if(member != null) channels = (ChannelCollection)member.Clone();
			member = version;
			if(member != null) version = (Version)member.Clone();
			member = broadband;
			if(member != null) broadband = (Broadband)member.Clone();
			member = ponCollection;
			if(member != null) ponCollection = (PonCollection)member.Clone();
		}
		#endregion

		#region Properties
		#region Configuration
		private CalibrationConfiguration configuration = null;

		public CalibrationConfiguration Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
			}
		}
		#endregion

		#region Channels
		private ChannelCollection channels;

		public ChannelCollection Channels
		{
			get
			{
				return channels;
			}
			set
			{
				// Channels may never be set to null; the public constructor also starts it as an
				// empty collection.
				if(value == null) throw new ArgumentNullException();
				channels = value;
			}
		}
		#endregion

		#region Version
		private Version version = null;

		/// <summary>
		/// Version is not XML-serialized directly; VersionXml carries it as a string instead.
		/// </summary>
		[XmlIgnore()]
		public Version Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}
		public string VersionXml
		{
			get
			{
				return version == null ? null : version.ToString();
			}
			// new Version throws on a null or badly formed string, so a bad version text fails the
			// whole XML load.
			set
			{
				version = new Version(value);
			}
		}
		#endregion

		#region Broadband
		private Broadband broadband;

		public Broadband Broadband
		{
			get
			{
				return broadband;
			}
			set
			{
				broadband = value;
			}
		}
		#endregion

		#region PonList
		private PonCollection ponCollection;

		public PonCollection PonList
		{
			get
			{
				return ponCollection;
			}
			set
			{
				if(value == null) throw new ArgumentNullException();
				ponCollection = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class Calibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected Calibration(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
