/*
 * Describes one instrument wavelength in metres, with its fiber code, an optional set of tunable
 * channels, and the user's range, pulse and time choices. A selected channel is stored only as its
 * frequency and is looked up again in Channels on every read. Frequency and
 * SelectedChannelWavelength convert between frequency and wavelength using the speed of light,
 * 2.99792458E8 m/s. Range, pulse and the channel list are read and written under a private lock.
 * Serialization writes every field by name, and the protected constructor reads them back in
 * order.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
  [Serializable]
  public class WavelengthInfo : ISerializableInfo, ICloneable
  {
    /// <summary>
    /// Field initializers also run in the deserialization constructor, so this starts as true
    /// before the stored flag is read.
    /// </summary>
    private bool isActivated = true;
    private double wavelength;
    private FiberCode fiberCode;
    private double selectedRange;
    private double selectedPulse;
    private int selectedTime;
    private ChannelCollection chCol;

    public event EventHandler<EventArgs> ActivatedWavelengthChanged;
    /// <summary>
    /// Static, so one event is shared by every instance. It is raised with a null sender and null
    /// args, so handlers cannot tell which wavelength changed.
    /// </summary>
    public static event EventHandler<EventArgs> SelectedChannelChanged;

    private readonly object syncRoot = new object();

    public WavelengthInfo(double wavelength, FiberCode fiberCode, ChannelCollection channels)
    {
      this.wavelength = wavelength;
      this.fiberCode = fiberCode;
      // Defaults, in the units of the matching properties: a 1250 m range, a 5E-9 s (5 ns) pulse
      // and a 15 s time.
      selectedRange = 1250;
      selectedPulse = 5E-9;
      selectedTime = 15;
      Channels = channels;
    }

    [OptionalField]
    private double selectedChannelFrequency = double.NaN;

    [CLSCompliant(false)]
    protected WavelengthInfo(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // Fields are read in order inside one try block. If a read throws SerializationException,
      // fields already read keep their values and the rest keep their defaults: range and pulse
      // stay 0, and selectedChannelFrequency stays NaN.
      try
      {
        wavelength = info.GetDouble("wavelength");
        fiberCode = (FiberCode)info.GetInt32("fiberCode");
        selectedPulse = info.GetDouble("selectedPulse");
        selectedRange = info.GetDouble("selectedRange");
        selectedTime = info.GetInt32("selectedTime");
        isActivated = info.GetBoolean("isActivated");
        Channels = (ChannelCollection)info.GetValue("channels", typeof(ChannelCollection));
        selectedChannelFrequency = info.GetDouble("selectedChannelFrequency");
      }
      catch (SerializationException)
      { }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      info.AddValue("wavelength", wavelength);
      info.AddValue("fiberCode", (int)fiberCode);
      info.AddValue("selectedPulse", selectedPulse);
      info.AddValue("selectedRange", selectedRange);
      info.AddValue("selectedTime", selectedTime);
      info.AddValue("isActivated", isActivated);
      info.AddValue("tunableChannel", SelectedChannel);
      info.AddValue("channels", Channels);
      info.AddValue("selectedChannelFrequency", selectedChannelFrequency);
    }

    [Unit(Unit.Hz)]
    public ChannelCollection Channels
    {
      get
      {
        lock (syncRoot)
        {
          return chCol;
        }
      }
      private set
      {
        lock (syncRoot)
        {
          chCol = value;
        }
      }
    }

    /// <summary>
    /// Compares only wavelength, fiber code and channel lists. Range, pulse, time, activation and
    /// the selected channel are left out.
    /// </summary>
    public bool IsEqualsExceptUserPreference(WavelengthInfo wavelengthInfo)
    {
      return Mathematics.DoubleCompare(Wavelength, wavelengthInfo.Wavelength) &&
             (FiberCode == wavelengthInfo.FiberCode) && wavelengthInfo.Channels.IsEqualsExceptUserPreference(Channels);
    }

    public bool IsTunable { get; set; }

    public bool IsChannelUsed { get; set; }

    /// <summary>
    /// Tunable resolution of the instrument
    /// </summary>
    public double TunableResolution { get; set; }

    [Unit(Unit.s)]
    public double Pulse
    {
      get
      {
        lock (syncRoot)
        {
          return selectedPulse;
        }
      }
    }

    [Unit(Unit.m)]
    public double Range
    {
      get
      {
        lock (syncRoot)
        {
          return selectedRange;
        }
      }
    }

    /// <summary>
    /// Both values change inside one lock, so a locked read of Range or Pulse never runs in the
    /// middle of the update.
    /// </summary>
    public void SetRangePulse([Unit(Unit.m)] double range, [Unit(Unit.s)] double pulse)
    {
      lock (syncRoot)
      {
        selectedRange = range;
        selectedPulse = pulse;
      }
    }

    [Unit(Unit.s)]
    public int Time
    {
      get { return selectedTime; }
      set { selectedTime = value; }
    }

    /// <summary>
    /// Gets the selected OTDR wavelength.
    /// </summary>
    /// <value>The OTDR wavelength.</value>
    [Unit(Unit.m)]
    public double Wavelength
    {
      get { return wavelength; }
      private set { wavelength = value; }
    }

    /// <summary>
    /// Converts the selected channel frequency to a wavelength as c / f. Example: 1.934e14 Hz gives
    /// about 1.55e-6 m.
    /// </summary>
    public double SelectedChannelWavelength
    {
      get
      {
        if (double.IsNaN(selectedChannelFrequency) == false)
        {
          return 2.99792458E8 / selectedChannelFrequency;
        }

        return wavelength;
      }
    }

    public Channel SelectedChannel
    {
      // The stored frequency is looked up again on every read. The result is null when Channels is
      // null or no channel has that frequency.
      get { return Channels != null ? Channels.FindByFrequency(selectedChannelFrequency) : null; }
      set { SetSelectedChannel(value, true); }
    }

    /// <summary>
    /// Ignores null and a channel whose frequency is already selected, and accepts only a frequency
    /// that exists in Channels. In every other case nothing changes and no event fires. The static
    /// event fires only when launchEventWhenModified is true.
    /// </summary>
    public void SetSelectedChannel(Channel newSelectedChannel, bool launchEventWhenModified)
    {
      if (newSelectedChannel != null && Mathematics.DoubleCompare(selectedChannelFrequency, newSelectedChannel.Frequency) == false)
      {
        if (Channels.FindByFrequency(newSelectedChannel.Frequency) != null)
        {
          selectedChannelFrequency = newSelectedChannel.Frequency;
          if (launchEventWhenModified)
            OnSelectedChannelChanged();
        }
      }
    }

    /// <summary>
    /// Raises the shared SelectedChannelChanged event without changing any selection.
    /// </summary>
    public static void FireSelectedChannelChanged()
    {
      OnSelectedChannelChanged();
    }

    protected static void OnSelectedChannelChanged()
    {
      if (SelectedChannelChanged != null)
      {
        SelectedChannelChanged(null, null);
      }
    }



    /// <summary>
    /// Gets the selected OTDR frequency.
    /// </summary>
    /// <value>The OTDR frequency.</value>
    [Unit(Unit.Hz)]
    public double Frequency
    {
      get
      {
        var c = SelectedChannel;
        if (c != null)
          return c.Frequency;
        // When no channel matches, falls back to c / wavelength. Example: 1.55e-6 m gives about
        // 1.934e14 Hz.
        return 2.99792458E8 / wavelength;
      }
    }

    /// <summary>
    /// Copies IsTunable into each channel's display flag. The IsTunable setter is automatic and
    /// does not do this, so call this method after changing IsTunable.
    /// </summary>
    public void UpdateIfFrequencyMustBeShown()
    {
      if (Channels != null)
      {
        foreach (Channel o in Channels)
        {
          o.IsFrenquencyMustBeShown = IsTunable;
        }
      }
    }

    public FiberCode FiberCode
    {
      get { return fiberCode; }
      private set { fiberCode = value; }
    }

    public bool IsActivated
    {
      get { return isActivated; }
      set
      {
        // Raises ActivatedWavelengthChanged only on a real change, with this object as sender and
        // null args.
        if (isActivated != value)
        {
          isActivated = value;
          OnActivatedWavelengthChanged();
        }
      }
    }

    protected virtual void OnActivatedWavelengthChanged()
    {
      if (ActivatedWavelengthChanged != null)
      {
        ActivatedWavelengthChanged(this, null);
      }
    }

    public override string ToString()
    {
      // Converts metres to nanometres for display and appends the unit text from Kernos.Convert.
      return Kernos.Convert.ToUnit(wavelength, Unit.m, Unit.nm) + " " +
             Kernos.Convert.UnitToString((int)Unit.nm);
    }

    public virtual object Clone()
    {
      // MemberwiseClone copies the value fields, the event subscriber list and the syncRoot
      // reference, so the clone shares both the handlers and the lock object.
      // CloneReferenceMembers then gives the clone its own channel collection.
      var o = (WavelengthInfo)MemberwiseClone();
      o.CloneReferenceMembers();
      return o;
    }

    protected virtual void CloneReferenceMembers()
    {
      ICloneable o = Channels;
      if (o != null)
      {
        Channels = (ChannelCollection)o.Clone();
      }
    }
  }
}
