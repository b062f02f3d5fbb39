/*
 * Drives a multi-step acquisition on an instrument by reacting to the instrument service's events.
 * The constructor subscribes to acquisition started, ready and completed; Start adds the
 * module-disconnect handler, raises Started and calls NextStep. Each completed acquisition stores
 * its measurement, raises StepCompleted and then either ends the sequence (when aborted) or calls
 * NextStep again. NextStep returns false when stopped or paused, so an override can use the base
 * result to decide whether to start the next acquisition. A completion that arrives while paused
 * is remembered so that Resume can continue the chain.
 */
namespace Ralsanex.Catalog.Olm
{
  using System;

  using Ralsanex.Olm;
  using Ralsanex.Kernos.Instrument;
  using Context = Ralsanex.Catalog.Context;

  public abstract class AcquisitionSequence : IDisposable
  {
    /// <summary>
    /// Event is raised when first acquisition has started
    /// </summary>
    public event EventHandler Started;

    /// <summary>
    /// Event is raised when a step has started
    /// </summary>
    public event EventHandler<SequenceStepStartedEventArgs> StepStarted;

    /// <summary>
    /// Event is raised when a step has completed
    /// </summary>
    public event EventHandler<AcqCompletedEventArgs> StepCompleted;

    /// <summary>
    /// Event is raised when last acquisition is complete
    /// </summary>
    /// <remarks>
    /// Is raised a little bit later then olmService.AcquisitionCompleted event.
    /// </remarks>
    public event EventHandler<AcqCompletedEventArgs> Completed;

    /// <summary>
    /// Event is raised when the acquisition sends a status message
    /// </summary>
    public event EventHandler<OlmMessageEventArgs> Message;

    #region fields
    protected readonly IOlmInstrumentService olmInstrumentService;
    protected readonly IOlmMeasurementService olmMeasurementService;

    /// <summary>
    /// Set from Resume and cleared each time StartAcquisition runs.
    /// </summary>
    protected bool redoStep;
    /// <summary>
    /// Set when a step completes during a pause, because the NextStep call made after that
    /// completion returns false. Resume uses it to restart the chain and then clears it.
    /// </summary>
    private bool oneAcquisitionCompletedWhilePaused;
    #endregion

    #region Constructor
    /// <summary>
    /// Resolves both services from Context and throws if either is missing. The three acquisition
    /// handlers added here are removed only in Dispose. The sequence begins in the Stopped state.
    /// </summary>
    protected AcquisitionSequence()
    {
      this.olmInstrumentService = Context.Get<IOlmInstrumentService>();
      if(this.olmInstrumentService == null)
      {
        throw new System.NullReferenceException("olmInstrumentService");
      }

      this.olmMeasurementService = Context.Get<IOlmMeasurementService>();
      if(this.olmMeasurementService == null)
      {
        throw new System.NullReferenceException("olmMeasurementService");
      }

      this.olmInstrumentService.AcquisitionStarted += new System.EventHandler(olmInstrumentService_AcquisitionStarted);
      this.olmInstrumentService.AcquisitionReady += new System.EventHandler(olmInstrumentService_AcquisitionReady);
      this.olmInstrumentService.AcquisitionCompleted += new System.EventHandler<AcqCompletedEventArgs>(olmInstrumentService_AcquisitionCompleted);

      this.Stopped = true;
    }
    #endregion

    #region Abstract members

    public abstract int NumberOfSteps
    {
      get;
    }
    #endregion

    #region Properties
    public virtual int CurrentStepNumber { get; protected set; }
    public virtual bool StepsCompleted
    {
      get
      {
        // True only on an exact match, e.g. step 3 of 3. A counter that has passed NumberOfSteps
        // gives false.
        return this.CurrentStepNumber == this.NumberOfSteps;
      }
    }
    public bool Stopped { get; protected set; }
    #endregion

    #region Methods
    /// <summary>
    /// Clears only the pause state. CurrentStepNumber and Stopped keep their values.
    /// </summary>
    public virtual void Reset()
    {
      this.Paused = false;
    }
    public virtual void Start()
    {
      // Removing the handler before adding it keeps a single subscription when Start runs again,
      // since OnCompleted removes it when a sequence ends.
      this.olmInstrumentService.ModuleDisconnected -= new System.EventHandler(olmInstrumentService_ModuleDisconnected);
      this.olmInstrumentService.ModuleDisconnected += new System.EventHandler(olmInstrumentService_ModuleDisconnected);
      this.Stopped = false;

      OnStarted();
      NextStep();
    }
    public virtual void Pause()
    {
      this.Paused = true;
    }
    public virtual bool Paused { get; protected set; }
    /// <summary>
    /// Advances at once only if a step finished during the pause. Otherwise the acquisition still
    /// running will call NextStep through its completion handler.
    /// </summary>
    public virtual void Resume(bool redoCurrentStep)
    {
      this.redoStep = redoCurrentStep;
      this.Paused = false;

      if(this.oneAcquisitionCompletedWhilePaused)
      {
        this.oneAcquisitionCompletedWhilePaused = false;
        this.NextStep();
      }
    }
    /// <summary>
    /// Clears the pause and the deferred-completion flag before NextStep, so NextStep takes the
    /// stopped branch and can raise an aborted Completed.
    /// </summary>
    public virtual void Stop()
    {
      this.Stopped = true;
      this.Paused = false;
      this.oneAcquisitionCompletedWhilePaused = false;
      this.NextStep();
    }

