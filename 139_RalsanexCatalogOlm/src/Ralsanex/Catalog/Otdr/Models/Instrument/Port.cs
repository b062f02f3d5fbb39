namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
  using System;
  using System.Linq;

  using Ralsanex.Kernos;
  using Ralsanex.Kernos.Optical;
  using Ralsanex.Otdr;
  using Ralsanex.Otdr.Instrument;

  /// <summary>
  /// The port.
  /// </summary>
  [Serializable]
  public class Port : ISerializableInfo, ICloneable
  {
    /// <summary>
    /// NaN until a wavelength is chosen or loaded, so lookups by this value match nothing at first.
    /// </summary>
    private double selectedWavelength = Double.NaN;

    private FiberCode selectedWavelengthFiberCode;

    private double lastSelectedWavelengthByUser;

    private FiberCode lastSelectedWavelengthFiberCodeByUser;

    private WavelengthCollection wavelengths;

    private int number;

    private PortMode portMode;

    private FiberCode tempFiberCodeWithoutWavelength;

    public event EventHandler<EventArgs> SelectedWavelengthChanged;

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Port"/> class.
    /// </summary>
    /// <param name="number">
    /// The number.
    /// </param>
    /// <param name="portMode">
    /// The port mode.
    /// </param>
    /// <param name="fiberCode">
    /// The fiber code.
    /// </param>
    public Port(int number, PortMode portMode, FiberCode fiberCode)
    {
      this.number = number;
      this.portMode = portMode;
      // Used as FiberCode only while the collection is empty. It is not serialized.
      this.tempFiberCodeWithoutWavelength = fiberCode;
      this.wavelengths = new WavelengthCollection();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Port"/> class.
    /// </summary>
    /// <param name="info">
    /// The info.
    /// </param>
    /// <param name="context">
    /// The context.
    /// </param>
    [CLSCompliant(false)]
    protected Port(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // A missing field stops the read and leaves the fields after it at their defaults.
      // Wavelengths is then set to an empty collection below.
      try
      {
        this.number = info.GetInt32("number");
        this.portMode = (PortMode)info.GetInt32("portMode");
        this.selectedWavelength = info.GetDouble("selectedWavelength");
        this.selectedWavelengthFiberCode = (FiberCode)info.GetInt32("selectedWavelengthFiberCode");
        this.wavelengths = (WavelengthCollection)info.GetValue("wavelengths", typeof(WavelengthCollection));
      }
      catch (System.Runtime.Serialization.SerializationException)
      {
        // On ne peut pas balancer d'autres exceptions!
      }

      if (this.wavelengths == null)
      {
        this.wavelengths = new WavelengthCollection();
      }
    }

    #endregion

    #region Implemented Interfaces

    #region ISerializableInfo

    /// <summary>
    /// The get object data.
    /// </summary>
    /// <param name="info">
    /// The info.
    /// </param>
    /// <param name="context">
    /// The context.
    /// </param>
    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      info.AddValue("number", this.number);
      info.AddValue("portMode", (int)this.portMode);
      // The last choice made by the user is not written, so it is lost on a round trip.
      info.AddValue("selectedWavelength", this.selectedWavelength);
      info.AddValue("selectedWavelengthFiberCode", (int)this.selectedWavelengthFiberCode);

      info.AddValue("wavelengths", this.wavelengths);
    }

    #endregion

    #endregion

    #region Public Methods

    public bool IsEqualsExceptUserPreference(Port port)
    {
      // FiberCode comes from the first wavelength, so two ports with different first entries are
      // not equal.
      return this.PortMode == port.PortMode && this.Number == port.Number && this.FiberCode == port.FiberCode && this.Wavelengths.IsEqualsExceptUserPreference(port.Wavelengths);
    }

    public bool IsEqualsExceptUserPreferenceAndWavelengths(Port port)
    {
      return this.PortMode == port.PortMode && this.Number == port.Number && this.FiberCode == port.FiberCode;
    }

    /// <summary>
    /// The clone.
    /// </summary>
    /// <returns>
    /// The System.Object.
    /// </returns>
    public virtual object Clone()
    {
      // Using MemberwiseClone to create the clone, resulting in a shallow copy.
      var clone = (Port)this.MemberwiseClone();

      // Perform a deep copy of the reference members.
      clone.CloneReferenceMembers();

      return clone;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets Number.
    /// </summary>
    public int Number
    {
      get
      {
        return this.number;
      }
    }

    /// <summary>
    /// Every call raises SelectedWavelengthChanged, even when the value does not change.
    /// </summary>
    public void SetSelectedWavelength(double wavelength, FiberCode fiberCode, bool isSelectedByUser)
    {
      if (isSelectedByUser)
      {
        this.lastSelectedWavelengthByUser = wavelength;
        this.lastSelectedWavelengthFiberCodeByUser = fiberCode;
      }

      this.selectedWavelength = wavelength;
      this.selectedWavelengthFiberCode = fiberCode;      
      this.OnSelectedWavelengthChanged();
    }

    public bool IsItPossibleToUnActivatedThisWavelength(WavelengthInfo waveInfo)
    {
      // True when some other activated wavelength would remain after turning this one off.
      return wavelengths.Any(wav => wav.IsActivated && wav != waveInfo);
    }

    public void EnsureThatTheSelectedWavelengthIsActivated()
    {
      // When the selected wavelength is not in the collection, SelectedWavelengthInfo is null and
      // an activated entry is searched for if the collection is not empty.
      if (SelectedWavelengthInfo == null ? this.wavelengths.Count > 0 : !SelectedWavelengthInfo.IsActivated)
      {
        int startingIndex = SelectedWavelengthIndex;
        int count = 0;
        // Walks the list in a circle from the entry after the selected one. With index -1 it
        // starts at 0. The count check stops after two wrap-arounds.
        for (int i = startingIndex + 1; i != startingIndex; i++) // Parcourir dans le sens circulaire le tableau des wavelength
        {
          if (i == Wavelengths.Count)
          {
            if (count > 1) // Eviter une boucle infinite lors d'un anomalie horrible dans le menu degrages.
            {
              break;
            }
            i = 0;
            count++;
          }

          var fiber = Wavelengths[i];

          if (fiber.IsActivated)
          {
            // Passing true records the fallback as the user's last choice.
            this.SetSelectedWavelength(fiber.Wavelength, fiber.FiberCode, true);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Gets SelectedWavelength.
    /// </summary>
    public double SelectedWavelength
    {
      get
      {
        return this.selectedWavelength;
      }
    }

    public double SelectedWavelengthOrChannel
    {
      get
      {
        WavelengthInfo fiber = SelectedWavelengthInfo;
        // A chosen channel takes priority over the port's own wavelength.
        if (fiber == null || fiber.SelectedChannel == null)
        {
          return selectedWavelength;
        }
        return fiber.SelectedChannel.Wavelength;
      }
    }

    public double LastSelectedWavelengthByUser
    {
      get
      {
        return this.lastSelectedWavelengthByUser;
      }
    }

    public FiberCode LastSelectedWavelengthFiberCodeByUser
    {
      get
      {
        return this.lastSelectedWavelengthFiberCodeByUser;
      }
    }

    public int SelectedWavelengthIndex
    {
      get
      {
        for (int i = 0; i < this.wavelengths.Count; i++)
        {
          // Both the wavelength and the fiber code must match, so equal wavelengths on different
          // fibers count as different entries.
          if (Mathematics.DoubleCompare(this.selectedWavelength, this.wavelengths[i].Wavelength) && this.selectedWavelengthFiberCode == this.wavelengths[i].FiberCode)
          {
            return i;
          }
        }

        return -1;
      }
    }

    public FiberCode FiberCode
    {
      get
      {
        var fiberCode = default(FiberCode);
        if (this.wavelengths.Count > 0)
        {
          fiberCode = this.wavelengths[0].FiberCode;
        }
        else
        {
          return this.tempFiberCodeWithoutWavelength;
        }

        return fiberCode;
      }
    }

    protected virtual void OnSelectedWavelengthChanged()
    {
      EventHandler<EventArgs> evt = this.SelectedWavelengthChanged;
      if (evt != null)
        evt(this, null);
    }

    /// <summary>
    /// Gets SelectedWavelengthInfo.
    /// </summary>
    public WavelengthInfo SelectedWavelengthInfo
    {
      get
      {
        // Looks up by wavelength only, so the fiber code is ignored here, unlike in
        // SelectedWavelengthIndex.
        return this.wavelengths.FindByWavelength(selectedWavelength);
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets Wavelengths.
    /// </summary>
    public WavelengthCollection Wavelengths
    {
      get
      {
        return this.wavelengths;
      }

      set
      {
        this.wavelengths = value;
      }
    }

    /// <summary>
    /// Gets PortMode.
    /// </summary>
    public PortMode PortMode
    {
      get
      {
        return this.portMode;
      }
    }

    #endregion

    protected virtual void CloneReferenceMembers()
    {
      // The clone starts with no event subscribers.
      SelectedWavelengthChanged = null;
      var w = wavelengths as ICloneable;
      if (w != null)
      {
        // Only the collection is copied.
        wavelengths = (WavelengthCollection)w.Clone();
      }
    }
  }
}
