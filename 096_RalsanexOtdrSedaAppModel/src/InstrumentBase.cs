/*
 * Defines a base instrument that application code can subscribe to and drive without knowing which
 * device is behind it. Each instrument_ method forwards the sender and arguments it receives to
 * the matching public event, so a subclass raises events by calling these methods and listeners
 * see the original sender. The virtual members give fixed defaults (no-op commands, Ready state,
 * null results, empty identity strings, both measurement kinds available) that a subclass
 * overrides for the parts it models.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Pmd;

namespace Ralsanex.Otdr.Seda.AppModel {

	/// <summary>
	/// The class is not abstract, so an instance can be used on its own; every command is then a
	/// no-op and every query returns the fixed default shown below.
	/// </summary>
	public class InstrumentBase : IDisposable {

        #region Event Handling

        public event EventHandler Disposed;
        public event EventHandler<AsyncErrorEventArgs> AsyncError;
        public event EventHandler<Kernos.Instrument.StateChangedEventArgs> StateChanged;
        public event EventHandler InitializationCompleted;
        public event EventHandler OtdrAcquisitionStarted;
        public event EventHandler OtdrAcquisitionReady;
        public event EventHandler FiberCheckCompleted;
        public event EventHandler OtdrAcquisitionCompleted;
        public event EventHandler Disconnected;
        public event EventHandler Connecting;
        public event EventHandler Connected;
        public event EventHandler ModuleChanged;
        public event EventHandler ModuleNotPresent;
        public event EventHandler CDMeasureStarted;
        public event EventHandler<CDMeasureCompletedEventArgs> CDMeasureCompleted;
        public event EventHandler CDMeasureStepCompleted;
        public event EventHandler PmdMeasureStarted;
        public event EventHandler<PmdMeasureCompletedEventArgs> PmdMeasureCompleted;
        public event EventHandler PmdMeasureStepCompleted;
        public event EventHandler PmdMeasurePrescanCompleted;
        public event EventHandler LiveFiberDetected;
        public event EventHandler FiberLengthEstimated;
        public event EventHandler<FiberLengthFoundEventArgs> FiberLengthFound;
        public event EventHandler FiberCheckStarted;

        /// <summary>
        /// Each forwarder invokes its event synchronously on the calling thread and does nothing
        /// when no handler is attached. The sender argument is passed through unchanged rather than
        /// replaced with this object, so a subclass that passes itself becomes the visible sender.
        /// </summary>
        public void instrument_Disposed(object sender, EventArgs e) { if (Disposed != null) Disposed(sender, e); }
        public void instrument_AsyncError(object sender, AsyncErrorEventArgs e) { if (AsyncError != null) AsyncError(sender, e); }
        public void instrument_StateChanged(object sender, Kernos.Instrument.StateChangedEventArgs e) { if (StateChanged != null) StateChanged(sender, e); }
        public void instrument_InitializationCompleted(object sender, EventArgs e) { if (InitializationCompleted != null) InitializationCompleted(sender, e); }
        public void instrument_FiberCheckStarted(object sender, EventArgs e) { if (FiberCheckStarted != null) FiberCheckStarted(sender, e); }
        public void instrument_FiberCheckCompleted(object sender, EventArgs e) { if (FiberCheckCompleted != null) FiberCheckCompleted(sender, e); }
        public void instrument_OtdrAcquisitionStarted(object sender, EventArgs e) { if (OtdrAcquisitionStarted != null) OtdrAcquisitionStarted(sender, e); }
        public void instrument_OtdrAcquisitionReady(object sender, EventArgs e) { if (OtdrAcquisitionReady != null) OtdrAcquisitionReady(sender, e); }
        public void instrument_OtdrAcquisitionCompleted(object sender, EventArgs e) { if (OtdrAcquisitionCompleted != null) OtdrAcquisitionCompleted(sender, e); }
        public void instrument_Disconnected(object sender, EventArgs e) { if (Disconnected != null) Disconnected(sender, e); }
        public void instrument_Connecting(object sender, EventArgs e) { if (Connecting != null) Connecting(sender, e); }
        public void instrument_Connected(object sender, EventArgs e) { if (Connected != null) Connected(sender, e); }
        public void instrument_ModuleChanged(object sender, EventArgs e) { if (ModuleChanged != null) ModuleChanged(sender, e); }
        public void instrument_ModuleNotPresent(object sender, EventArgs e) { if (ModuleNotPresent != null) ModuleNotPresent(sender, e); }
        public void instrument_CDMeasureStarted(object sender, EventArgs e) { if (CDMeasureStarted != null) CDMeasureStarted(sender, e); }
        public void instrument_CDMeasureCompleted(object sender, CDMeasureCompletedEventArgs e) { if (CDMeasureCompleted != null) CDMeasureCompleted(sender, e); }
        public void instrument_CDMeasureStepCompleted(object sender, EventArgs e) { if (CDMeasureStepCompleted != null) CDMeasureStepCompleted(sender, e); }
        public void instrument_PmdMeasureStarted(object sender, EventArgs e) { if (PmdMeasureStarted != null) PmdMeasureStarted(sender, e); }
        public void instrument_PmdMeasureCompleted(object sender, PmdMeasureCompletedEventArgs e) { if (PmdMeasureCompleted != null) PmdMeasureCompleted(sender, e); }
        public void instrument_PmdMeasureStepCompleted(object sender, EventArgs e) { if (PmdMeasureStepCompleted != null) PmdMeasureStepCompleted(sender, e); }
        public void instrument_LiveFiberDetected(object sender, EventArgs e) { if (LiveFiberDetected != null) LiveFiberDetected(sender, e); }
        public void instrument_FiberLengthEstimated(object sender, EventArgs e) { if (FiberLengthEstimated != null) FiberLengthEstimated(sender, e); }
        public void instrument_FiberLengthFound(object sender, FiberLengthFoundEventArgs e) { if (FiberLengthFound != null) FiberLengthFound(sender, e); }
        public void instrument_PmdMeasurePrescanCompleted(object sender, EventArgs e) { if (PmdMeasurePrescanCompleted != null) PmdMeasurePrescanCompleted(sender, e); }
        #endregion

        /// <summary>
        /// Both overloads ignore their arguments here and start nothing, so no state change or
        /// InitializationCompleted event follows from them.
        /// </summary>
        public virtual void StartInstrument(string address, bool noHosted) { }
        public virtual void StartInstrument(string address, bool noHosted, string instrumentFactoryUrl) { }

        /// <summary>
        /// The default measurement starts return at once without raising any started, step or
        /// completed event.
        /// </summary>
        public virtual void StartMeasureCd() { }
        public virtual void StartMeasurePmd(bool aerialFiber) { }
        public virtual void StartMeasurePmd(SingleEndedCD cdMeasure) { }

        /// <summary>
        /// These are fixed bounds, 1.47e-6 as minimum and 1.63e-6 as maximum, returned whatever the
        /// device is; a subclass overrides them to report its own range.
        /// </summary>
        public virtual double GetMinWavelengthRange { get { return 1.47e-6; } }
        public virtual double GetMaxWavelengthRange { get { return 1.63e-6; } }


        /// <summary>
        /// Reports Ready unconditionally; nothing in this class ever changes it, so StateChanged is
        /// never raised from here.
        /// </summary>
        public virtual Kernos.Instrument.State InstrumentState { get { return Kernos.Instrument.State.Ready; } }

        /// <summary>
        /// TicksPerSecond / 50 is 10,000,000 / 50 = 200,000 ticks, a constant 20 ms, and a new
        /// TimeSpan is built on every read.
        /// </summary>
        public virtual TimeSpan AcquisitionTimeRemaining { get { return new TimeSpan(TimeSpan.TicksPerSecond / 50); } }

        /// <summary>
        /// Returns the same constant 20 ms as the remaining time, so neither value moves on a base
        /// instance.
        /// </summary>
        public virtual TimeSpan AcquisitionTimeElapsed { get { return new TimeSpan(TimeSpan.TicksPerSecond / 50); } }

        /// <summary>
        /// Null means no result is available, so callers reading results from a base instance must
        /// handle null.
        /// </summary>
        public virtual SingleEndedCD CDMeasureResults { get { return null; } }

        public virtual SingleEndedPmd PmdMeasureResults { get { return null; } }

        public virtual void Stop() { }

        /// <summary>
        /// Firmware, serial number and module name default to empty strings rather than null, so
        /// callers can display or compare them without a null check.
        /// </summary>
        public virtual string FirmwareVersion { get { return string.Empty; } }

        public virtual string SerialNumber { get { return string.Empty; } }

        public virtual string ModuleName { get { return string.Empty; } }

        /// <summary>
        /// Returns immediately whatever delay is given, which matches the base state always being
        /// Ready.
        /// </summary>
        public virtual void WaitForReady(double delay){}

        /// <summary>
        /// Both capabilities default to true, so a base instance advertises CD and PMD even though
        /// its start methods do nothing.
        /// </summary>
        public virtual bool HasCD { get { return true; } }

        public virtual bool HasPmd { get { return true; } }
        
        /// <summary>
        /// NaN marks the absence of a live value; every comparison with NaN is false, so callers
        /// must test it with double.IsNaN.
        /// </summary>
        public virtual double CurrentPmdValue { get { return Double.NaN; } }

        /// <summary>
        /// Does nothing: it neither releases resources nor raises the Disposed event, so a subclass
        /// that starts threads or holds handles must override it.
        /// </summary>
        public virtual void Dispose() { }
	}
}
