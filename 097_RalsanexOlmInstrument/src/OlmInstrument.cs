using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Olm.Instrument.Step;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Otdr.Detection;

namespace Ralsanex.Olm.Instrument
{
  public class OlmInstrument : InstrumentBase
  {        
    /// <summary>
    /// Tolerance for comparing wavelengths held in metres. Values like 1.49E-6 cannot be compared
    /// with ==, so two wavelengths are treated as equal when they differ by less than this.
    /// </summary>
    internal const double WavelengthEpsilon = 0.00000000001;
        
    private Configuration defaultConfiguration;
    private Configuration currentConfiguration;

    /// <summary>
    /// Object used to ensure that the async events are raised in the proper order.
    /// </summary>
    private readonly Ralsanex.Otdr.AsyncRaiseEvents asyncEvents = new Ralsanex.Otdr.AsyncRaiseEvents();
    
    #region Events
    /// <summary>
    /// The event that is raised when the acquisition has completed
    /// </summary>
    private EventHandler<AcquisitionCompletedEventArgs> acquisitionCompleted;
    /// <summary>
    /// The event that is raised when the acquisition data has been updated
    /// </summary>
    private EventHandler acquisitionReady;
    private EventHandler acquisitionStarted;
    private EventHandler calibrationStarted;
    private EventHandler<AcquisitionCompletedEventArgs> calibrationCompleted;
    private EventHandler liveFiberDetected;
    #endregion
        
    private Instrument7000 instrument7000;
    private EventHandlerRemover instrument7000EventRemover;
    private bool disposeInstrument7000;
    private Exception lastAsyncError;

    private double[] darkPortWavelengths;

    private double[] livePortWavelengths;

    private AcquisitionContext acquisitionContext;
    private AcquisitionContext measureAcquisitionContext;
    private AcquisitionContext calibrationAcquisitionContext;
    private AcquisitionContextLine lineAcquisitionContext;

    private WavelengthSelectionCollection darkPortWavelengthsSelections = new WavelengthSelectionCollection();

    private WavelengthSelectionCollection livePortWavelengthsSelections = new WavelengthSelectionCollection();

        #region Constructors
    public OlmInstrument(object address, Context context, object specificParameter) : base(address, context)
    {
      if (address == null)
          throw new ArgumentNullException("address");

      defaultConfiguration = new Configuration();
      // The current configuration is always a clone, so callers never hold the default object.
      // Setting null restores a fresh clone of the default.
      currentConfiguration = (Configuration)defaultConfiguration.Clone();

      // Create an event handler entry collection 
      EventHandlerEntryCollection eventHandlerEntryCollection = new EventHandlerEntryCollection();
      eventHandlerEntryCollection.Add("AsyncError", 
        EventHandlerShim<AsyncErrorEventArgs>.Create(Instrument7000AsyncError));
      eventHandlerEntryCollection.Add("StateChanged", 
        EventHandlerShim<StateChangedEventArgs>.Create(Instrument7000StateChanged));
      eventHandlerEntryCollection.Add("InitializationCompleted", 
        EventHandlerShim.Create(Instrument7000InitializationCompleted));
      eventHandlerEntryCollection.Add("LiveFiberDetected", 
        EventHandlerShim.Create(Instrument7000LiveFiberDetected));

      // Save the reference to the 7000 instrument for easy reference
      // This object handles all the OTDR stuff so we can use the same object for both
      // OLM and OTDR functions
      instrument7000 = address as Instrument7000;

      // Handle the case where specificParameter is a 7000 instrument
      if (instrument7000 == null)
        instrument7000 = specificParameter as Instrument7000;

      if (instrument7000 == null)
      {
        // Only an instrument created here is owned by this object, and only that one is disposed
        // in Dispose.
        disposeInstrument7000 = true;
        instrument7000 = new Instrument7000(address, null, specificParameter);
      }

      // Subscribes the handlers listed above to the 7000 instrument. The returned remover detaches
      // them in Dispose, before the instrument itself is disposed.
      instrument7000EventRemover = instrument7000.CreateEventHandlerRemover(eventHandlerEntryCollection);

      // Create the wavelength arrays
      bool EnableNewModules = true;
      // The cast assumes the module manifest from the 7000 instrument is the OTDR detection
      // manifest type. Any other type throws InvalidCastException here, during construction.
      Otdr.Detection.ModuleManifest mm = (Otdr.Detection.ModuleManifest)instrument7000.ModuleManifest;

      System.Collections.Generic.List<double> dpw = new System.Collections.Generic.List<double>(mm.Lasers.Count);
      System.Collections.Generic.List<double> lpw = new System.Collections.Generic.List<double>(mm.Lasers.Count);

      foreach (LaserManifest lm in mm.Lasers)
      {
        // Only lasers built for the 900 micron fibre code are offered. Any other laser in the
        // manifest is left out of both port lists.
        if (lm.FiberCode == Kernos.Optical.FiberCode.G652)
        {
          // The 1.49 µm laser decides whether the module counts as new: a match against any of
          // these calibration product versions turns that wavelength off, and the result also
          // feeds the multi-wavelength candidate filter below.
          if (Math.Abs(lm.Wavelength - 1.49000E-6) < ((double)WavelengthEpsilon))
          {
            // Check if it's an old module ZD or ZD1 or B1
            Calibration cal = instrument7000.Calibration;

            string[] versions = { "ZA1", "ZB1", "ZD", "ZD1", "ZD2", "ZD3", "A", "B", "C", "D", "E", "F", "G" };
            foreach (string ver in versions)
            {
              if (string.Equals(cal.OriginalProductVersion, ver, StringComparison.OrdinalIgnoreCase))
              {
                EnableNewModules = false;
                break;
              }
            }
          }

          // The 1.383 wavelength is removed, and the 1.49 wavelength too if we don't have the new modules
          bool useWavelength = ((Math.Abs(lm.Wavelength - 1.38300E-6) > ((double)WavelengthEpsilon)) &&
                                (Math.Abs(lm.Wavelength - 1.49000E-6) > ((double)WavelengthEpsilon)));
          if (!useWavelength && (Math.Abs(lm.Wavelength - 1.49000E-6) < ((double)WavelengthEpsilon)))
            useWavelength = EnableNewModules;

          if (Settings.Default.AllowAllWavelengths || useWavelength)
          {
            // Filtered lasers go to the live port list and unfiltered ones to the dark port list,
            // so each wavelength ends up on exactly one port.
            if (lm.Filtered)
              lpw.Add(lm.Wavelength);
            else
              dpw.Add(lm.Wavelength);
          }
        }
      }

      darkPortWavelengths = dpw.ToArray();
      livePortWavelengths = lpw.ToArray();

      // Every dark port wavelength gets a single-wavelength selection. Only wavelengths that pass
      // the same 1.383/1.49 µm rule, or all of them when AllowAllMultiWavelength is set, become
      // candidates for multi-wavelength selections.
      System.Collections.Generic.List<double> darkPortMultiSelectCandidates = new System.Collections.Generic.List<double>(darkPortWavelengths.Length);
      for (int i = 0; i < darkPortWavelengths.Length; i++)
      {
        darkPortWavelengthsSelections.Add(new WavelengthSelection(new double[]{ darkPortWavelengths[i] }));

        // Eliminate some wavelengths if not enabling new modules
        bool useIt = (Math.Abs(darkPortWavelengths[i] - 1.38300E-6) > ((double)WavelengthEpsilon)) &&
                     (Math.Abs(darkPortWavelengths[i] - 1.49000E-6) > ((double)WavelengthEpsilon));
        if (!useIt && (Math.Abs(darkPortWavelengths[i] - 1.49000E-6) < ((double)WavelengthEpsilon)))
          useIt = EnableNewModules;

        if (Settings.Default.AllowAllMultiWavelength || useIt)
          darkPortMultiSelectCandidates.Add(darkPortWavelengths[i]);
      }

      // Add multi-wavelength selections for dark port (if allowed)
      if (Settings.Default.MultiWavelengthAvailable)
      {
        // Add all the 2-way combinations
        for (int i = 0; i < darkPortMultiSelectCandidates.Count; i++)
        {
          // Pairs are every i<j combination. With 4 candidates this gives 6 pairs.
          for (int j = i + 1; j < darkPortMultiSelectCandidates.Count; j++)
            darkPortWavelengthsSelections.Add(new WavelengthSelection(new double[] { darkPortMultiSelectCandidates[i], darkPortMultiSelectCandidates[j] }));
        }

        // Add all the 3-way combinations
        for (int i = 0; i < darkPortMultiSelectCandidates.Count - 2; i++)
        {
          for (int j = i + 1; j < darkPortMultiSelectCandidates.Count - 1; j++)
            darkPortWavelengthsSelections.Add(new WavelengthSelection(new double[] { darkPortMultiSelectCandidates[i], darkPortMultiSelectCandidates[j], darkPortMultiSelectCandidates[j + 1] }));
        }

        // If there are more than 3 wavelengths, add a 4-way combination
        if (darkPortMultiSelectCandidates.Count > 3)
          darkPortWavelengthsSelections.Add(new WavelengthSelection(darkPortMultiSelectCandidates.GetRange(0, 4).ToArray()));
      }

      for (int i = 0; i < livePortWavelengths.Length; i++)
      {
        livePortWavelengthsSelections.Add(new WavelengthSelection(new double[] { livePortWavelengths[i] }));
      }

      // Add multi-wavelength selections for live port (if allowed)
      if (Settings.Default.MultiWavelengthAvailable)
      {
        // Add all the 2-way combinations
        for (int i = 0; i < livePortWavelengths.Length; i++)
        {
          for (int j = i + 1; j < livePortWavelengths.Length; j++)
            livePortWavelengthsSelections.Add(new WavelengthSelection(new double[] { livePortWavelengths[i], livePortWavelengths[j] }));
        }

        // Add all the 3-way combinations
        for (int i = 0; i < livePortWavelengths.Length - 2; i++)
        {
          // Same triple pattern as the dark port. With live wavelengths a,b,c,d it adds (a,b,c),
          // (a,c,d) and (b,c,d).
          for (int j = i + 1; j < livePortWavelengths.Length - 1; j++)
            livePortWavelengthsSelections.Add(new WavelengthSelection(new double[] { livePortWavelengths[i], livePortWavelengths[j], livePortWavelengths[j + 1] }));
        }

        // If there are more than 3 wavelengths, add a 4-way combination
        if (livePortWavelengths.Length > 3)
          livePortWavelengthsSelections.Add(new WavelengthSelection(new double[] { livePortWavelengths[0], livePortWavelengths[1], livePortWavelengths[2], livePortWavelengths[3] }));
      }

    }

