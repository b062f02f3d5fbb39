/*
 * Creates presenters for views and caches them under a caller-chosen name, picking the presenter
 * type from the view interface that the supplied view implements. The cache is a static
 * dictionary, so every Factory instance reads and writes the same entries, and a lock serializes
 * that access. Calling GetPresenter with only a name returns whatever is cached; calling it with a
 * work context and a view replaces any cached entry with a new presenter. Each presenter gets the
 * factory's current TraceManager, so set that property before asking for new presenters. Remove
 * drops an entry, and with it the reference that keeps the presenter alive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.ViewModel;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Otdr.F200.UI.Service
{
 /// <summary>
 /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
 /// through a proxy instead of a copy.
 /// </summary>
 public class Factory : MarshalByRefObject
 {
  /// <summary>
  /// Shared by all instances and keyed by the presenter name as given, so keys match by the key
  /// object's own equality.
  /// </summary>
  private static readonly Dictionary<object, ReferenceEntry> presenterReferences = new Dictionary<object,ReferenceEntry>();

  public Factory()
  {
  }

  /// <summary>
  /// Read once for each presenter at creation time; assigning a new value later affects only
  /// presenters created afterwards.
  /// </summary>
  private TraceManager traceManager;

  public TraceManager TraceManager
  { get{return traceManager; }
   set{traceManager = value; }
  }

  /// <summary>
  /// Lookup-only overload: with no work context or view it never creates anything and returns the
  /// cached presenter for the name, or null when none is cached.
  /// </summary>
  public object GetPresenter(object presenterName)
  {
   return GetPresenter(presenterName, null, null);
  }

  /// <summary>
  /// Lookup when either workContext or view is null; otherwise creates and caches a presenter for
  /// the view, replacing any entry under the same name. Returns null when nothing is cached for a
  /// lookup, or when the view matches none of the known view interfaces.
  /// </summary>
  [System.CLSCompliant(false)]
  public object GetPresenter(
   object presenterName,
   IWorkContext workContext,
   object view)
  {
   // Locks the static dictionary rather than this instance, because every Factory instance shares
   // it.
   lock(presenterReferences)
   {
    if(presenterReferences.ContainsKey(presenterName))
    {
     // Lookup mode: a missing work context or view means the caller wants the existing presenter,
     // not a new one.
     if(workContext == null || view == null)
      return presenterReferences[presenterName].WeakReference.Target;

     // Both a work context and a view were given, so the old entry is dropped and a fresh
     // presenter is built for this view.
     presenterReferences.Remove(presenterName);
    }

    // Reached with no cached entry (or one just removed); without all three arguments nothing can
    // be built.
    if(presenterName == null || workContext == null || view == null)
     return null;

    // Interfaces are tested in a fixed order and the first match wins, so a view implementing both
    // IEventView and IGraphicView gets an EventPresenter.
    if(view is ICreateBidirectionalView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     CreateBidirectionalPresenter presenter = new CreateBidirectionalPresenter(workContext, (view as ICreateBidirectionalView), traceManager);
     // The strong reference keeps the presenter reachable while its entry stays in the dictionary,
     // so the weak reference's Target returned below is the new presenter and not null.
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IEventView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     EventPresenter presenter = new EventPresenter(workContext, (view as IEventView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IGraphicView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     GraphicPresenter presenter = new GraphicPresenter(workContext, (view as IGraphicView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IThreadExceptionView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     ThreadExceptionPresenter presenter = new ThreadExceptionPresenter(workContext, (view as IThreadExceptionView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IStatusBarView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     StatusBarPresenter presenter = new StatusBarPresenter(workContext, (view as IStatusBarView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IThresholdApplyWavelengthView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     ThresholdApplyWavelengthPresenter presenter = new ThresholdApplyWavelengthPresenter(workContext, (view as IThresholdApplyWavelengthView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IThresholdSetupView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     ThresholdSetupPresenter presenter = new ThresholdSetupPresenter(workContext, (view as IThresholdSetupView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is ISummaryView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     SummaryPresenter presenter = new SummaryPresenter(workContext, (view as ISummaryView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is ISummaryDetailsView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     SummaryDetailsPresenter presenter = new SummaryDetailsPresenter(workContext, (view as ISummaryDetailsView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is ITraceInfoView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     TraceInfoPresenter presenter = new TraceInfoPresenter(workContext, (view as ITraceInfoView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is ISpansView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     SpansPresenter presenter = new SpansPresenter(workContext, (view as ISpansView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is ITraceAnalysisSettingsView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     TraceAnalysisSettingsPresenter presenter = new TraceAnalysisSettingsPresenter(workContext, (view as ITraceAnalysisSettingsView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IEventSetupView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     EventSetupPresenter presenter = new EventSetupPresenter(workContext, (view as IEventSetupView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IJobInfoSettingsView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     JobInfoSettingsPresenter presenter = new JobInfoSettingsPresenter(workContext, (view as IJobInfoSettingsView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IEditTraceView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     EditTracePresenter presenter = new EditTracePresenter(workContext, (view as IEditTraceView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }

    if(view is IGeneralSetupView)
    {
     ReferenceEntry referenceEntry = new ReferenceEntry();
     GeneralSetupPresenter presenter = new GeneralSetupPresenter(workContext, (view as IGeneralSetupView), traceManager);
     referenceEntry.StrongReference = presenter;
     referenceEntry.WeakReference = new WeakReference(presenter);
     presenterReferences.Add(presenterName, referenceEntry);
     return referenceEntry.WeakReference.Target;
    }
   }

   // The view matched none of the interfaces; nothing is cached, and any earlier entry under this
   // name has already been removed above.
   return null;
  }

  /// <summary>
  /// Drops the cached entry, releasing the factory's strong reference to the presenter; a name that
  /// is not cached is ignored.
  /// </summary>
  public void Remove(object presenterName)
  {
   lock(presenterReferences)
   {
    if(presenterReferences.ContainsKey(presenterName))
     presenterReferences.Remove(presenterName);
   }
  }
 }

 /// <summary>
 /// Pairs a strong and a weak reference to the same presenter; while the entry is in the factory's
 /// dictionary the strong one keeps the weak one's Target alive.
 /// </summary>
 class ReferenceEntry
 {
  private WeakReference weakReference;
  private object strongReference;

  public ReferenceEntry()
  {
  }

  public WeakReference WeakReference
  { get{return weakReference; }
   set{weakReference = value; }
  }

  public object StrongReference
  { get{return strongReference; }
   set{strongReference = value; }
  }
 }
}
