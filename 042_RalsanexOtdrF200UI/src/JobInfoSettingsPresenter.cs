/*
 * Edits the job, fiber, cable and unit details, the operator names and the comment of the active
 * single-direction trace through working copies. The constructor resolves the trace and clones its
 * information objects, so edits made by the view through the properties stay separate from the
 * trace. The view must call SetDirty after an edit. ApplyConfiguration then writes clones of the
 * copies back to the trace, marks the trace file dirty, refreshes the view and clears the flag.
 * Without a prior SetDirty, ApplyConfiguration does nothing. The Dirty event and the optional
 * observer are told only on the first SetDirty after each clear.
 */
using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Kernos.Framework.Commands;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Data;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Events;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.Properties;
using System.Windows.Forms;
namespace Ralsanex.Otdr.F200.UI
{
	public class JobInfoSettingsPresenter : IJobInfoSettingsPresenter
	{
		private IDirtyObserver dirtyObserver;
		private event EventHandler dirty;
		/// <summary>
		/// Gates two things: ApplyConfiguration writes only while this is set, and SetDirty
		/// notifies only when it goes from false to true.
		/// </summary>
		private bool isDirty = false;
		private IWorkContext workContext;
		/// <summary>
		/// Guards adding to, removing from and reading the dirty delegate, so subscriptions and
		/// raising the event can happen on different threads.
		/// </summary>
		private object syncRoot = new object();
        private string applicationTitle = String.Empty;

		private IJobInfoSettingsView view;
		private TraceManager traceManager;

		private SinglePulseTrace singlePulseTrace;
		private FiberInformation fiberInformation;
		private CableInformation cableInformation;
		private JobInformation jobInformation;
		private UnitInformation unitInformation;

		private String operatorA = String.Empty;
		private String operatorB = String.Empty;
		private String comments = String.Empty;

		[CLSCompliant (false)]
		public JobInfoSettingsPresenter (IWorkContext workContext, IJobInfoSettingsView view, TraceManager traceManager)
		{
			if (workContext == null)
			{
				throw new ArgumentNullException ("workContext");
			}
			if (view == null)
			{
				throw new ArgumentNullException ("view");
			}
			if (traceManager == null)
			{
				throw new ArgumentNullException ("traceManager");
			}

			this.workContext = workContext;

			this.traceManager = traceManager;

            this.applicationTitle = this.workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

            //Get the concerned trace
            Measure measure = traceManager.ActiveTraceFile.ActiveTrace;
            // Uses the active measure directly when it is a single-pulse trace. For a
            // bidirectional trace it takes the A-to-B trace in the UnidirectionalA view and the
            // B-to-A trace in the UnidirectionalB view. In the Bidirectional view it throws,
            // because no single direction can be edited there.
            this.singlePulseTrace = measure as SinglePulseTrace;

            if (singlePulseTrace == null)
            {
                BidirectionalTrace bidiTrace = measure as BidirectionalTrace;
                if (bidiTrace == null)
                {
                    throw new InvalidOperationException("There is no active trace, or the trace analysis settings cannot be loaded in the bidirectional direction.");
                }

                switch (traceManager.ApplicationView)
                {
                    case ApplicationView.UnidirectionalA:
                        this.singlePulseTrace = bidiTrace.TraceAB as SinglePulseTrace;
                        break;
                    case ApplicationView.UnidirectionalB:
                        this.singlePulseTrace = bidiTrace.TraceBA as SinglePulseTrace;
                        break;
                    case ApplicationView.Bidirectional:
                    default:
                        throw new InvalidOperationException("There is no active trace, or the trace analysis settings cannot be loaded in the bidirectional direction.");
                }
            }

            // A missing information object is created on the trace itself, so building the
            // presenter can change the trace even if nothing is applied. Each object is then
            // cloned, which keeps edits out of the trace until ApplyConfiguration runs.
            if (singlePulseTrace.FiberInformation == null)
            {
                singlePulseTrace.FiberInformation = new FiberInformation();
            }
            fiberInformation = singlePulseTrace.FiberInformation.Clone() as FiberInformation;

            if (singlePulseTrace.JobInformation == null)
            {
                singlePulseTrace.JobInformation = new JobInformation();
            }
            jobInformation = singlePulseTrace.JobInformation.Clone() as JobInformation;

            if (singlePulseTrace.CableInformation == null)
            {
                singlePulseTrace.CableInformation = new CableInformation();
            }
            cableInformation = singlePulseTrace.CableInformation.Clone() as CableInformation;

            // Strings are immutable, so plain assignment is enough and needs no clone.
            operatorA = singlePulseTrace.OperatorA;
            operatorB = singlePulseTrace.OperatorB;

            // Only unit A is edited. Unlike the other objects, it is cloned without a null check.
            unitInformation = singlePulseTrace.UnitA.Clone() as UnitInformation;

            comments = singlePulseTrace.Comment;

			// The view is stored only after the trace has been resolved, so an exception leaves
			// nothing half set up.
			this.view = view;
		}

