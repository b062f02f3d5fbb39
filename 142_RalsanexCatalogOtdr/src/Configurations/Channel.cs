using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
	/// <summary>
	/// Contains information about the wavelengths available in this OTDR model.
	/// </summary>
	/// <remarks>
	/// WARNING: Class must be serialized by using the default clone to allow Zip file.
	/// For maintenance best reason, seems better not to change this behvaiour.
	/// </remarks>
    [Serializable]
    [CLSCompliant(true)]
    public class Channel : ISerializableInfo, ICloneable, IComparable, IComparable<Channel>
	{
		private string channelName;
		private double frequency;
		private bool isFavorite;

		/// <summary>
		/// Occurs when the IsFavorite proeprty has changed.
		/// </summary>
		public static event EventHandler<EventArgs> IsFavoriteChanged;

		/// <summary>
		/// Initializes a new instance of the Channel class.
		/// </summary>
		public Channel(double frequency, string channelName)
		{
			this.frequency = frequency;
			this.channelName = channelName;
		}

		#region ISerializableInfo implementation

		/// <summary>
		/// Initializes a new instance of the Channel class from a serialization stream.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected Channel(ISerializationInfo info, StreamingContext context)
		{
			// Null info is rejected before any field is read.
			if (info == null)
				throw new ArgumentNullException("info");

			// A missing entry raises SerializationException, which is swallowed. Fields read
			// before the failure keep their values, and the rest keep their defaults (null, 0,
			// false).
			try
			{
				// The key "channelName2" must match the one GetObjectData writes, or the name will
				// not round-trip.
				this.channelName = info.GetString("channelName2");
			}
			catch (SerializationException)
			{
			}

			try
			{
				this.frequency = info.GetDouble("frequency");
				// Favorite state is restored directly into the field, so IsFavoriteChanged is not
				// raised during deserialization.
				this.isFavorite = info.GetBoolean("isFavorite");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Serializes this instance.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("channelName2", this.channelName);
			info.AddValue("frequency", this.frequency);
			info.AddValue("isFavorite", this.isFavorite);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the wavelength in meters.
		/// </summary>
		[Unit(Unit.m)]
		public double Wavelength
		{
			get
			{
				// The speed of light in vacuum in m/s divided by frequency in Hz gives a
				// wavelength in meters; 193.4 THz gives about 1550e-9. A zero frequency yields
				// infinity.
				return 2.99792458e8 / this.frequency;
			}
		}

		/// <summary>
		/// Gets the channel name.
		/// </summary>
		public string ChannelName
		{
			get
			{
				return this.channelName;
			}
			private set
			{
				this.channelName = value;
			}
		}

		/// <summary>
		/// Gets the frequency in hertz.
		/// </summary>
		[Unit(Unit.Hz)]
		public double Frequency
		{
			get
			{
				return this.frequency;
			}
			private set
			{
				this.frequency = value;
			}
		}

		/// <summary>
		/// Gets or sets the IsFavorite value.
		/// </summary>
		public bool IsFavorite
		{
			get
			{
				return this.isFavorite;
			}
			set
			{
				// The static event fires only on an actual change, and it is shared by every
				// Channel instance.
				if (this.isFavorite != value)
				{
					this.isFavorite = value;

					if (IsFavoriteChanged != null)
						IsFavoriteChanged(this, null);
				}
			}
		}

		public bool IsFrenquencyMustBeShown
		{
			get;
			set;
		}
		#endregion

		#region Clone / Equals / CompareTo
		public virtual object Clone()
		{
			// MemberwiseClone copies the fields and the auto-property. Derived classes deep-copy
			// their reference fields through CloneReferenceMembers.
			Channel clone = (Channel)this.MemberwiseClone();

			// Perform deep cloning for reference members
			clone.CloneReferenceMembers();

			return clone;
		}

		/// <summary>
		///  must be inherited by derived channel overriden the clone method to clone
		///  the references.
		///  </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		public int CompareTo(object obj)
		{
			// The cast throws InvalidCastException for a non-Channel argument. A null argument
			// reaches CompareTo(Channel) and fails there on other.frequency.
			return this.CompareTo((Channel)obj);
		}

		public int CompareTo(Channel other)
		{
			// Ordering uses frequency only, so two channels with the same frequency and different
			// names compare as equal.
			return Mathematics.DoubleCompareThreeWay(this.frequency, other.frequency);
		}

		public override int GetHashCode()
		{
			// The hash uses the name only, which Equals also compares, so equal channels hash
			// alike in dictionaries.
			return this.channelName == null ? 0 : this.channelName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			bool result = false;
			Channel channel = obj as Channel;
			if (channel != null)
			{
				// Equality covers wavelength, frequency and name. IsFavorite and
				// IsFrenquencyMustBeShown are not compared.
				result = Mathematics.DoubleCompare(Wavelength, channel.Wavelength) && Mathematics.DoubleCompare(Frequency, channel.Frequency)
				&& ChannelName == channel.ChannelName;

			}
			return result;
		}
		#endregion
	}
}