    public OlmInstrument(object address, Context context) : this(address, context, null) { }
    #endregion
      

        #region Dispose
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // Stop any acquisitions if they are currently running
          if (acquisitionContext != null)
          {
            // Flag the acquisition to stop
            acquisitionContext.Stop = true;
            // WaitForStop blocks until the running acquisition ends. It has to finish before the
            // event remover and the instrument are disposed, so that no step keeps using them.
            acquisitionContext.WaitForStop();
          }

          if (instrument7000EventRemover != null)
            instrument7000EventRemover.Dispose();

          if ((instrument7000 != null) && disposeInstrument7000)
          {
            instrument7000.Dispose();
          }

          // The ordered event queue is disposed last, after the instrument stops producing events
          // that feed it.
          if (asyncEvents != null)
            asyncEvents.Dispose();
        }
      }
      finally
      {
        base.Dispose(true);
      }
    }
    #endregion

    #region Power notification
    protected override PowerNotificationTypes PowerNotificationTypes
    {
      get { return PowerNotificationTypes.None; }
    }
    #endregion

    #region Overridden properties
    /// <summary>
    /// Gets/sets the current configuration settings for the instrument.
    /// </summary>
    public override Kernos.Instrument.Configuration CurrentConfiguration
    {
      get
      {
        lock (SyncRoot)
        {
          return currentConfiguration == null ? (Configuration)null : (Configuration)currentConfiguration.Clone();
        }
      }
      set
      {
        lock (SyncRoot)
        {
          if (value == null)
            currentConfiguration = (Configuration)defaultConfiguration.Clone();
          else
            currentConfiguration = (Configuration)value.Clone();
        }
      }
    }

    /// <summary>
    /// Gets or sets the current OLM configuration.
    /// </summary>
    public Configuration OlmCurrentConfiguration
    {
        get { return (Configuration)CurrentConfiguration; }
        set { CurrentConfiguration = value; }
    }


    /// <summary>
    /// Gets the default configuration settings the instrument.
    /// </summary>
    public override Kernos.Instrument.Configuration DefaultConfiguration
    {
      get
      {
        return (Configuration)defaultConfiguration.Clone();
      }
    }

    public Configuration OlmDefaultConfiguration
    {
        get { return (Configuration)DefaultConfiguration; }
    }


    /// <summary>
    /// Gets the state of the instrument.
    /// </summary>
    public override State State
    {
      get
      {
        lock (SyncRoot)
        {
          // Make sure we are not in acquisition
          if ((acquisitionContext != null) && !acquisitionContext.IsMeasureDone)
            return State.Busy;

          return instrument7000.State;
        }
      }
    }

    /// <summary>
    /// Ensures that the object is not able to do work.  Throws if state is not ready.
    /// </summary>
    /// <remarks>
    /// For a derived class, this method should also guarantee that no configurations can
    /// be changed while the derived object is busy.  Since the primary notification of such 
    /// an event is that the State has changed, the SynRoot monitor must be held when testing
    /// State, Validating, or changing configuration.  Validating the is not permissible simply
    /// because this method does not need it in the 7000 base class.
    /// </remarks>
    protected internal virtual void ValidateStateBusy()
    {
      // Ensure that nothing is running on this object
      if ((acquisitionContext != null) && !acquisitionContext.IsMeasureDone)
        throw new InvalidOperationException();

      switch (instrument7000.State)
      {
        // Every state in this list rejects new work. Ready and any state not listed let the caller
        // continue.
        case State.Missing:
        case State.Closed:
        case State.Busy:
        case State.Injection:
        case State.Testing:
          // The only time we can change is when we are Ready.
          throw new InvalidOperationException();

        case State.Ready:
          return;

        default:
          return;
      }
    }
    #endregion

    #region 7000 Ethernet functions
    /// <summary>
    /// Handles the 7000 instruments async error event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Ralsanex.Kernos.AsyncErrorEventArgs"/> instance containing the event data.</param>
    private void Instrument7000AsyncError(object sender, AsyncErrorEventArgs e)
    {
      lastAsyncError = e.Error;
      // All events are queued through asyncEvents, so subscribers see them in arrival order and
      // never on the instrument's own thread inside its lock.
      asyncEvents.Add<AsyncErrorEventArgs>(OnAsyncError, e); 
    }

    /// <summary>
    /// Handles the 7000 instruments state change event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Ralsanex.Kernos.Instrument.StateChangedEventArgs"/> instance containing the event data.</param>
    private void Instrument7000StateChanged(object sender, StateChangedEventArgs e)
    {
      asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, e);
    }

    /// <summary>
    /// Handles the 7000 instruments InitializationCompleted event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void Instrument7000InitializationCompleted(object sender, EventArgs e)
    {
      asyncEvents.Add<EventArgs>(OnInitializationCompleted, e);
    }

    /// <summary>
    /// Handles the 7000 instruments LiveFiberDetected event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void Instrument7000LiveFiberDetected(object sender, EventArgs e)
    {
      // Live fibre from the 7000 instrument raises no event here. It only records the error and
      // sets a flag on the running acquisition, which then raises LiveFiberDetected through
      // AcqLiveFiberDetected.
      lock (SyncRoot)
      {
        // Set the last error
        lastAsyncError = new Otdr.Instrument.LiveFiberDetectedException();
        // Handle the simple flag that was set when the event occurred. (aggragated event handling)
        if (acquisitionContext != null)
          acquisitionContext.LiveFiberDetectedReceived = true;
      }
    }
    #endregion

    #region Acquisition & Status
    /// <summary>
    /// Handles the Acquisition asynchronous error event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Ralsanex.Kernos.AsyncErrorEventArgs"/> instance containing the event data.</param>
    private void AcqAsyncErrorEvent(object sender, AsyncErrorEventArgs e)
    {
      lastAsyncError = e.Error;
      asyncEvents.Add<AsyncErrorEventArgs>(OnAsyncError, e);
    }

    /// <summary>
    /// Handles the Acqusition MeasurementUpdated event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void AcqMeasurementUpdated(object sender, EventArgs e)
    {
      asyncEvents.Add<EventArgs>(OnAcquisitionReady, e);
    }

    /// <summary>
    /// Handles the Acquisition Complete event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Ralsanex.Olm.Instrument.AcquisitionCompletedEventArgs"/> instance containing the event data.</param>
    private void AcqCompletedEvent(object sender, AcquisitionCompletedEventArgs e)
    {
      asyncEvents.Add<AcquisitionCompletedEventArgs>(OnAcquisitionCompleted, e);
    }


    /// <summary>
    /// Handles the Acquisition MeasureDone event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void AcqMeasureDone(object sender, EventArgs e)
    {
      // The end of a measurement is reported as a change to Ready, queued after any completion
      // event that has already been added.
      asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, new StateChangedEventArgs(State.Ready));
    }

    /// <summary>
    /// Handles the Acquisition LiveFiberDetected event.
    /// </summary>
    private void AcqLiveFiberDetected(object sender, EventArgs e)
    {
      asyncEvents.Add<EventArgs>(OnLiveFiberDetected, e);
    }

    /// <summary>
    /// Starts the OLM acquisition.
    /// </summary>
    public void StartAcquisition()
    {
      lock (SyncRoot)
      {
        OlmMeasurement olmMeasurement = new OlmMeasurement();

        // If we have live port wavelengths, then go ahead and test the live fiber by default
        if (livePortWavelengths.Length > 0)
          olmMeasurement.LiveFiberTesting = true;

        StartAcquisition(olmMeasurement);
      }
    }

    /// <summary>
    /// Starts the OLM acquisition.
    /// </summary>
    /// <param name="olmMeasurement">The OLM measurement parameters.</param>
    public void StartAcquisition(OlmMeasurement olmMeasurement)
    {
      lock (SyncRoot)
      {
        if (olmMeasurement == null)
          throw new ArgumentNullException("olmMeasurement");

        ValidateStateBusy();

        lastAsyncError = null;

        // Create the list of wavelengths
        System.Collections.Generic.List<double> wavelengths = new System.Collections.Generic.List<double>();

        // Is the user is measuring specific wavelengths? (must point to one of the ports of the module)
        if ((olmMeasurement.WavelengthsUsed != null) && (olmMeasurement.WavelengthsUsed.Length > 0))
        {
          // Iterate through each wavelength and make sure it matches either the dark port or live port
          foreach (double wl in olmMeasurement.WavelengthsUsed)
          {
            double w = (double)wl;
            bool found = false;
            for (int i = 0; i < darkPortWavelengths.Length; i++)
            {
              if (Math.Abs(w - darkPortWavelengths[i]) < WavelengthEpsilon)
              {
                found = true;
                break;
              }
            }
            if (!found)
            {
              for (int i = 0; i < livePortWavelengths.Length; i++)
              {
                if (Math.Abs(w - livePortWavelengths[i]) < WavelengthEpsilon)
                {
                  found = true;
                  break;
                }
              }
            }

            if (found)
              wavelengths.Add(w);
          }
        }
        else if (olmMeasurement.LiveFiberTesting && (livePortWavelengths.Length > 0))
        {
          // With no explicit wavelengths, live testing uses every live port wavelength. Otherwise
          // dark port wavelengths are used, falling back to live ones when the module has no dark
          // port.
          wavelengths.AddRange(livePortWavelengths);
        }
        else
        {
          if (darkPortWavelengths.Length > 0)
            wavelengths.AddRange(darkPortWavelengths);
          else
            wavelengths.AddRange(livePortWavelengths);
        }

        // start the acquisition
        AcquisitionContext acqContext = new AcquisitionContext(instrument7000, olmMeasurement);
        try
        {
          acqContext.AsyncError += new EventHandler<AsyncErrorEventArgs>(AcqAsyncErrorEvent);
          acqContext.MeasurementUpdated += new EventHandler(AcqMeasurementUpdated);
          acqContext.Completed += new EventHandler<AcquisitionCompletedEventArgs>(AcqCompletedEvent);
          acqContext.MeasureDone += new EventHandler(AcqMeasureDone);
          acqContext.LiveFiberDetected += new EventHandler(AcqLiveFiberDetected);

          // Special code for measurement simulation
          if (instrument7000.Address.ToString().StartsWith("simulator:") && string.Equals(olmMeasurement.OperatorB, "AcquisitionSimulatorStep"))
          {
            acqContext.Start(new AcquisitionSimulatorStep(olmMeasurement, wavelengths));
          }
          else
          {
            acqContext.Start(new SortWavelengthsForPonStep(wavelengths));
          }

          // The context is stored only after Start succeeds, so a failed start leaves the previous
          // context in place. Clearing calibrationAcquisitionContext makes CalibrationMeasurement
          // return null after a measurement starts.
          acquisitionContext = acqContext;
          measureAcquisitionContext = acqContext;
          calibrationAcquisitionContext = null;

          // Started is queued before Busy, so subscribers always see them in that order.
          asyncEvents.Add<EventArgs>(OnAcquisitionStarted, EventArgs.Empty);
          asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, new StateChangedEventArgs(State.Busy));
        }
        catch
        {
          // Stop the acquisition if we didn't properly start
          acqContext.Stop = true;
          throw;
        }
      }
    }
    #endregion

    /// <summary>
    /// Handles the Calibration Complete event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Ralsanex.Olm.Instrument.AcquisitionCompletedEventArgs"/> instance containing the event data.</param>
    private void CalibrationCompletedEvent(object sender, AcquisitionCompletedEventArgs e)
    {
      asyncEvents.Add<AcquisitionCompletedEventArgs>(OnCalibrationCompleted, e);
    }

    /// <summary>
    /// Starts the OLM calibration.
    /// </summary>
    /// <param name="olmMeasurement">The OLM measurement parameters.</param>
    /// <param name="calibrationType">The type of calibration.</param>
    public void StartCalibration(OlmMeasurement olmMeasurement, CalibrationType calibrationType)
    {
        lock (SyncRoot)
        {
        // Unlike StartAcquisition, a null olmMeasurement is not checked here and fails on first
        // use.
        ValidateStateBusy();

        lastAsyncError = null;

        // Create the list of wavelengths
        System.Collections.Generic.List<double> wavelengths = new System.Collections.Generic.List<double>();

        // Is the user is measuring specific wavelengths? (must point to one of the ports of the module)
        if ((olmMeasurement.WavelengthsUsed != null) && (olmMeasurement.WavelengthsUsed.Length > 0))
        {
          // See if we have one of the live port wavelengths (most accurate)
          wavelengths.AddRange(livePortWavelengths);
          if (!wavelengths.Exists(delegate(double value) { return Math.Abs(value - olmMeasurement.WavelengthsUsed[0]) < WavelengthEpsilon; }))
          {
            // See if we have one of the dark port wavelengths
            wavelengths.Clear();
            wavelengths.AddRange(darkPortWavelengths);
          }
        }
        else if (olmMeasurement.LiveFiberTesting && (livePortWavelengths.Length > 0))
        {
          wavelengths.AddRange(livePortWavelengths);
        }
        else
        {
          if (darkPortWavelengths.Length > 0)
            wavelengths.AddRange(darkPortWavelengths);
          else
            wavelengths.AddRange(livePortWavelengths);
        }


        // start the acquisition
        AcquisitionContext acqContext = new AcquisitionContext(instrument7000, olmMeasurement);
        acqContext.CalibrationType = calibrationType;
        
        switch (calibrationType)
        {
          // CalibrationType.None is rejected only after the wavelength list and context are built,
          // and before any handler is attached or the context is started.
          case CalibrationType.None:
            throw new ArgumentException("No calibration specified.", "calibrationType");
          // Both launch and receive calibrations measure with zero launch and receive fibre
          // lengths, so no length from the measurement settings is taken off the result.
          case CalibrationType.LaunchFiber:
            acqContext.Measure.LaunchFiberLength = 0;
            acqContext.Measure.ReceiveFiberLength = 0;
            break;
          case CalibrationType.ReceiveFiber:
            acqContext.Measure.LaunchFiberLength = 0;
            acqContext.Measure.ReceiveFiberLength = 0;
            break;
        }

        try
        {
            acqContext.AsyncError += new EventHandler<AsyncErrorEventArgs>(AcqAsyncErrorEvent);
            acqContext.Completed += new EventHandler<AcquisitionCompletedEventArgs>(CalibrationCompletedEvent);
            acqContext.MeasureDone += new EventHandler(AcqMeasureDone);
            acqContext.LiveFiberDetected += new EventHandler(AcqLiveFiberDetected);

            // Sort by dynamic range to pick the most representative wavelength
            acqContext.SortWavelengthByDynamicRange(wavelengths, 3e-8);

            // Start the ConnectionAndLaunch (which will launch the pulse)
            acqContext.Start(new ConnectionAndLaunchStep(wavelengths[0]));

            acquisitionContext = acqContext;
            // measureAcquisitionContext is left as it is, so Measurement keeps returning the last
            // loss measurement during a calibration.
            calibrationAcquisitionContext = acqContext;

            asyncEvents.Add<EventArgs>(OnCalibrationStarted, EventArgs.Empty);
            asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, new StateChangedEventArgs(State.Busy));
        }
        catch
        {
          // Stop the acquisition if we didn't properly start
          acqContext.Stop = true;
          throw;
        }
        }
    }

    public OlmMeasurement CalibrationMeasurement
    {
      get
      {
        lock (SyncRoot)
        {
          // A finished measurement is no longer written, so it is returned directly. A running one
          // is cloned under MeasureLock so the caller never sees a half-written update.
          if (calibrationAcquisitionContext != null)
          {
            // Return the real thing if it's done
            if (calibrationAcquisitionContext.IsMeasureDone)
              return calibrationAcquisitionContext.Measure;

            // Ok, not done, so we have to lock it and get a clone
            lock (calibrationAcquisitionContext.MeasureLock)
              return (OlmMeasurement)calibrationAcquisitionContext.Measure.Clone();
          }

          return null;
        }
      }
    }

    public LinkReport CalibrationDiagnostic
    {
        get
        {
            LinkReport linkReport = null;
            lock (SyncRoot)
            {
                // The diagnostic is given only after the calibration is done. It is the first link
                // report, or null when there are none.
                if (calibrationAcquisitionContext != null && calibrationAcquisitionContext.IsMeasureDone)
                {
                    lock (calibrationAcquisitionContext.MeasureLock)
                    {
                        if (calibrationAcquisitionContext.Measure.LinkReports.Count > 0)
                            linkReport = calibrationAcquisitionContext.Measure.LinkReports[0];
                    }
                }
            }
            return linkReport;
        }
    }

    /// <summary>
    /// Stops the current acquisition and returns once the acquisition has stopped.
    /// </summary>
    public void Stop()
    {
      AcquisitionContext acq = null;

      // Only the stop flag is set under the lock. Waiting outside it lets the acquisition's own
      // handlers, which take SyncRoot, finish without deadlock.
      lock (SyncRoot)
      {
        if (acquisitionContext != null)
        {
          acquisitionContext.Stop = true;
          acq = acquisitionContext;
        }
      }

      // Don't do the waiting while in the lock
      if (acq != null)
        acq.WaitForStop();
    }

    /// <summary>
    /// Waits for the instrument to be ready.
    /// </summary>
    /// <param name="timeout">The timeout in seconds.</param>
    /// <exception cref="TimeoutException">The instrument did not become ready within the timeout.</exception>
    /// <exception cref="WaitForReadyException">An async error occurred on the instrument.</exception>
    public void WaitForReady([Unit(Unit.us)] double timeout)
    {
      // Validate the parameters
      if (timeout < 0)
        throw new ArgumentOutOfRangeException("timeout");

      // Wait until the instrument7000 is ready (should be closed)
      State state = State;
      // Both Closed and Ready end the wait. The loop polls every millisecond.
      if (state != State.Closed && state != State.Ready)
      {
        TimeSpan span = TimeSpan.FromSeconds(timeout);
        DateTime startTime = DateTime.UtcNow;
        state = State;
        while (state != State.Closed && state != State.Ready)
        {
          // Need to check if there was an error
          if (state == State.Missing && LastAsyncError != null)
            break;

          // Ending check
            if ((DateTime.UtcNow - startTime) > span)
              throw new TimeoutException();

          System.Threading.Thread.Sleep(1);
          state = State;
        }
      }

      // Any async error is thrown even when the instrument became ready, because starting a new
      // acquisition is what clears lastAsyncError.
      Exception err = LastAsyncError;
      if (err != null)
        throw new WaitForReadyException(null, err);
    }

    /// <summary>
    /// Gets a value indicating the time elapsed on the current acquisition.
    /// </summary>
    public TimeSpan AcquisitionTimeElapsed
    {
      get
      {
        lock (SyncRoot)
        {
          return acquisitionContext != null ? acquisitionContext.TimeElapsed : TimeSpan.Zero;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating the time remaining on the acquisition.
    /// </summary>
    public TimeSpan AcquisitionTimeRemaining
    {
      get
      {
        lock (SyncRoot)
        {
          return acquisitionContext != null ? acquisitionContext.TimeRemaining : TimeSpan.Zero;
        }
      }
    }


    /// <summary>
    /// Gets the dark port wavelengths.
    /// </summary>
    /// <value>The dark port wavelengths.</value>
    public double[] DarkPortWavelengths
    {
      // Returns a copy so callers cannot change the port lists that wavelength validation relies
      // on.
      get { return (double[])darkPortWavelengths.Clone(); }
    }

    public WavelengthSelectionCollection DarkPortWavelengthsSelections
    {
      get { return (WavelengthSelectionCollection)darkPortWavelengthsSelections.Clone(); }
    }

    /// <summary>
    /// Gets the live port wavelengths.
    /// </summary>
    /// <value>The live port wavelengths.</value>
    public double[] LivePortWavelengths
    {
      get { return (double[])livePortWavelengths.Clone(); }
    }

    public WavelengthSelectionCollection LivePortWavelengthsSelections
    {
      get { return (WavelengthSelectionCollection)livePortWavelengthsSelections.Clone(); }
    }
    /// <summary>
    /// Get the Instrument7000 instance
    /// </summary>
    public Otdr.Instrument.Instrument7000 Instrument7000
    {
      get { return instrument7000; }
    }

    /// <summary>
    /// Gets the last async error.
    /// </summary>
    /// <value>The last async error.</value>
    public Exception LastAsyncError
    {
      get
      {
        lock (SyncRoot)
        {
          // The error recorded here wins. The 7000 instrument's own last error is used only when
          // none is recorded here.
          return instrument7000 == null ? lastAsyncError : lastAsyncError == null ? instrument7000.LastAsyncError : lastAsyncError;
        }
      }
    }

    /// <summary>
    /// Gets the OLM measurement.
    /// </summary>
    /// <value>The OLM measurement.</value>
    public OlmMeasurement Measurement
    {
      get
      {
        lock (SyncRoot)
        {
          if (measureAcquisitionContext != null && measureAcquisitionContext.Measure != null)
          {
            // Return the real thing if it's done
            if (measureAcquisitionContext.IsMeasureDone)
              return measureAcquisitionContext.Measure;

            // Ok, not done, so we have to lock it and get a clone
            lock (measureAcquisitionContext.MeasureLock)
              return (OlmMeasurement)measureAcquisitionContext.Measure.Clone();
          }

          return null;
        }
      }
    }

    /// <summary>
    /// Gets the current wavelength during an acquisition.
    /// </summary>
    /// <value>The wavelength in meters.</value>
    [Unit(Unit.m)]
    public double CurrentWavelength
    {
      get
      {
        lock (SyncRoot)
        {
          // NaN means no running measurement. A finished measurement also gives NaN, even though
          // its context is still kept.
          if (measureAcquisitionContext != null && 
              measureAcquisitionContext.CurrentOtdrParameters != null &&
              !measureAcquisitionContext.IsMeasureDone)
            return measureAcquisitionContext.CurrentOtdrParameters.Wavelength;
        }

        return Double.NaN;
      }
    }
    #region AcquisitionCompleted
    /// <summary>
    /// Invoked when an acquisition has completed
    /// </summary>
    public event EventHandler<AcquisitionCompletedEventArgs> AcquisitionCompleted
    {
      add
      {
        lock (SyncRoot)
          acquisitionCompleted += value;
      }
      remove
      {
        lock (SyncRoot)
          acquisitionCompleted -= value;
      }
    }
        
    /// <summary>
    /// OnAcquisitionCompleted is invoked when an acquisition has completed
    /// </summary>
    /// <param name="e">The AcquisitionCompletedEventArgs instance
    /// containing the event data.</param>
    protected virtual void OnAcquisitionCompleted(AcquisitionCompletedEventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler<AcquisitionCompletedEventArgs> localDelegate;

      // The delegate is copied under the lock and invoked outside it, so handlers may subscribe,
      // unsubscribe or call back into this object without deadlock.
      lock (this.SyncRoot)
        localDelegate = acquisitionCompleted;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region AcquisitionReady
    /// <summary>
    /// Invoked when the acquisition measurement has been updated
    /// </summary>
    public event EventHandler AcquisitionReady
    {
      add
      {
        lock (SyncRoot)
          acquisitionReady += value;
      }
      remove
      {
        lock (SyncRoot)
          acquisitionReady -= value;
      }
    }

    /// <summary>
    /// OnAcquisitionReady is invoked when the acquisition measurement has been updated.
    /// </summary>
    /// <param name="e">The EventArgs instance
    /// containing the event data.</param>
    protected virtual void OnAcquisitionReady(EventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler localDelegate;

      lock (this.SyncRoot)
        localDelegate = acquisitionReady;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region AcquisitionStarted
    /// <summary>
    /// Invoked when an acquisition has started
    /// </summary>
    public event EventHandler AcquisitionStarted
    {
      add
      {
        lock (SyncRoot)
          acquisitionStarted += value;
      }
      remove
      {
        lock (SyncRoot)
          acquisitionStarted -= value;
      }
    }

    /// <summary>
    /// OnAcquisitionStarted is invoked when an acquisition has started.
    /// </summary>
    /// <param name="e">The EventArgs instance
    /// containing the event data.</param>
    protected virtual void OnAcquisitionStarted(EventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler localDelegate;

      lock (this.SyncRoot)
        localDelegate = acquisitionStarted;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region CalibrationStarted
    /// <summary>
    /// Invoked when a calibration has started
    /// </summary>
    public event EventHandler CalibrationStarted
    {
      add
      {
        lock (SyncRoot)
          calibrationStarted += value;
      }
      remove
      {
        lock (SyncRoot)
          calibrationStarted -= value;
      }
    }

    /// <summary>
    /// OnCalibrationStarted is invoked when a calibration has started.
    /// </summary>
    /// <param name="e">The EventArgs instance
    /// containing the event data.</param>
    protected virtual void OnCalibrationStarted(EventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler localDelegate;

      lock (this.SyncRoot)
        localDelegate = calibrationStarted;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region CalibrationCompleted
    /// <summary>
    /// Invoked when a calibration has completed
    /// </summary>
    public event EventHandler<AcquisitionCompletedEventArgs> CalibrationCompleted
    {
      add
      {
        lock (SyncRoot)
          calibrationCompleted += value;
      }
      remove
      {
        lock (SyncRoot)
          calibrationCompleted -= value;
      }
    }

    /// <summary>
    /// OnCalibrationCompleted is invoked when a calibration has completed
    /// </summary>
    /// <param name="e">The AcquisitionCompletedEventArgs instance
    /// containing the event data.</param>
    protected virtual void OnCalibrationCompleted(AcquisitionCompletedEventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler<AcquisitionCompletedEventArgs> localDelegate;

      lock (this.SyncRoot)
        localDelegate = calibrationCompleted;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region LiveFiberDetected
    /// <summary>
    /// Invoked when the OLM detects a live fiber on the port
    /// </summary>
    public event EventHandler LiveFiberDetected
    {
      add
      {
        lock (SyncRoot)
          liveFiberDetected += value;
      }
      remove
      {
        lock (SyncRoot)
          liveFiberDetected -= value;
      }
    }

    /// <summary>
    /// OnLiveFiberDetected is invoked when the OLM detects a live fiber on the port.
    /// </summary>
    /// <param name="e">Event data</param>
    protected virtual void OnLiveFiberDetected(EventArgs e)
    {
      // Get a copy of the entire delegate
      EventHandler localDelegate;

      lock (this.SyncRoot)
        localDelegate = liveFiberDetected;

      // Only raise the event if there is an event handler attached
      if (localDelegate != null)
      {
        localDelegate(this, e);
      }
    }
    #endregion

    #region Line Loss Starting with given Measurement Setting
    /// <summary>
    /// Starts the Line measurement.
    /// </summary>
    /// <param name="olmMeasurement">The OLM measurement parameters.</param>
    public void StartAcquisition(OlmLineMeasurement olmMeasurement, OlmLineMeasurement current, OlmLineMeasurement reference)
    {
        lock (SyncRoot)
        {
            if (olmMeasurement == null)
                throw new ArgumentNullException("olmMeasurement");

            ValidateStateBusy();

            lastAsyncError = null;

            // start the acquisition
            AcquisitionContextLine acqContext = new AcquisitionContextLine(instrument7000, olmMeasurement, current, reference, currentConfiguration.LinkElements);
            try
            {
                acqContext.AsyncError += new EventHandler<AsyncErrorEventArgs>(AcqAsyncErrorEvent);
                acqContext.MeasurementUpdated += new EventHandler(AcqMeasurementUpdated);
                acqContext.Completed += new EventHandler<AcquisitionCompletedEventArgs>(AcqCompletedEvent);
                acqContext.MeasureDone += new EventHandler(AcqMeasureDone);
                acqContext.LiveFiberDetected += new EventHandler(AcqLiveFiberDetected);

                acqContext.Start(new LineInjectionLossStep());

                acquisitionContext = acqContext;
                lineAcquisitionContext = acqContext;
                // measureAcquisitionContext is kept, so Measurement still returns the last loss
                // measurement while a line measurement runs.
                calibrationAcquisitionContext = null;

                asyncEvents.Add<EventArgs>(OnAcquisitionStarted, EventArgs.Empty);
                asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, new StateChangedEventArgs(State.Busy));
            }
            catch
            {
                // Stop the acquisition if we didn't properly start
                acqContext.Stop = true;
                throw;
            }
        }
    }
    #endregion

    /// <summary>
    /// Gets the line measurement.
    /// </summary>
    /// <value>The line OLM measurement.</value>
    public OlmLineMeasurement LineMeasurement
    {
        get
        {
            lock (SyncRoot)
            {
                if (lineAcquisitionContext != null && lineAcquisitionContext.LineMeasure != null)
                {
                    // Return the real thing if it's done
                    if (lineAcquisitionContext.IsMeasureDone)
                        return lineAcquisitionContext.LineMeasure;

                    // Ok, not done, so we have to lock it and get a clone
                    lock (lineAcquisitionContext.MeasureLock)
                        return (OlmLineMeasurement)lineAcquisitionContext.LineMeasure.Clone();
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Gets the line measurement reference.
    /// </summary>
    /// <value>The line OLM measurement reference.</value>
    public OlmLineMeasurement LineMeasurementReference
    {
        get
        {
            lock (SyncRoot)
            {
                if (lineAcquisitionContext != null)
                {
                    // The reference is returned without cloning or waiting for the measurement to
                    // finish.
                    return lineAcquisitionContext.LineMeasureReference;
                }

                return null;
            }
        }
    }



    #region SFP recommendation, MPO and port selections
    private AcquisitionContext sfpRecommendationAcquisitionContext;
    private EventHandler sfpRecommendationAcquisitionStarted;
    private EventHandler<AcquisitionCompletedEventArgs> sfpRecommendationAcquisitionCompleted;
    private EventHandler<TuningModuleEventArgs> tuningModule;

    /// <summary>
    /// Multimode fiber codes: a laser with one of them is on the multimode (MM) dark port.
    /// </summary>
    private static readonly Kernos.Optical.FiberCode[] MultimodeFiberCodes =
    {
      Kernos.Optical.FiberCode.MultiMode50, Kernos.Optical.FiberCode.MultiMode62_5, Kernos.Optical.FiberCode.Om1,
      Kernos.Optical.FiberCode.Om2, Kernos.Optical.FiberCode.Om3, Kernos.Optical.FiberCode.Om4,
      Kernos.Optical.FiberCode.Mmf, Kernos.Optical.FiberCode.Mmf50x2, Kernos.Optical.FiberCode.Mmf62_5x2,
      Kernos.Optical.FiberCode.Multimode, Kernos.Optical.FiberCode.Multimode50Micron
    };

    /// <summary>
    /// The measurement types the instrument offers; the empty one is the standard iOLM measurement.
    /// </summary>
    private static readonly string[] MeasurementTypes =
    {
      string.Empty, OlmMeasurement.MeasurementTypeLinkMapper, OlmMeasurement.MeasurementTypeFiberRanger,
      OlmMeasurement.MeasurementTypeFaultFinder, OlmMeasurement.MeasurementTypeUnbalancedSplitters,
      OlmMeasurement.MeasurementTypeHighDynamicPon, "Fast Medium Range", "Short Link Close Events"
    };

    /// <summary>
    /// The measurement types that do not measure through splitters.
    /// </summary>
    private static readonly string[] MeasurementTypesWithoutSplitters = { "Fast Medium Range", "Short Link Close Events" };

    /// <summary>
    /// Gets or sets whether an MPO fiber optic device is used; shared by every instrument.
    /// </summary>
    public static bool IsMpoUsed { get; set; }

    /// <summary>
    /// Gets the pulses [s] the 7000 instrument can acquire with.
    /// </summary>
    public double[] Pulses
    {
      get { return new System.Collections.Generic.List<double>(instrument7000.SettingsValidator.Pulses).ToArray(); }
    }

    /// <summary>
    /// Gets the link reports of the finished calibration (empty until it is done).
    /// </summary>
    public LinkReportCollection CalibrationDiagnostics
    {
      get
      {
        LinkReportCollection linkReports = new LinkReportCollection();
        lock (SyncRoot)
        {
          if (calibrationAcquisitionContext != null && calibrationAcquisitionContext.IsMeasureDone)
          {
            lock (calibrationAcquisitionContext.MeasureLock)
            {
              foreach (LinkReport linkReport in calibrationAcquisitionContext.Measure.LinkReports)
                linkReports.Add(linkReport);
            }
          }
        }
        return linkReports;
      }
    }

    /// <summary>
    /// Starts the OLM acquisition of a measurement whose results the caller keeps: the acquisition
    /// always measures a cleaned copy, so the measurement handed in is left as it is either way.
    /// </summary>
    public void StartAcquisition(OlmMeasurement olmMeasurement, bool keepMeasurementResults)
    {
      StartAcquisition(olmMeasurement);
    }

    /// <summary>
    /// Gets the test cord length limits that apply to the measurement.
    /// </summary>
    public Otdr.TestCordLengthLimitsCollection GetTestCordLengthLimitsCollection(OlmMeasurement olmMeasurement)
    {
      if (olmMeasurement == null)
        throw new ArgumentNullException("olmMeasurement");
      Otdr.TestCordLengthLimitsCollection limits = new Otdr.TestCordLengthLimitsCollection();
      limits.Add((Otdr.TestCordLengthLimits)olmMeasurement.TestCordLengthLimits.Clone());
      return limits;
    }

    /// <summary>
    /// Gets the test cord length limits that apply to both directions of the measurement.
    /// </summary>
    public Otdr.TestCordLengthLimitsCollection GetTestCordLengthLimitsCollection(OlmBidirectionalMeasurement bidirMeasurement)
    {
      if (bidirMeasurement == null)
        throw new ArgumentNullException("bidirMeasurement");
      Otdr.TestCordLengthLimitsCollection limits = GetTestCordLengthLimitsCollection(bidirMeasurement.MeasurementAB);
      foreach (Otdr.TestCordLengthLimits limit in GetTestCordLengthLimitsCollection(bidirMeasurement.MeasurementBA))
        limits.Add(limit);
      return limits;
    }

    /// <summary>
    /// Gets the wavelengths [m] of the multimode dark port: the unfiltered multimode lasers.
    /// </summary>
    public double[] MmDarkPortWavelengths
    {
      get
      {
        System.Collections.Generic.List<double> wavelengths = new System.Collections.Generic.List<double>();
        Otdr.Detection.ModuleManifest mm = instrument7000.OtdrModuleManifest;
        if (mm != null)
        {
          foreach (LaserManifest lm in mm.Lasers)
          {
            if (!lm.Filtered && Array.IndexOf(MultimodeFiberCodes, lm.FiberCode) >= 0)
              wavelengths.Add(lm.Wavelength);
          }
        }
        return wavelengths.ToArray();
      }
    }

    /// <summary>
    /// Gets a selection of each multimode dark port wavelength, then one of them all.
    /// </summary>
    public WavelengthSelectionCollection MmDarkPortWavelengthsSelections
    {
      get
      {
        double[] wavelengths = MmDarkPortWavelengths;
        WavelengthSelectionCollection selections = new WavelengthSelectionCollection();
        foreach (double wavelength in wavelengths)
          selections.Add(new WavelengthSelection(new double[] { wavelength }));
        if (wavelengths.Length > 1)
          selections.Add(new WavelengthSelection(wavelengths));
        return selections;
      }
    }

    /// <summary>
    /// Gets the dark port selections, the live port selections and, when both ports have
    /// wavelengths, one selection of all of them.
    /// </summary>
    public WavelengthSelectionCollection DarkPlusLivePortWavelengthsSelections
    {
      get
      {
        WavelengthSelectionCollection selections = DarkPortWavelengthsSelections;
        foreach (WavelengthSelection selection in livePortWavelengthsSelections)
          selections.Add(selection);
        if (darkPortWavelengths.Length > 0 && livePortWavelengths.Length > 0)
        {
          double[] all = new double[darkPortWavelengths.Length + livePortWavelengths.Length];
          darkPortWavelengths.CopyTo(all, 0);
          livePortWavelengths.CopyTo(all, darkPortWavelengths.Length);
          selections.Add(new WavelengthSelection(all));
        }
        return selections;
      }
    }

    /// <summary>
    /// Gets the measurement types the instrument offers, each with the port selections it supports.
    /// </summary>
    public MeasurementTypeSelectionCollection MeasurementTypeSelections
    {
      get
      {
        MeasurementTypeSelectionCollection measurementTypeSelections = new MeasurementTypeSelectionCollection();
        WavelengthSelectionCollection dark = DarkPortWavelengthsSelections;
        WavelengthSelectionCollection darkPlusLive = DarkPlusLivePortWavelengthsSelections;
        WavelengthSelectionCollection mmDark = MmDarkPortWavelengthsSelections;
        foreach (string measurementType in MeasurementTypes)
        {
          MeasurementTypeSelection measurementTypeSelection = new MeasurementTypeSelection(measurementType);
          measurementTypeSelection.DarkPortWavelengthSelections.AddRange(dark);
          measurementTypeSelection.LivePortWavelengthSelections.AddRange(livePortWavelengthsSelections);
          measurementTypeSelection.DarkPlusLivePortWavelengthSelections.AddRange(darkPlusLive);
          measurementTypeSelection.MmDarkPortWavelengthSelections.AddRange(mmDark);
          measurementTypeSelection.SplittersSupported = Array.IndexOf(MeasurementTypesWithoutSplitters, measurementType) < 0;
          measurementTypeSelections.Add(measurementTypeSelection);
        }
        return measurementTypeSelections;
      }
    }

    /// <summary>
    /// Starts the acquisition that recommends an SFP for the link: a measurement on the
    /// wavelengths it names (those of the ports), else on the dark port (live port without one).
    /// </summary>
    public void StartSfpRecommendationAcquisition(OlmMeasurement olmMeasurement)
    {
      lock (SyncRoot)
      {
        if (olmMeasurement == null)
          throw new ArgumentNullException("olmMeasurement");

        ValidateStateBusy();
        lastAsyncError = null;

        System.Collections.Generic.List<double> wavelengths = new System.Collections.Generic.List<double>();
        if ((olmMeasurement.WavelengthsUsed != null) && (olmMeasurement.WavelengthsUsed.Length > 0))
        {
          foreach (double w in olmMeasurement.WavelengthsUsed)
          {
            if (Array.Exists(darkPortWavelengths, d => Math.Abs(w - d) < WavelengthEpsilon) ||
                Array.Exists(livePortWavelengths, l => Math.Abs(w - l) < WavelengthEpsilon))
              wavelengths.Add(w);
          }
        }
        else
        {
          wavelengths.AddRange(darkPortWavelengths.Length > 0 ? darkPortWavelengths : livePortWavelengths);
        }

        AcquisitionContext acqContext = new AcquisitionContext(instrument7000, olmMeasurement);
        try
        {
          acqContext.AsyncError += new EventHandler<AsyncErrorEventArgs>(AcqAsyncErrorEvent);
          acqContext.MeasurementUpdated += new EventHandler(AcqMeasurementUpdated);
          acqContext.Completed += new EventHandler<AcquisitionCompletedEventArgs>(SfpRecommendationCompletedEvent);
          acqContext.MeasureDone += new EventHandler(AcqMeasureDone);
          acqContext.LiveFiberDetected += new EventHandler(AcqLiveFiberDetected);
          acqContext.Start(new SortWavelengthsForPonStep(wavelengths));

          acquisitionContext = acqContext;
          sfpRecommendationAcquisitionContext = acqContext;

          asyncEvents.Add<EventArgs>(OnSfpRecommendationAcquisitionStarted, EventArgs.Empty);
          asyncEvents.Add<StateChangedEventArgs>(OnStateChanged, new StateChangedEventArgs(State.Busy));
        }
        catch
        {
          acqContext.Stop = true;
          throw;
        }
      }
    }

    private void SfpRecommendationCompletedEvent(object sender, AcquisitionCompletedEventArgs e)
    {
      asyncEvents.Add<AcquisitionCompletedEventArgs>(OnSfpRecommendationAcquisitionCompleted, e);
    }

    /// <summary>
    /// Gets the measurement of the SFP recommendation acquisition (a copy while it runs).
    /// </summary>
    public OlmMeasurement SfpRecommendationMeasurement
    {
      get
      {
        lock (SyncRoot)
        {
          if (sfpRecommendationAcquisitionContext == null || sfpRecommendationAcquisitionContext.Measure == null)
            return null;
          if (sfpRecommendationAcquisitionContext.IsMeasureDone)
            return sfpRecommendationAcquisitionContext.Measure;
          lock (sfpRecommendationAcquisitionContext.MeasureLock)
            return (OlmMeasurement)sfpRecommendationAcquisitionContext.Measure.Clone();
        }
      }
    }

    /// <summary>
    /// Invoked when an SFP recommendation acquisition has started.
    /// </summary>
    public event EventHandler SfpRecommendationAcquisitionStarted
    {
      add { lock (SyncRoot) sfpRecommendationAcquisitionStarted += value; }
      remove { lock (SyncRoot) sfpRecommendationAcquisitionStarted -= value; }
    }

    protected virtual void OnSfpRecommendationAcquisitionStarted(EventArgs e)
    {
      EventHandler localDelegate;
      lock (SyncRoot)
        localDelegate = sfpRecommendationAcquisitionStarted;
      if (localDelegate != null)
        localDelegate(this, e);
    }

    /// <summary>
    /// Invoked when an SFP recommendation acquisition has completed.
    /// </summary>
    public event EventHandler<AcquisitionCompletedEventArgs> SfpRecommendationAcquisitionCompleted
    {
      add { lock (SyncRoot) sfpRecommendationAcquisitionCompleted += value; }
      remove { lock (SyncRoot) sfpRecommendationAcquisitionCompleted -= value; }
    }

    protected virtual void OnSfpRecommendationAcquisitionCompleted(AcquisitionCompletedEventArgs e)
    {
      EventHandler<AcquisitionCompletedEventArgs> localDelegate;
      lock (SyncRoot)
        localDelegate = sfpRecommendationAcquisitionCompleted;
      if (localDelegate != null)
        localDelegate(this, e);
    }

    /// <summary>
    /// Invoked when the state of a tuning module changes. The 7000 instrument holds no tuning
    /// module, so it is not raised.
    /// </summary>
    public event EventHandler<TuningModuleEventArgs> TuningModule
    {
      add { lock (SyncRoot) tuningModule += value; }
      remove { lock (SyncRoot) tuningModule -= value; }
    }
    #endregion
  }
}