    /// <summary>
    /// Returns true only when the sequence is neither stopped nor paused.
    /// </summary>
    protected virtual bool NextStep()
    {
      if(this.Stopped)
      {
        // When the instrument already reports Ready, no Completed is raised here.
        if(this.olmInstrumentService.State != State.Ready)
        {
          OnCompleted(new AcqCompletedEventArgs(true));
        }
        return false;
      }
      
      return !this.Paused;
    }

    protected virtual void StartAcquisition()
    {
      this.redoStep = false;

      // Only the concrete OlmInstrumentService exposes InternalStartAcquisition. With any other
      // implementation of the interface, this call starts nothing.
      OlmInstrumentService olmInternalService = this.olmInstrumentService as OlmInstrumentService;
      if(olmInternalService != null)
      {
        olmInternalService.InternalStartAcquisition();
      }
    }

    protected virtual OlmMeasurementTest SetOlmMeasurement(OlmMeasurement olmMeasurement, bool completed)
    {
      return this.olmMeasurementService.SetMeasurement(olmMeasurement, completed);
    }
    #endregion

    #region Events Handlers
    protected virtual void OnStarted()
    {
      if(this.Started != null)
      {
        this.Started(this, EventArgs.Empty);
      }
    }
    protected virtual void OnStepStarted(SequenceStepStartedEventArgs e)
    {
      if(this.StepStarted != null)
      {
        this.StepStarted(this, e);
      }
    }
    protected virtual void OnStepCompleted(AcqCompletedEventArgs e)
    {
      // Resume reads this flag to continue the sequence after the pause.
      if(this.Paused)
      {
        this.oneAcquisitionCompletedWhilePaused = true;
      }

      if(this.StepCompleted != null)
      {
        this.StepCompleted(this, e);
      }
    }
    protected virtual void OnCompleted(AcqCompletedEventArgs e)
    {
      // Pairs with the subscription made in Start, so disconnects after completion no longer stop
      // the sequence.
      this.olmInstrumentService.ModuleDisconnected -= new System.EventHandler(this.olmInstrumentService_ModuleDisconnected);

      if(this.Completed != null)
      {
        this.Completed(this, e);
      }
    }
    protected void OnMessage(OlmMessageEventArgs e)
    {
      if(this.Message != null)
      {
        this.Message(this, e);
      }
    }

    private void olmInstrumentService_AcquisitionStarted(object sender, EventArgs e)
    {
      // Reports CurrentStepNumber as it stands when the instrument raises its started event.
      this.OnStepStarted(new SequenceStepStartedEventArgs(this.CurrentStepNumber));
    }

    protected virtual void olmInstrumentService_AcquisitionReady(object sender, EventArgs e)
    {
      // Stores the current measurement as not yet completed.
      this.SetOlmMeasurement(this.olmInstrumentService.OlmInstrument.Measurement, false);
    }
    protected virtual void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
    {
      this.SetOlmMeasurement(this.olmInstrumentService.OlmInstrument.Measurement, true);
      // MeasurementModified is updated only when the test, its data measurement and its data all
      // exist.
      if(this.olmMeasurementService.CurrentOlmMeasurementTest != null && this.olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement != null && this.olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData != null)
      {
        this.olmMeasurementService.MeasurementModified = this.olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasOlmResult;
      }

      // Listeners see the step result before the sequence decides whether to continue or finish.
      OnStepCompleted(e);

      // An aborted acquisition ends the sequence directly with an aborted Completed and does not
      // call NextStep.
      if(e.Aborted)
      {
        this.OnCompleted(new AcqCompletedEventArgs(true));
      }
      else
      {
        this.NextStep();
      }
    }
    protected virtual void olmInstrumentService_ModuleDisconnected(object sender, EventArgs e)
    {
      // A disconnect after the last step is ignored. An earlier disconnect stops the sequence.
      if(this.StepsCompleted == false)
      {
        this.Stop();
      }
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The _disposed flag makes repeated calls do nothing. Event handlers are unsubscribed only on
    /// the disposing path.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if(this._disposed)
      {
        return;
      }

      if(disposing)
      {
        if(this.olmInstrumentService != null)
        {
          this.olmInstrumentService.AcquisitionStarted -= new System.EventHandler(olmInstrumentService_AcquisitionStarted);
          this.olmInstrumentService.AcquisitionReady -= new System.EventHandler(olmInstrumentService_AcquisitionReady);
          this.olmInstrumentService.AcquisitionCompleted -= new System.EventHandler<AcqCompletedEventArgs>(olmInstrumentService_AcquisitionCompleted);
          this.olmInstrumentService.ModuleDisconnected -= new System.EventHandler(olmInstrumentService_ModuleDisconnected);
        }
      }

      this._disposed = true;
    }
    private bool _disposed = false; 
    #endregion
  }
}
