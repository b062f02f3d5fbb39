/*
 * Keeps per-component, per-context state: the config, the last error and the running children,
 * plus run flags and timings for runnable components. One stored instance per component lives in
 * the local storage of the context type the component declares. Every static setter finds it
 * through InnerGet, changes it under a lock on that instance, sets its wait handle and returns a
 * clone. Callers therefore get snapshots, but the wait handle object is shared between the stored
 * instance and its clones, so a waiter is woken by later changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Cfw.Core;
using Ralsanex.Kernos;

namespace Ralsanex.Cfw {
  [Serializable]
  public class ComponentStatus : ContextElement, ICloneable {

    /// <summary>
    /// Prefix of the local-context key; the component id is appended, so each component has its own
    /// slot.
    /// </summary>
    private const string ContextElementKey =
      "__Ralsanex.Cfw.ComponentStatus|";
    private List<IRunnableComponent> runningChildren =
      new List<IRunnableComponent>();
    [NonSerialized]
    protected AutoResetEvent waitHandle = new AutoResetEvent(false);
    private IConfig config;
    protected Exception error;

    internal ComponentStatus() {
    }

    /// <summary>
    /// One static lock for all components, held only while finding or creating the stored status,
    /// so two threads cannot install two statuses under the same key.
    /// </summary>
    private static object AccessSync = new object();
    protected static ComponentStatus InnerGet(IComponent component, IContext context) {
      CfwComponent cc = CfwComponent.Get(component);
      // Resolves the context of the type the component declares; if the given context does not
      // lead to one, the status has nowhere to live and an ArgumentException is raised.
      IContext sc = context.Get(cc.ContextType);
      if (sc == null) {
        throw new ArgumentException("context is invalid");
      }
      string statusKey = ContextElementKey + cc.Id;

      ContextLocal scroll = sc.LocalContext;
      ComponentStatus result;
      lock (AccessSync) {
        result = (ComponentStatus)scroll.Get(statusKey);
        if (result == null) {
          // The stored type follows the component: runnable components get a
          // RunnableComponentStatus, which the casts in the runnable setters rely on.
          if (component is IRunnableComponent) {
            result = new RunnableComponentStatus();
          } else {
            result = new ComponentStatus();
          }
          scroll.Add(statusKey, result);
        }
      }
      return result;
    }

    public static ComponentStatus Get(IComponent component, IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      ComponentStatus status = InnerGet(component, context);
      // Cloning under the instance lock keeps a snapshot from mixing values from before and after
      // a concurrent setter.
      lock (status) {
        return status.Clone() as ComponentStatus;
      }
    }

    public static ComponentStatus SetError(IComponent component,
      IContext context, Exception error) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      ComponentStatus status = InnerGet(component, context);
      lock (status) {
        status.error = error;
        // For a runnable status this also ends the run and releases the run lock, so the component
        // counts as stopped, with Completed and Interrupted both false.
        RunnableComponentStatus rcs = status as RunnableComponentStatus;
        if (rcs != null) {
          rcs.StopForError();
        }
        status.waitHandle.Set();
      }
      return status.Clone() as ComponentStatus;
    }

    public static ComponentStatus SetConfig(IComponent component,
      IContext context, IConfig config) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      ComponentStatus status = InnerGet(component, context);
      lock (status) {
        // BaseConfig.Empty is stored as null and Config maps null back to Empty, so setting Empty
        // is the same as clearing the config.
        status.config = config == BaseConfig.Empty ? null : config;
        status.waitHandle.Set();
      }
      return status.Clone() as ComponentStatus;
    }

    public static ComponentStatus UpdateRunningChildren(
      IComponent component, IContext context, IRunnableComponent child, bool running) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      ComponentStatus status = InnerGet(component, context);
      lock (status) {
        IList<IRunnableComponent> list = status.runningChildren;
        // Adding a child that is already listed, or removing one that is not, leaves the list
        // unchanged, though the wait handle is still set; the list is recreated if it is null.
        bool contains = list != null ? list.Contains(child) : false;
        if (running && !contains) {
          if (list == null) {
            list =
              status.runningChildren =
                new List<IRunnableComponent>();
          }
          list.Add(child);
        } else if (!running) {
          if (contains) {
            list.Remove(child);
          }
        }
        status.waitHandle.Set();
      }
      return status.Clone() as ComponentStatus;
    }

    public IConfig Config {
      get {
        if (config != null) {
          return config;
        }
        return BaseConfig.Empty;
      }
    }

    public Exception Error {
      get {
        return error;
      }
    }

    public bool HasError {
      get {
        return error != null;
      }
    }

    /// <summary>
    /// Returns the instance's own list; on a snapshot from Get or a setter, this is the copy made
    /// in Clone.
    /// </summary>
    public System.Collections.Generic.IList<IRunnableComponent> RunningChildren {
      get {
        return runningChildren;
      }
    }

    public WaitHandle WaitHandle {
      get {
        return waitHandle;
      }
    }

    public virtual object Clone() {
      // MemberwiseClone shares the config, error and wait handle with the source, while the
      // running children get a new list so the snapshot does not change with later updates.
      ComponentStatus cs = this.MemberwiseClone() as ComponentStatus;
      if (runningChildren != null) {
        cs.runningChildren =
          new List<IRunnableComponent>(runningChildren);
      }
      return cs;
    }
  }

  /// <summary>
  /// Run state. After any setter, at most one of stillRunning, completed and interrupted is true.
  /// runningLock is taken by SetRunning and released by SetCompleted or StopForError, or replaced
  /// by SetInterrupted.
  /// </summary>
  [Serializable]
  public class RunnableComponentStatus : ComponentStatus {
    /// <summary>
    /// Set by RequestCompletion only while running and cleared by each state change; nothing here
    /// stops the run, so Run code has to read CompletionRequested itself.
    /// </summary>
    private bool requestCompletion;
    private bool stillRunning;
    private bool interrupted;
    private bool completed;

    /// <summary>
    /// The thread that called SetRunning; SetInterrupted aborts it.
    /// </summary>
    [NonSerialized]
    private Thread thread;
    /// <summary>
    /// Entered in SetRunning and exited in SetCompleted or StopForError; Monitor ownership is per
    /// thread, so those exits must run on the thread that entered.
    /// </summary>
    private object runningLock = new object();

    private DateTime startTime = DateTime.Now;
    private DateTime stopTime = DateTime.MinValue;

    internal RunnableComponentStatus() {
    }

    public static RunnableComponentStatus RequestCompletion(
      IRunnableComponent component, IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      RunnableComponentStatus status = (RunnableComponentStatus)InnerGet(component, context);
      lock (status) {
        if (status.stillRunning) {
          status.requestCompletion = true;
          status.waitHandle.Set();
        }
      }
      return status.Clone() as RunnableComponentStatus;
    }

    public static RunnableComponentStatus SetRunning(
      IRunnableComponent component, IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      RunnableComponentStatus status = (RunnableComponentStatus)InnerGet(component, context);
      lock (status) {
        if (!status.stillRunning) {
          // Waits up to 1000 ms for the run lock and throws CfwException if it is still held; when
          // the status is already running, nothing is changed and the current snapshot is
          // returned.
          if (!Monitor.TryEnter(status.runningLock, 1000)) {
            throw new CfwException(context, Properties.Resources.CannotObtainLock);
          }
          status.startTime = DateTime.Now;
          status.completed = false;
          status.requestCompletion = false;
          status.interrupted = false;
          status.stillRunning = true;
          status.thread = Thread.CurrentThread;
          status.waitHandle.Set();
        }
      }
      return status.Clone() as RunnableComponentStatus;
    }

    public static RunnableComponentStatus SetCompleted(
      IRunnableComponent component, IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      RunnableComponentStatus status = (RunnableComponentStatus)InnerGet(component, context);
      lock (status) {
        if (status.stillRunning) {
          Monitor.Exit(status.runningLock);
          status.stopTime = DateTime.Now;
          status.completed = true;
          status.requestCompletion = false;
          status.interrupted = false;
          status.stillRunning = false;
          status.thread = null;
          // Completion clears any stored error, so a successful run hides the error of an earlier
          // one; SetRunning leaves the error in place until then.
          status.error = null;
          status.waitHandle.Set();
        }
      }
      return status.Clone() as RunnableComponentStatus;
    }

    public static RunnableComponentStatus SetInterrupted(
      IRunnableComponent component, IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      RunnableComponentStatus status = (RunnableComponentStatus)InnerGet(component, context);
      lock (status) {
        if (status.stillRunning) {
          status.stopTime = DateTime.Now;
          status.completed = false;
          status.requestCompletion = false;
          status.interrupted = true;
          status.stillRunning = false;
          Thread t = status.thread;
          status.thread = null;
          status.error = null;
          // The aborted thread still owns the old run lock, so a new one is used for later runs.
          status.runningLock = new object();
          try {
            if (t != null) {
              t.Abort();
            }
          } finally {
            // The handle is set in finally so waiters are released even if Abort throws.
            status.waitHandle.Set();
          }
        }
      }
      return status.Clone() as RunnableComponentStatus;
    }

    public static RunnableComponentStatus CheckError(IRunnableComponent component,
      IContext context) {
      if (component == null) {
        throw new ArgumentNullException("component");
      }
      if (context == null) {
        throw new ArgumentNullException("context");
      }
      CfwRunnableComponent cfw = CfwRunnableComponent.Get(component);
      RunnableComponentStatus rcs = (RunnableComponentStatus)
        RunnableComponentStatus.InnerGet(component, context);
      lock (rcs) {
        // Only Asynch components raise here: Execute already rethrew a Synch failure but only
        // recorded an Asynch one, and this call surfaces it wrapped in CfwException.
        if (cfw.RunMethod == CfwRun.Asynch && rcs.HasError) {
          throw new CfwException(context,
            Properties.Resources.AsynchronousCallError, rcs.Error);
        }
      }
      return (RunnableComponentStatus)rcs.Clone();
    }

    public DateTime StartTime {
      get {
        return startTime;
      }
    }

    public DateTime StopTime {
      get {
        return stopTime;
      }
    }

    public TimeSpan Duration {
      get {
        // Duration is zero until a stop time later than the start exists: a start of 10:00:00 and
        // a stop of 10:00:05 give 5 s, but once a new run moves the start past the old stop, it is
        // zero again until that run stops.
        if (stopTime.CompareTo(startTime) > 0) {
          return stopTime.Subtract(startTime);
        }
        return TimeSpan.Zero;
      }
    }

    public bool StillRunning {
      get {
        return stillRunning;
      }
    }

    public bool CompletionRequested {
      get {
        return requestCompletion;
      }
    }

    public bool Completed {
      get {
        return completed;
      }
    }

    public bool Interrupted {
      get {
        return interrupted;
      }
    }

    /// <summary>
    /// Does nothing when not running; SetError calls it while holding the instance lock.
    /// </summary>
    internal void StopForError() {
      if (stillRunning) {
        Monitor.Exit(runningLock);
        stopTime = DateTime.Now;
        completed = false;
        requestCompletion = false;
        interrupted = false;
        stillRunning = false;
      }
    }

    public override object Clone() {
      RunnableComponentStatus rcs = (RunnableComponentStatus) base.Clone();
      // Snapshots carry no run lock, so only the stored instance can hold or release it.
      rcs.runningLock = null;
      return rcs;
    }
  }
}