		/// <summary>
		/// Does nothing unless SetDirty has run since the last clear, so applying again without new
		/// edits does not mark the file dirty.
		/// </summary>
		public void ApplyConfiguration()
		{
			if (!isDirty)
			{
				return;
			}

			// Writes clones rather than the working objects, so later edits in the presenter do
			// not reach the trace before the next apply.
			singlePulseTrace.FiberInformation = fiberInformation.Clone() as FiberInformation;
			singlePulseTrace.CableInformation = cableInformation.Clone() as CableInformation;
			singlePulseTrace.JobInformation = jobInformation.Clone() as JobInformation;
			singlePulseTrace.UnitA = unitInformation.Clone() as UnitInformation;
			singlePulseTrace.OperatorA = operatorA;
			singlePulseTrace.OperatorB = operatorB;
			singlePulseTrace.Comment = comments;

			// Marks the trace file as changed so the rest of the application treats it as needing
			// a save.
			traceManager.ActiveTraceFile.IsDirty = true;

			view.SetConfiguration();

			ClearDirty();
		}

		public void ClearDirty()
		{
			isDirty = false;
		}

		/// <summary>
		/// Blanks only the text fields listed below; unit information and any other fields keep
		/// their values. SetDirty comes last, so a following ApplyConfiguration writes the blanks
		/// to the trace.
		/// </summary>
		public void ClearAllFields()
		{
			comments = String.Empty;
			operatorA = String.Empty;
			operatorB = String.Empty;
			cableInformation.Id = String.Empty;
			cableInformation.Manufacturer = String.Empty;
			fiberInformation.Id = String.Empty;
			fiberInformation.LocationA = String.Empty;
			fiberInformation.LocationB = String.Empty;
			fiberInformation.Type = String.Empty;
			jobInformation.CompanyName = String.Empty;
			jobInformation.CustomerName = String.Empty;
			jobInformation.Id = String.Empty;

			view.SetConfiguration();
			view.RefreshPage();

			SetDirty();
		}

		/// <summary>
		/// Repeated calls do nothing until ClearDirty or ApplyConfiguration resets the flag, so the
		/// observer and the Dirty handlers hear once per round of edits.
		/// </summary>
		public void SetDirty()
		{
			if (isDirty)
			{
				return;
			}

			isDirty = true;
			if (dirtyObserver != null)
			{
				// Reports the page by the view's page ID, so the observer can track dirtiness for
				// each settings page.
				dirtyObserver.SetDirtyFlag (view.ViewIDPage, true);
			}
			OnDirty (EventArgs.Empty);
		}

		/// <summary>
		/// Custom accessors take the same lock that OnDirty uses to read the delegate.
		/// </summary>
		public event EventHandler Dirty
		{
			add
			{
				lock (syncRoot)
				{
					this.dirty += value;
				}
			}

			remove
			{
				lock (syncRoot)
				{
					this.dirty -= value;
				}
			}
		}

		[CLSCompliant (false)]
		public IDirtyObserver DirtyObserver
		{
			get
			{
				return dirtyObserver;
			}
			// Setting an observer resets the flag, so the next SetDirty is sure to notify the new
			// observer.
			set
			{
				isDirty = false;
				dirtyObserver = value;
			}
		}

		/// <summary>
		/// Returns the working copy and not the trace's object. Changes made through it reach the
		/// trace only after SetDirty and ApplyConfiguration.
		/// </summary>
		public JobInformation JobInformation
		{
			get
			{
				return jobInformation;
			}
		}

		public FiberInformation FiberInformation
		{
			get
			{
				return fiberInformation;
			}
		}

		public CableInformation CableInformation
		{
			get
			{
				return cableInformation;
			}
		}

		public UnitInformation UnitInformation
		{
			get
			{
				return unitInformation;
			}
		}

		/// <summary>
		/// This setter, like the others below, does not mark the presenter dirty; the caller must
		/// call SetDirty.
		/// </summary>
		public String OperatorA
		{
			get
			{
				return operatorA;
			}
			set
			{
				operatorA = value;
			}
		}

		public String OperatorB
		{
			get
			{
				return operatorB;
			}
			set
			{
				operatorB = value;
			}
		}

		public String Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments = value;
			}
		}

		/// <summary>
		/// Reads the delegate under the lock and invokes it outside the lock, so handlers never run
		/// while the lock is held. A handler removed at the same time cannot make the null check
		/// and the call disagree.
		/// </summary>
		protected void OnDirty (EventArgs e)
		{
			EventHandler dirtyEvent;
			lock (syncRoot)
			{
				 dirtyEvent = this.dirty;
			}
			if (dirtyEvent != null)
			{
				dirtyEvent (this, e);
			}
		}
	}
}
