#region Usings

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

using Ralsanex.Otdr;

#endregion

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
	/// <summary>
	/// Contains all specific information about a wavelength.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
	public class WavelengthInfo : ISerializableInfo, ICloneable
	{
		private double wavelength;
		private FiberCode fiberCode;

		/// <summary>
		/// When the wavelength information is changed while activated.
		/// </summary>
		public event EventHandler<EventArgs> ActivatedWavelengthChanged;
		private bool isActivated = true;
		private readonly object syncRoot = new object();
		[OptionalField(VersionAdded = 1)]
		private double selectedChannelFrequency = double.NaN;
		private double selectedRange;
		private double selectedPulse;
		private int selectedTime;
		private ChannelCollection chCol;

		public static event EventHandler<EventArgs> SelectedChannelChanged;

		/// <summary>
		/// Initializes a new instance of the WavelengthInfo class.
		/// </summary>
		/// <param name="wavelength">Specifies the wavelength.</param>
		/// <param name="fiberCode">Specifies the fiber code.</param>
		/// <param name="channels">Specifies the available module mappings.</param>
		public WavelengthInfo(double wavelength, FiberCode fiberCode, ChannelCollection channels)
		{
			// The defaults below apply until SetRangePulse and Time change them: range 1250
			// (meters, per the Range unit), pulse 5e-9 s, time 15 s.
			this.wavelength = wavelength;
			this.fiberCode = fiberCode;
			selectedRange = 1250.0;
			selectedPulse = 0.000000005;
			selectedTime = 15;
			Channels = channels;
		}

		/// <summary>
		/// Initializes a new instance of the WavelengthInfo class.
		/// </summary>
		[CLSCompliant(false)]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		protected WavelengthInfo(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Fields read before a missing key keep their values; later fields keep their
			// defaults. With no "selectedChannelFrequency" key, the frequency stays NaN and no
			// channel counts as selected.
			try
			{
				this.wavelength = info.GetDouble("wavelength");
				this.fiberCode = (FiberCode)info.GetInt32("fiberCode");
				this.selectedPulse = info.GetDouble("selectedPulse");
				this.selectedRange = info.GetDouble("selectedRange");
				this.selectedTime = info.GetInt32("selectedTime");
				this.isActivated = info.GetBoolean("isActivated");

				// A stream without "channels" leaves Channels null, so SelectedChannel then
				// returns null.
				this.Channels = (ChannelCollection)info.GetValue("channels", typeof(ChannelCollection));
				this.selectedChannelFrequency = info.GetDouble("selectedChannelFrequency");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization (see StreamingContext)</param>
		[CLSCompliant(false)]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("wavelength", this.wavelength);
			info.AddValue("fiberCode", (Int32)this.fiberCode);
			info.AddValue("selectedPulse", this.selectedPulse);
			info.AddValue("selectedRange", this.selectedRange);
			info.AddValue("selectedTime", this.selectedTime);
			info.AddValue("isActivated", this.isActivated);
			
			// "tunableChannel" is written here but the deserializing constructor never reads it;
			// the selection is rebuilt from "selectedChannelFrequency".
			info.AddValue("tunableChannel", SelectedChannel);
			info.AddValue("channels", Channels);
			info.AddValue("selectedChannelFrequency", selectedChannelFrequency);
		}

		/// <summary>
		/// Specifies the available module mappings. Get a reference to the channel collection.
		/// </summary>
		[Unit(Unit.Hz)]
		public ChannelCollection Channels
		{
			get
			{
				lock (syncRoot)
				{
					return this.chCol;
				}
			}

			private set
			{
				lock (syncRoot)
				{
					this.chCol = value;
				}
			}
		}

		/// <summary>
		/// Range, pulse, time, activation and the selected channel are left out of this comparison.
		/// wavelengthInfo must not be null.
		/// </summary>
		public bool IsEqualsExceptUserPreference(WavelengthInfo wavelengthInfo)
		{
			return Mathematics.DoubleCompare(this.Wavelength, wavelengthInfo.Wavelength)
				&& this.FiberCode == wavelengthInfo.FiberCode
				&& wavelengthInfo.Channels.IsEqualsExceptUserPreference(this.Channels);
		}

		/// <summary>
		/// Returns true if the wavelength has the specified channels ; false otherwise.
		/// </summary>
		public bool IsTunable { get; set; }

		/// <summary>
		/// Returns true if the selected channel must be used ; false otherwise.
		/// </summary>
		public bool IsChannelUsed { get; set; }

		/// <summary>
		/// Specifies the wavelength resolution for tunable wavelength,
		/// </summary>
		public double TunableResolution { get; set; }

		/// <summary>
		/// Specifies the selected pulse. Get the selected pulse (in second).
		/// </summary>
		[Unit(Unit.s)]
		public double Pulse
		{
			get
			{
				lock (syncRoot)
				{
					return this.selectedPulse;
				}
			}
		}

		/// <summary>
		/// Specifies the selected range. Get the seleced range (in meter).
		/// </summary>
		[Unit(Unit.m)]
		public double Range
		{
			get
			{
				lock (syncRoot)
				{
					return this.selectedRange;
				}
			}
		}

		/// <summary>
		/// Range and pulse are set together under one lock, so a reader never sees a new range with
		/// an old pulse.
		/// </summary>
		public void SetRangePulse([Unit(Unit.m)] double range, [Unit(Unit.s)] double pulse)
		{
			lock (syncRoot)
			{
				this.selectedRange = range;
				this.selectedPulse = pulse;
			}
		}

		/// <summary>
		/// Specifies the selected acquisition time. Get or set the selected acquisition time (in second).
		/// </summary>
		[Unit(Unit.s)]
		public int Time
		{
			get { return this.selectedTime; }
			set
			{
				this.selectedTime = value;
			}
		}

		/// <summary>
		/// Specifies the wavelength, in meter.
		/// </summary>
		[Unit(Unit.m)]
		public double Wavelength
		{
			get
			{
				return this.wavelength;
			}
			private set
			{
				this.wavelength = value;
			}
		}

		/// <summary>
		/// Specifies the wavelength of selected channel if applicable, wavelength in meter otherwise.
		/// </summary>
		public double SelectedChannelWavelength
		{
			get
			{
				// NaN means no channel is selected. Otherwise wavelength = c / f, so 193.1e12 Hz
				// gives about 1.5525e-6 m.
				if (!double.IsNaN(this.selectedChannelFrequency))
				{
					return 299792458.0 / this.selectedChannelFrequency;
				}
				return this.wavelength;
			}
		}

		/// <summary>
		/// Specifies the selected channel wavelength mapping frequency.
		/// </summary>
		public Channel SelectedChannel
		{
			get
			{
				return this.Channels == null ? null : this.Channels.FindByFrequency(this.selectedChannelFrequency); 
			}
			set
			{
				SetSelectedChannel(value, true);
			}
		}

		/// <summary>
		/// The channel changes only if it is not null, differs from the current frequency, and
		/// exists in Channels. A null or unknown channel is ignored without error. Channels must
		/// not be null when newSelectedChannel is not null.
		/// </summary>
		public void SetSelectedChannel(Channel newSelectedChannel, bool launchEventWhenModified)
		{
			if (newSelectedChannel != null
				&& !Mathematics.DoubleCompare(this.selectedChannelFrequency, newSelectedChannel.Frequency)
				&& this.Channels.FindByFrequency(newSelectedChannel.Frequency) != null)
			{
				this.selectedChannelFrequency = newSelectedChannel.Frequency;
				if (launchEventWhenModified)
					OnSelectedChannelChanged();
			}
		}

		public static void FireSelectedChannelChanged()
		{
			OnSelectedChannelChanged();
		}

		/// <summary>
		/// The event is static, so it is raised with a null sender and null args; handlers cannot
		/// tell which instance changed.
		/// </summary>
		protected static void OnSelectedChannelChanged()
		{
			if (SelectedChannelChanged != null)
			{
				SelectedChannelChanged(null, null);
			}
		}
		/// <summary>
		/// Specifies the wavelength mapping frequency, in Hz.
		/// </summary>
		[Unit(Unit.Hz)]
		public double Frequency
		{
			get
			{
				Channel selectedWavelength = this.SelectedChannel;
				// With no selected channel, frequency = c / wavelength, so 1.55e-6 m gives about
				// 1.934e14 Hz.
				return selectedWavelength == null ? 299792458.0 / this.wavelength : (selectedWavelength.Frequency);
			}
		}

		/// <summary>
		/// Update frequency must be shown depending on TunableWavelength used or NOT.
		/// </summary>
		public void UpdateIfFrequencyMustBeShown()
		{
			if (Channels != null)
			{
				foreach (var channel in this.Channels)
				{
					channel.IsFrenquencyMustBeShown = this.IsTunable;
				}
			}
		}

		/// <summary>
		/// Specifies the fiber code. Get the fiber code.
		/// </summary>
		public FiberCode FiberCode
		{
			get
			{
				return this.fiberCode;
			}
			private set
			{
				this.fiberCode = value;
			}
		}

		/// <summary>
		/// Specifies if this wavelength information is activated. 
		/// Get or set if this wavelength is considered as selected as activation or not.
		/// </summary>
		public bool IsActivated
		{
			get
			{
				return this.isActivated;
			}
			set
			{
				// The event is raised only when the value actually changes.
				if (this.isActivated != value)
				{
					this.isActivated = value;
					OnActivatedWavelengthChanged();
				}
			}
		}

		/// <summary>
		/// Launch OnActivatedWavelengthChanged event.
		/// </summary>
		protected virtual void OnActivatedWavelengthChanged()
		{
			if (this.ActivatedWavelengthChanged != null)
				this.ActivatedWavelengthChanged(this, null);
		}

		/// <summary>
		/// Returns a string that represents the current instance.
		/// </summary>
		/// <returns>A string that represents the current instance.</returns>
		public override string ToString()
		{
			return Ralsanex.Kernos.Convert.ToUnit(this.wavelength, Unit.m, Unit.nm) + " " +
				Ralsanex.Kernos.Convert.UnitToString((int)Unit.nm);
		}

		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public virtual object Clone()
		{
			// MemberwiseClone copies the event invocation list and shares syncRoot with the
			// original. Only Channels is replaced below.
			WavelengthInfo newWavelengthInfo = (WavelengthInfo)MemberwiseClone();
			newWavelengthInfo.CloneReferenceMembers();
			return newWavelengthInfo;
		}

		protected virtual void CloneReferenceMembers()
		{
			// If the collection does not implement ICloneable, the clone shares the same Channels
			// instance.
			ICloneable clone = this.Channels as ICloneable;
			if (clone != null)
			{
				this.Channels = (ChannelCollection)clone.Clone();
			}
		}
	}
}
