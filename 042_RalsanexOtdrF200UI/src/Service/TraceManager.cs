/*
 * Keeps the open OTDR trace files, which one is active, its active wavelength and the current view
 * (bidirectional, A-to-B or B-to-A), and pushes that state to the presenters taken from the
 * presenter factory. Edits to events or spans load a clone of one direction's SinglePulseTrace
 * into a shared EventAnalysis, copy the result back, and then rebuild the bidirectional trace
 * through RegenerateBidirTrace. TraceFileInfo objects per file, wavelength and view hold the
 * selected event, the threshold results and a SoftwareContext with zoom and marker positions.
 * UpdateSoftwareContext saves the graph state into them before a switch, and
 * UpdateGraphFromSoftwareContext restores it afterwards. Threshold results are folded into a
 * pass/fail status, which is then reported to the LED service.
 */
namespace Ralsanex.Otdr.F200.UI.Service
{
	using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
	#region Using Directives

	using System;


	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.Optical;
	using Ralsanex.Kernos.Optical.BellCore;
	using Ralsanex.Kernos.UI.Framework;

	using Ralsanex.Otdr;
	using Ralsanex.Otdr.F200.UI.Configuration;
	using Ralsanex.Otdr.F200.UI.Format;
	using Ralsanex.Otdr.F200.UI.Presenter;
	using Ralsanex.Otdr.SignalProcessing;
	using Ralsanex.Otdr.Threshold;
	using Event = Ralsanex.Otdr.Event;
	using FileFormat = Ralsanex.Otdr.FileFormat;
	using PresenterName = Ralsanex.Otdr.F200.UI.Presenter.Name;

	#endregion		//Using Directives

	
	/// <summary>
	/// TraceManager.
	/// </summary>
	public class TraceManager: MarshalByRefObject
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the TraceManager class.
		/// </summary>
		[CLSCompliant(false)]
		public TraceManager(IWorkContext mainContext)
		{
			// The context is required because every service lookup goes through it: the presenter
			// factory, the configuration, the application mode, the page folder and the LED.
			if(mainContext == null)
			{
				throw new ArgumentNullException("mainContext");
			}
			this.mainContext = mainContext;

			// The factory is resolved once here. Presenters are fetched from it on each use, and
			// each use checks the result for null, so a missing presenter is simply skipped.
			this.presenterFactory = this.mainContext.Services.GetService<Factory>(Name.PresenterFactory);
		}
		#endregion		//Constructors

		/// <summary>
		/// Open files in list order. Next and previous navigation and closing all work on the index
		/// a file has in this list.
		/// </summary>
		private TraceFileCollection traceFiles = new TraceFileCollection();
		/// <summary>
		/// Null when nothing is active. The edit, save and zoom methods read it directly, so they
		/// expect a file to be open.
		/// </summary>
		private TraceFile activeTraceFile;
		private ApplicationView applicationView;
		/// <summary>
		/// Mirrors the user's zoom-on-event choice. UpdateSoftwareContext writes it into every
		/// SoftwareContext as 1 or 0.
		/// </summary>
		private bool zoomOnEventActivated;
		/// <summary>
		/// Second gate for automatic zooming. ActivateZoomOnEvent and
		/// UpdateGraphFromSoftwareContext zoom only when this flag and the other conditions they
		/// check are all true.
		/// </summary>
		private bool zoomOnEventOnFeatureActivation = true;
		/// <summary>
		/// Shared scratch analysis. Each edit method overwrites its Trace with a clone of the
		/// direction being edited, so it holds no state between edits.
		/// </summary>
		private EventAnalysis eventAnalysis = new EventAnalysis();
		private IWorkContext mainContext;
		private Factory presenterFactory;


		#region Properties
		/// <summary>
		/// Reads and writes the SelectedEvent of the TraceFileInfo for the active wavelength in the
		/// current view. For a non-bidirectional file the getter returns null and the setter does
		/// nothing.
		/// </summary>
		public Event ActiveEvent
		{
			get
			{
				return this.GetActiveEvent();
			}
			set
			{
				this.SetActiveEvent(value);
			}
		}

		[CLSCompliant(false)]
		public TraceFile ActiveTraceFile
		{
			get
			{
				return this.activeTraceFile;
			}
			set
			{
				this.SetActiveTraceFile(value);
			}
		}

		public ApplicationView ApplicationView
		{
			get
			{
				return this.applicationView;
			}
			set
			{
				// Setting the same view again returns at once, so no presenters are refreshed.
				if(this.applicationView == value)
				{
					return;
				}
				
				// The graph state is saved before the field changes. UpdateSoftwareContext picks
				// its info set from the current view, so it must still see the old view here.
				this.UpdateSoftwareContext();
				
				// The ApplicationMode service is given the new view as well, before the local
				// field is updated.
				ApplicationMode applicationMode = this.mainContext.Services.GetService<ApplicationMode>(Name.ApplicationMode);
				applicationMode.ApplicationView = value;
				this.applicationView = value;

				// Active flags on the infos depend on the view, so they are recomputed after the
				// change.
				this.UpdateTraceFileInfos();

				// The following is done here because
				//(1) this is a required action
				//(2) at the moment, it is much more convenient to do this here than in the SummaryDialog,
				// since this class is the only one to know when the value is validated (should be at the same place
				// where we update the presenters and force the call of the changedpresenter event)
				IPageFolderItemService service = this.mainContext.Services.GetService<IPageFolderItemService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.PageFolderItemService);
				// The page index follows the view: Bidirectional gives 0, UnidirectionalA gives 1,
				// and UnidirectionalB gives 2. Any other view leaves the page as it is.
				if(service != null)
				{
					switch(this.applicationView)
					{
						case ApplicationView.Bidirectional:
							service.SelectedIndex = 0;
							break;
						case ApplicationView.UnidirectionalA:
							service.SelectedIndex = 1;
							break;
						case ApplicationView.UnidirectionalB:
							service.SelectedIndex = 2;
							break;
					}
				}
				// A refresh with false re-sends the active file to the graph. The saved zoom or
				// selected event of the new view is then restored on top of it.
				this.RefreshPresenters(false);
				this.UpdateGraphFromSoftwareContext();
			}
		}


		/// <summary>
		/// Finds the physical event nearest the active event, searching the event table that
		/// matches the view: the combined table, TraceAB or TraceBA. Any other view gives null.
		/// </summary>
		public PhysicalEvent NearestPhysicalEvent
		{
			get
			{
				BidirectionalTrace bidirectionalTrace	= (BidirectionalTrace) this.GetActiveTrace();
				switch(this.applicationView)
				{
					case ApplicationView.Bidirectional:
						return TraceFileInfo.GetNearestPhysicalEvent(this.ActiveEvent, bidirectionalTrace.EventTable);
					case ApplicationView.UnidirectionalA:
						return TraceFileInfo.GetNearestPhysicalEvent(this.ActiveEvent, bidirectionalTrace.TraceAB.EventTable);
					case ApplicationView.UnidirectionalB:
						return TraceFileInfo.GetNearestPhysicalEvent(this.ActiveEvent, bidirectionalTrace.TraceBA.EventTable);
				}
				return null;
			}
		}


		[CLSCompliant(false)]
		public TraceFileCollection TraceFiles
		{
			get
			{
				return this.traceFiles;
			}
			set
			{
				// Replaces the whole collection. The active file and the graph presenter are not
				// changed here.
				this.traceFiles = value;
			}
		}


		[CLSCompliant(false)]
		public TraceFileCollection UnsavedTraces
		{
			get
			{
				// A new collection is built on each call and holds only files whose IsDirty is
				// set. It is a snapshot and does not follow later changes.
				TraceFileCollection unsavedTraceFiles = new TraceFileCollection();
				foreach(TraceFile traceFile in this.traceFiles)
				{
					if(traceFile.IsDirty)
					{
						unsavedTraceFiles.Add(traceFile);
					}
				}
				return unsavedTraceFiles;
			}
		}


		public bool ZoomOnEventActivated
		{
			get
			{
				return this.zoomOnEventActivated;
			}
			set
			{
				// Turning the flag on zooms to the active event at once if
				// ZoomOnEventOnFeatureActivation allows it. Turning it off leaves the current zoom
				// as it is.
				this.zoomOnEventActivated = value;
				if(this.zoomOnEventActivated)
				{
					this.ActivateZoomOnEvent();
				}
			}
		}

		public bool ZoomOnEventOnFeatureActivation
		{
			get
			{
				return this.zoomOnEventOnFeatureActivation;
			}
			set
			{
				this.zoomOnEventOnFeatureActivation = value;
			}
		}
		#endregion //Properties

		#region Methods
		/// <summary>
		/// Folds one check result into a running status. Fail is sticky; Pass replaces a neutral
		/// status; any other new status leaves the current one. Example: None, then Pass gives
		/// Pass, then Fail gives Fail, then Pass stays Fail.
		/// </summary>
		private static MeasureState UpdateThresholdStatus(MeasureState status, MeasureState newStatus)
		{
			if(status == MeasureState.Fail || newStatus == MeasureState.Fail)
			{
				return MeasureState.Fail;
			}
			if(newStatus == MeasureState.Pass)
			{
				return newStatus;
			}
			return status;
		}

		/// <summary>
		/// Runs every span and per-event threshold check for one trace and stores each result on
		/// the TraceFileInfo. The overall ThresholdStatus starts at None and is folded through
		/// UpdateThresholdStatus, so any single failure marks the whole trace as failed.
		/// </summary>
		private static void UpdateTraceFileInfoThreshold(TraceFileInfo traceFileInfo, BasicThreshold threshold, Measure measure, EventCollection events, ApplicationView direction, F200.UI.Configuration.Event eventConfiguration)
		{
			// Both start as NaN. Each Validate call below writes its measured value and its limit
			// through these out parameters, and they are reused for every check.
			double measurement = double.NaN;
			double valueThreshold = double.NaN;
			MeasureState status = MeasureState.None;

			// Null for single-pulse measures. Whether it is null decides how ORL is checked
			// further down.
			BidirectionalTrace bidirectionalTrace = measure as BidirectionalTrace;

			ThresholdInfo thresholdInfo = new ThresholdInfo();
			// Each check is given the decimal digit count of the formatter for that quantity,
			// along with the span start and end inclusion settings where they apply.
			thresholdInfo.Status = threshold.ValidateSpanLoss(measure, eventConfiguration.IncludeSpanStartLoss, eventConfiguration.IncludeSpanEndLoss,OtdrFormatter.SpanLossFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
			thresholdInfo.Measurement = measurement;
			thresholdInfo.Threshold = valueThreshold;
			traceFileInfo.ThresholdInfoSpanLoss =  thresholdInfo;

			status = UpdateThresholdStatus(status, thresholdInfo.Status);
			
			thresholdInfo = new ThresholdInfo();
			// Span length is checked in the distance unit currently set on the formatter. This is
			// why SetDistanceUnit re-runs the thresholds.
			thresholdInfo.Status = threshold.ValidateSpanLength(measure, OtdrFormatter.DistanceUnit, OtdrFormatter.SpanLengthFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
			thresholdInfo.Measurement = measurement;
			thresholdInfo.Threshold = valueThreshold;
			traceFileInfo.ThresholdInfoSpanLength = thresholdInfo;

			status = UpdateThresholdStatus(status, thresholdInfo.Status);

			// A single trace stores its own ORL result. A bidirectional trace checks ORL on each
			// direction separately and folds both results into the status. It stores no span ORL
			// info, so that field is null for it.
			if(bidirectionalTrace == null)
			{
				thresholdInfo = new ThresholdInfo();
				thresholdInfo.Status = threshold.ValidateSpanOrl(measure, OtdrFormatter.SpanOrlFormater.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				thresholdInfo.Measurement = measurement;
				thresholdInfo.Threshold = valueThreshold;
				traceFileInfo.ThresholdInfoSpanOrl = thresholdInfo;

				status = UpdateThresholdStatus(status, thresholdInfo.Status);
			}
			else
			{
				MeasureState spanOrlStatusAB = threshold.ValidateSpanOrl(bidirectionalTrace.TraceAB as SinglePulseTrace, OtdrFormatter.SpanOrlFormater.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				status = UpdateThresholdStatus(status, spanOrlStatusAB);

				MeasureState spanOrlStatusBA = threshold.ValidateSpanOrl(bidirectionalTrace.TraceBA as SinglePulseTrace, OtdrFormatter.SpanOrlFormater.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				status = UpdateThresholdStatus(status, spanOrlStatusBA);

				traceFileInfo.ThresholdInfoSpanOrl = null;
			}

			// Event results are rebuilt from scratch on each call, so stale entries from a
			// previous run never remain.
			traceFileInfo.EventsThresholdInfos.Clear();
			// Numbering counter. Only physical events from position 0 up to the span end get
			// EventIndex 1, 2, 3 and so on. Example: physical events at -5, 0, 1200 and 2500 with
			// the span end at 2500 are numbered none, 1, 2 and 3. Fiber sections are not numbered.
			int i = 0;
			foreach(Event eventMeasurement in events)
			{
				EventThresholdInfo eventThresholdInfo = new EventThresholdInfo(eventMeasurement);
				PhysicalEvent physicalEvent = eventMeasurement as PhysicalEvent;
				if(physicalEvent != null && physicalEvent.Position >= 0 && physicalEvent.Position <= events.SpanEndEvent.Position)
				{
					i++;
					eventThresholdInfo.EventIndex = i;
				}
				// Attenuation is checked only while fiber sections are shown. Otherwise it is set
				// to null and takes no part in the status.
				if(eventConfiguration.ShowFiberSections)
				{
					thresholdInfo = new ThresholdInfo();
					thresholdInfo.Status = threshold.ValidateFiberSectionAttenuation(measure, eventMeasurement, Unit.m, OtdrFormatter.AttenuationFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
					thresholdInfo.Measurement = measurement;
					thresholdInfo.Threshold = valueThreshold;
					status = UpdateThresholdStatus(status, thresholdInfo.Status);
					eventThresholdInfo.Attenuation = thresholdInfo;
				}
				else
				{
					eventThresholdInfo.Attenuation = null;
				}
				thresholdInfo = new ThresholdInfo();
				// Connector loss, reflectance and splice loss are checked for every event. Each
				// result is folded into the trace status, so a failure on any single event fails
				// the whole trace.
				thresholdInfo.Status = threshold.ValidateConnectorLoss(measure, eventMeasurement, eventConfiguration.IncludeSpanStartLoss, eventConfiguration.IncludeSpanEndLoss, OtdrFormatter.ConnectorLossFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				thresholdInfo.Measurement = measurement;
				thresholdInfo.Threshold = valueThreshold;
				status = UpdateThresholdStatus(status, thresholdInfo.Status);
				eventThresholdInfo.ConnectorLoss = thresholdInfo;

				thresholdInfo = new ThresholdInfo();
				thresholdInfo.Status = threshold.ValidateReflectance(measure, eventMeasurement, eventConfiguration.IncludeSpanStartLoss, eventConfiguration.IncludeSpanEndLoss, OtdrFormatter.ReflectanceFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				thresholdInfo.Measurement = measurement;
				thresholdInfo.Threshold = valueThreshold;
				// Saturation is known only for physical events. For other events the flag keeps
				// the default of the new ThresholdInfo.
				if(physicalEvent != null)
				{
					thresholdInfo.Saturated = (physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
				}
				status = UpdateThresholdStatus(status, thresholdInfo.Status);
				eventThresholdInfo.Reflectance = thresholdInfo;

				thresholdInfo = new ThresholdInfo();
				thresholdInfo.Status = threshold.ValidateSpliceLoss(measure, eventMeasurement, eventConfiguration.IncludeSpanStartLoss, eventConfiguration.IncludeSpanEndLoss, OtdrFormatter.SpliceLossFormatter.NumberFormat.NumberDecimalDigits, out measurement, out valueThreshold);
				thresholdInfo.Measurement = measurement;
				thresholdInfo.Threshold = valueThreshold;
				status = UpdateThresholdStatus(status, thresholdInfo.Status);
				eventThresholdInfo.SpliceLoss = thresholdInfo;

				traceFileInfo.EventsThresholdInfos.Add(eventThresholdInfo);
			}

			// Stored only after every check has been folded into the status.
			traceFileInfo.ThresholdStatus = status;
			// Records which view these results belong to: Main for single-pulse traces, or one of
			// the three bidirectional views.
			traceFileInfo.ApplicationView = direction;
		}

		/// <summary>
		/// Zooms only when an event is selected and the feature-activation flag is set.
		/// </summary>
		private void ActivateZoomOnEvent()
		{
			if(this.ActiveEvent != null)
			{
				if(this.zoomOnEventOnFeatureActivation)
				{
					this.ZoomOnEvent(this.ActiveEvent);
				}
			}
		}

		/// <summary>
		/// Makes sure the configured threshold set has an entry for every wavelength of every open
		/// file. Each missing wavelength gets a default threshold. Nothing happens when the
		/// configuration has no threshold section.
		/// </summary>
		private void AddNewThresholdWavelength()
		{
			F200.UI.Configuration.Main mainConfiguration = this.mainContext.Services.GetService<ConfigurationStorage>(Name.ConfigurationStorage).MainConfiguration;

			F200.UI.Configuration.Threshold configurationThreshold = mainConfiguration.Threshold;
			if(configurationThreshold == null)
			{
				return;
			}
			bool anySortNeeded = false;
			// One template is created with a NaN wavelength and an unknown fiber code. It is
			// reused for each gap, and each added entry is a Clone of it, so setting the next
			// wavelength on the template does not change entries already added.
			BasicThreshold basicThreshold = DefaultValue.CreateThreshold(double.NaN, Kernos.Optical.FiberCode.Unknown);
			foreach(TraceFile traceFile in this.traceFiles)
			{
				foreach(double wavelengthObject in traceFile.Wavelengths)
				{
					double wavelength = (double) wavelengthObject;
					if(configurationThreshold.BasicThresholds.FindByWavelength(wavelength) == null)
					{
						anySortNeeded = true;
						basicThreshold.Wavelength = wavelength;
						configurationThreshold.BasicThresholds.Add(basicThreshold.Clone() as BasicThreshold);
					}
				}
			}
			// Sorting happens once, after all additions, and only when something was added.
			if(anySortNeeded)
			{
				configurationThreshold.BasicThresholds.Sort();
			}
		}

		public void CloseActiveTraceFile()
		{
			this.CloseTraceFile(this.activeTraceFile);
		}


		public void CloseAllTraceFiles()
		{
			// The list is cleared first, so SetActiveTraceFile(null) finds nothing to add and only
			// recomputes infos, thresholds and presenters.
			this.traceFiles.Clear();
			this.SetActiveTraceFile(null);
		}

		[CLSCompliant(false)]
		public void CloseTraceFile(TraceFile traceFile)
		{
			// A null file, for example when closing with nothing active, does nothing.
			if(traceFile == null)
			{
				return;
			}

			// The index is taken before removal, so the file that moves into the same slot can
			// become active.
			int indexTraceFile = this.traceFiles.IndexOf(traceFile);
			// Graph zoom-on-event is switched off before the file is removed.
			this.DeactivateZoomOnEvent();
			this.traceFiles.Remove(traceFile);

			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter != null)
			{
				graphicPresenter.RemoveTraceFile(traceFile);
			}

			// Closing a file that is not active leaves the selection alone.
			if(this.activeTraceFile != traceFile)
			{
				return;
			}
			if(this.traceFiles.Count == 0)
			{
				this.SetActiveTraceFile(null);
				return;
			}
			// When the closed file was last in the list, its old index is now past the end, so the
			// new last file becomes active. Example: with 3 files, closing index 2 leaves a count
			// of 2 and activates index 1, while closing index 0 activates the file now at index 0.
			if(indexTraceFile >= this.traceFiles.Count)
			{
				this.SetActiveTraceFile(this.traceFiles[this.traceFiles.Count - 1]); 
				return;
			}
			this.SetActiveTraceFile(this.traceFiles[indexTraceFile % this.traceFiles.Count]);
		}


		public void DeleteEvent(Event eventToDelete)
		{
			// Fiber sections and other non-physical events are ignored without error.
			PhysicalEvent physicalEvent = eventToDelete as PhysicalEvent;
			if(physicalEvent == null)
			{
				return;
			}
			// Only bidirectional files can be edited. Views other than A or B also throw below, so
			// deletion always works on a single direction.
			BidirectionalTrace trace = this.activeTraceFile.ActiveTrace as BidirectionalTrace;
			if(trace == null)
			{
				throw new NotSupportedException();
			}

			// The zoom and markers are saved before the trace is replaced and the file is
			// re-activated, so the user's view survives the edit.
			this.UpdateSoftwareContext();

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					// The analysis works on a clone. If DeleteEvent throws, the stored direction
					// trace is left as it was.
					this.eventAnalysis.Trace = trace.TraceAB.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = trace.TraceBA.Clone() as SinglePulseTrace;
					break;
				default:
					throw new NotSupportedException();
			}
			this.eventAnalysis.DeleteEvent(physicalEvent);
			// The file is marked dirty before the rebuild, so it counts as unsaved even if the
			// rebuild then fails.
			this.activeTraceFile.IsDirty = true;

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					trace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					trace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
			}
			// RegenerateBidirTrace rethrows build errors. The error is swallowed here when at
			// least one trace was built and stored, and passed on when nothing was built.
			try
			{
				this.RegenerateBidirTrace(this.activeTraceFile as BidirectionalTraceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Turns off only the graph's own zoom-on-event flag, which ZoomOnEvent(event) checks. The
		/// zoomOnEventActivated field of this class is left unchanged.
		/// </summary>
		private void DeactivateZoomOnEvent()
		{
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter == null)
			{
				return;
			}

			graphicPresenter.ZoomOnEvent = false;
		}

		public SinglePulseTrace ExtractABFromBidirectionalTrace()
		{
			// Uses the bidirectional trace of the active wavelength. It gives null when the active
			// file is not bidirectional.
			return this.ExtractABFromBidirectionalTrace(this.GetActiveTrace() as BidirectionalTrace);
		}

		public SinglePulseTrace ExtractABFromBidirectionalTrace(BidirectionalTrace bidirectionalTrace)
		{
			// A null input gives null, so callers can pass a failed cast directly.
			if(bidirectionalTrace == null)
			{
				return null;
			}

			SinglePulseTrace returnValue = bidirectionalTrace.TraceAB as SinglePulseTrace;
			if(returnValue != null)
			{
				// Before the direction trace is returned, its SoftwareContext is replaced with a
				// new one.
				returnValue.SoftwareContext = new SoftwareContext();
			}
			return returnValue;
		}


		public SinglePulseTrace ExtractBAFromBidirectionalTrace()
		{
			// Same as the A-to-B variant, but for the B-to-A direction of the active wavelength.
			return this.ExtractBAFromBidirectionalTrace(this.GetActiveTrace() as BidirectionalTrace);
		}

		public SinglePulseTrace ExtractBAFromBidirectionalTrace(BidirectionalTrace bidirectionalTrace)
		{
			if(bidirectionalTrace == null)
			{
				return null;
			}

			SinglePulseTrace returnValue = bidirectionalTrace.TraceBA as SinglePulseTrace;
			if(returnValue != null)
			{
				returnValue.SoftwareContext = new SoftwareContext();
			}
			return returnValue;
		}

		public void ExportAB(string filename)
		{
			// Only a bidirectional file can export a single direction. The A-to-B trace is written
			// in the DorlerexBellcore200 format.
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				throw new InvalidOperationException("The active trace file is not a bidirectional measurement.");
			}
			bidirectionalTraceFile.ExportAB(filename, FileFormat.DorlerexBellcore200);
		}

		public void ExportBA(string filename)
		{
			// Same as ExportAB, but writes the B-to-A direction.
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				throw new InvalidOperationException("The active trace file is not a bidirectional measurement.");
			}
			bidirectionalTraceFile.ExportBA(filename, FileFormat.DorlerexBellcore200);
		}

		private Measure GetActiveTrace()
		{
			// Looks up the bidirectional trace at the active wavelength. Single-pulse files give
			// null, and callers treat that as meaning the file is not bidirectional.
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile != null)
			{
				return bidirectionalTraceFile.OtdrData.BidirectionalTraces.FindByWavelength(this.activeTraceFile.ActiveWavelength);
			}
			return null;
		}

		private SoftwareContext GetCurrentSoftwareContext()
		{
			// Returns the SoftwareContext from the info set that matches the current view, at the
			// active wavelength. It gives null for non-bidirectional files or other views.
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile != null)
			{
				switch(this.applicationView)
				{
					case ApplicationView.Bidirectional:
						return bidirectionalTraceFile.Info.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SoftwareContext;
					case ApplicationView.UnidirectionalA:
						return bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SoftwareContext;
					case ApplicationView.UnidirectionalB:
						return bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SoftwareContext;
				}
			}
			return null;
		}

		[CLSCompliant(false)]
		public BidirectionalTraceFile LoadBidirectionalTraceFile(string filename)
		{
			// The file is not active yet at this point. SetActiveTraceFile at the end adds it to
			// the list, the thresholds and the graph.
			BidirectionalTraceFile traceFile = BidirectionalTraceFile.Load(filename);
			
			// The loop runs over a clone, so the original collection can be replaced by index
			// inside it. The counter i keeps the position in step with that collection.
			BidirectionalTraceCollection traces = (BidirectionalTraceCollection) traceFile.OtdrData.BidirectionalTraces.Clone();
			int i = 0;
			foreach(BidirectionalTrace trace in traces)
			{
				bool rebuildBidirTrace = false;
				// Scans the event table for an entry with unset or reversed cursor data. The first
				// such entry stops the scan and marks this trace to be rebuilt.
				foreach(Event eventMeasurement in trace.EventTable)
				{
					BidirectionalPhysicalEvent physicalEvent = eventMeasurement as BidirectionalPhysicalEvent;
					if(physicalEvent == null)
					{
						// It's a BidirectionalFiberSection
						BidirectionalFiberSection fiberSection = eventMeasurement as BidirectionalFiberSection;
						if(fiberSection == null)
						{
							continue;
						}
						FiberSection traceAB = fiberSection.EventAB as FiberSection;
						// A fiber section whose A-to-B cursor indexes are both 0 triggers a
						// rebuild. The same test is then applied to the B-to-A side.
						if(traceAB.CursorAIndex == 0 && traceAB.CursorBIndex == 0)
						{
							rebuildBidirTrace = true;
							break;
						}
						FiberSection traceBA = fiberSection.EventBA as FiberSection;
						if(traceBA.CursorAIndex == 0 && traceBA.CursorBIndex == 0)
						{
							rebuildBidirTrace = true;
							break;
						}
						// Cursor order is checked only on the B-to-A side: CursorA above CursorB
						// triggers a rebuild.
						if(traceBA.CursorA > traceBA.CursorB)
						{
							rebuildBidirTrace = true;
							break;
						}
						continue;
					}
					// It's a BidirectionalPhysicalEvent
					PhysicalEvent physicalEventAB = (PhysicalEvent) physicalEvent.EventAB;
					// A physical event triggers a rebuild when all four of its A-to-B cursor and
					// sub-cursor indexes are 0. The same test is then applied to B-to-A, followed
					// by the cursor order check on B-to-A.
					if(physicalEventAB.CursorAIndex == 0 && physicalEventAB.CursorBIndex == 0 && physicalEventAB.SubCursorAIndex == 0 && physicalEventAB.SubCursorBIndex == 0)
					{
						rebuildBidirTrace = true;
						break;
					}
					PhysicalEvent physicalEventBA = (PhysicalEvent) physicalEvent.EventBA;
					if(physicalEventBA.CursorAIndex == 0 && physicalEventBA.CursorBIndex == 0 && physicalEventBA.SubCursorAIndex == 0 && physicalEventBA.SubCursorBIndex == 0)
					{
						rebuildBidirTrace = true;
						break;
					}
					if(physicalEventBA.CursorA > physicalEventBA.CursorB)
					{
						rebuildBidirTrace = true;
						break;
					}
				}
				if(rebuildBidirTrace)
				{
					// The trace is rebuilt from its two direction traces with ThrowOnBuildError
					// set to false, so one bad trace does not stop loading. The result replaces
					// the entry at index i.
					BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis();
					bidirectionalAnalysis.CheckCompatiblePulse = true;
					bidirectionalAnalysis.CheckDifferentIorHelixRbs = true;
					bidirectionalAnalysis.ThrowOnBuildError = false;
					traceFile.OtdrData.BidirectionalTraces[i] = bidirectionalAnalysis.BuildBidirectionalTrace(trace.TraceAB, trace.TraceBA);
				}
				i++;
			}

			this.SetActiveTraceFile(traceFile);
			return traceFile;
		}

		public void NextFile()
		{
			// Needs at least two files. The graph state is saved and graph zoom-on-event is
			// switched off before the switch. The index wraps around: with 3 files and the active
			// file at index 2, (2+1)%3 gives 0.
			if(this.traceFiles.Count < 2)
			{
				return;
			}
			this.UpdateSoftwareContext();
			this.DeactivateZoomOnEvent();
			this.SetActiveTraceFile(this.traceFiles[(this.traceFiles.IndexOf(this.activeTraceFile) + 1) % this.traceFiles.Count]);
		}

		public void NextWavelength()
		{
			// With no active file or only one wavelength there is nothing to cycle through.
			if(this.activeTraceFile == null || this.activeTraceFile.WavelengthCount < 2)
			{
				return;
			}
			// Same order as the view setter: store the zoom, change the wavelength, recompute the
			// Active flags, refresh the presenters, then restore the zoom saved for the new
			// wavelength.
			this.UpdateSoftwareContext();
			this.activeTraceFile.NextWavelength();
			this.UpdateTraceFileInfos(this.activeTraceFile);
			this.RefreshPresenters(false);
			this.UpdateGraphFromSoftwareContext();
		}

		private void RefreshPresenters(bool traceChanged)
		{
			// traceChanged true means the trace data or thresholds changed. The graph then gets
			// both direction traces with their infos, and the summary page is rebuilt. False just
			// re-sends the active file and updates the summary selection.
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter != null)
			{
				BidirectionalTrace bidirectionalTrace = this.GetActiveTrace() as BidirectionalTrace;

				if(traceChanged)
				{
					BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
					// With no active file, or a file that is not bidirectional, the graph is
					// cleared.
					if(bidirectionalTrace == null || bidirectionalTraceFile == null)
					{
						graphicPresenter.RefreshTraceFile(null);
					}
					else
					{
						graphicPresenter.RefreshSinglePulseTraces(bidirectionalTrace.TraceAB as SinglePulseTrace, bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionalTraceFile.ActiveWavelength),
						                                          bidirectionalTrace.TraceBA as SinglePulseTrace, bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionalTraceFile.ActiveWavelength));
					}
				}
				else
				{
					graphicPresenter.RefreshTraceFile(this.activeTraceFile);
				}
				// Display limits are recomputed after each graph refresh. This is skipped when
				// there is no bidirectional trace.
				this.UpdateGraphicDisplayRange(graphicPresenter, bidirectionalTrace);
			}

			IEventPresenter eventPresenter = this.presenterFactory.GetPresenter(PresenterName.Event) as IEventPresenter;
			if(eventPresenter != null)
			{
				eventPresenter.TraceFile = this.activeTraceFile;
			}

			IStatusBarPresenter statusBarPresenter = this.presenterFactory.GetPresenter(PresenterName.StatusBar) as IStatusBarPresenter;
			if(statusBarPresenter != null)
			{
				statusBarPresenter.TraceFile = this.activeTraceFile;
			}

			ISummaryPresenter summaryPresenter = this.presenterFactory.GetPresenter(PresenterName.Summary) as ISummaryPresenter;
			if(summaryPresenter != null)
			{
				if(traceChanged)
				{
					summaryPresenter.RefreshPage();
				}
				else
				{
					summaryPresenter.UpdateSelection();
				}
			}

			ITraceInfoPresenter traceInfoPresenter = this.presenterFactory.GetPresenter(PresenterName.TraceInfo) as ITraceInfoPresenter;
			if(traceInfoPresenter != null)
			{
				traceInfoPresenter.RefreshPage();
			}

			ISpansPresenter spanPresenter = this.presenterFactory.GetPresenter(PresenterName.Spans) as ISpansPresenter;
			if(spanPresenter != null)
			{
				spanPresenter.RefreshPage();
			}

			IEditTracePresenter editTracePresenter = this.presenterFactory.GetPresenter(PresenterName.EditTrace) as IEditTracePresenter;
			if(editTracePresenter != null)
			{
				editTracePresenter.RefreshPage();
			}
			// The following is done here because
			//(1) this is a required action
			//(2) at the moment, it is much more convenient to do this here than in the SummaryDialog,
			// since this class is the only one to know when the value is validated (should be at the same place
			// where we update the presenters and force the call of the changedpresenter event)
			IPageFolderItemService service = this.mainContext.Services.GetService<IPageFolderItemService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.PageFolderItemService);
			if(service != null)
			{
				switch(this.applicationView)
				{
					case ApplicationView.Bidirectional:
						service.SelectedIndex = 0;
						break;
					case ApplicationView.UnidirectionalA:
						service.SelectedIndex = 1;
						break;
					case ApplicationView.UnidirectionalB:
						service.SelectedIndex = 2;
						break;
				}
			}
		}

		public void SetDistanceUnit()
		{
			Ralsanex.Otdr.F200.UI.Configuration.General generalConfiguration = this.mainContext.Services.GetService<ConfigurationStorage>(Name.ConfigurationStorage).MainConfiguration.General;
			// Copies the configured distance unit into the shared formatter. The graph, the zoom
			// conversions and the span-length threshold check all read the unit from there.
			OtdrFormatter.DistanceUnit = generalConfiguration.UnitDistance;

			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter != null)
			{
				graphicPresenter.SetUnit(OtdrFormatter.DistanceUnit, this.traceFiles);
			}

			// Thresholds are re-run so that span-length results and presenters use the new unit.
			this.UpdateTraceFileThresholdStatus();
		}

		private void UpdateGraphicDisplayRange(IGraphicPresenter graphicPresenter, BidirectionalTrace bidirectionalTrace)
		{
			// Without a bidirectional trace the graph limits are left unchanged.
			if(bidirectionalTrace == null)
			{
				return;
			}
			double x1 = double.NaN;
			double x2 = double.NaN;
			double y1 = double.NaN;
			double y2 = double.NaN;
			// Read before the limits change, so a graph that was at full extent is zoomed to the
			// new limits afterwards.
			bool fullExtent = graphicPresenter.IsFullExtent;
			F200.UI.Configuration.General generalConfiguration = this.mainContext.Services.GetService<ConfigurationStorage>(Name.ConfigurationStorage).MainConfiguration.General;
			// Optimum and Span set the zoom-out limits from the trace. Any other display mode
			// resets the limits.
			switch(generalConfiguration.TraceDisplayMode)
			{
				case TraceDisplayMode.Optimum:
					EventAnalysis.GetBidirectionalZoomOptimum(bidirectionalTrace, out x1, out x2, out y1, out y2);
					graphicPresenter.SetZoomOutLimits(x1, x2, y1, y2);
					break;
				case TraceDisplayMode.Span:
					EventAnalysis.GetBidirectionalZoomSpans(bidirectionalTrace, out x1, out x2, out y1, out y2);
					graphicPresenter.SetZoomOutLimits(x1, x2, y1, y2);
					break;
				default:
					graphicPresenter.ResetZoomLimits();
					break;
			}
			if(fullExtent)
			{
				graphicPresenter.ZoomFullExtent();
			}
		}

		public virtual void PreviousFile()
		{
			// Needs at least two files. Adding Count before subtracting 1 keeps the index from
			// going negative: with the active file at index 0 of 3, (0+3-1)%3 gives 2.
			if(this.traceFiles.Count < 2)
			{
				return;
			}
			this.UpdateSoftwareContext();
			this.DeactivateZoomOnEvent();
			this.SetActiveTraceFile(this.traceFiles[(this.traceFiles.IndexOf(this.activeTraceFile) + this.traceFiles.Count - 1) % this.traceFiles.Count]);
		}


		public void PreviousWavelength()
		{
			// Same guard and the same save, switch and restore order as NextWavelength.
			if(this.activeTraceFile == null || this.activeTraceFile.WavelengthCount < 2)
			{
				return;
			}
			this.UpdateSoftwareContext();
			this.activeTraceFile.PreviousWavelength();
			this.UpdateTraceFileInfos(this.activeTraceFile);
			this.RefreshPresenters(false);
			this.UpdateGraphFromSoftwareContext();
		}

		public void RegenerateBidirTrace(BidirectionalTraceFile traceFile)
		{
			// Rebuilds the active wavelength's bidirectional trace from its two direction traces.
			// The file is then re-activated, so infos, thresholds and the graph are refreshed.
			this.UpdateSoftwareContext();

			BidirectionalAnalysis bidirectionalAnalysis = new BidirectionalAnalysis();
			bidirectionalAnalysis.CheckCompatiblePulse = true;
			bidirectionalAnalysis.CheckDifferentIorHelixRbs = true;
			// Throws on build errors. The edit methods catch the exception and decide whether a
			// partial build is good enough.
			bidirectionalAnalysis.ThrowOnBuildError = true;

			BidirectionalTrace bidirTrace = traceFile.ActiveTrace as BidirectionalTrace;
			// The index is taken before the null check. When the active trace is not
			// bidirectional, nothing at all is rebuilt.
			int index = traceFile.OtdrData.BidirectionalTraces.IndexOf(bidirTrace);

			if(bidirTrace != null)
			{
				try
				{
					traceFile.OtdrData.BidirectionalTraces[index] = bidirectionalAnalysis.BuildBidirectionalTrace(bidirTrace.TraceAB, bidirTrace.TraceBA);
					this.SetActiveTraceFile(traceFile);
				}
				catch(BuildBidirectionalTraceException e)
				{
					// If the analysis built at least one trace, the first one is stored and shown
					// before the exception is rethrown. Callers then see both the new trace and
					// the error.
					if(e.BuiltTraces.Count > 0)
					{
						traceFile.OtdrData.BidirectionalTraces[index] = e.BuiltTraces[0];
						this.SetActiveTraceFile(traceFile);
					}
					throw;
				}
			}
		}

		public void SaveActiveTraceFile(string filename)
		{
			// The current graph state is stored first, so the copy below includes it.
			this.UpdateSoftwareContext();

			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile != null)
			{
				foreach(BidirectionalTrace trace in bidirectionalTraceFile.OtdrData.BidirectionalTraces)
				{
					// For each wavelength, the A-to-B trace carries a copy of the bidirectional
					// view's context, and B-to-A gets an empty one. UpdateTraceFileInfos later
					// seeds a new bidirectional info from TraceAB's context.
					trace.TraceAB.SoftwareContext = bidirectionalTraceFile.Info.FindByWavelength(trace.Wavelength).SoftwareContext.Clone() as SoftwareContext;
					trace.TraceBA.SoftwareContext = new SoftwareContext();
				}
			}
			// Called on the active file directly, so a file must be open.
			this.activeTraceFile.Save(filename);
			IStatusBarPresenter statusBarPresenter = this.presenterFactory.GetPresenter(PresenterName.StatusBar) as IStatusBarPresenter;
			// The status bar is handed the file again once saving is done.
			if(statusBarPresenter != null)
			{
				statusBarPresenter.TraceFile = this.activeTraceFile;
			}
		}


		public void SelectWavelength(double wavelength)
		{
			// With no active file the call is ignored. Otherwise it follows the same save, switch
			// and restore order as the wavelength stepping methods.
			if(this.activeTraceFile == null)
			{
				return;
			}
			this.UpdateSoftwareContext();
			this.activeTraceFile.SelectWavelength(wavelength);
			this.UpdateTraceFileInfos(this.activeTraceFile);
			this.RefreshPresenters(false);
			this.UpdateGraphFromSoftwareContext();
		}

		private void SetActiveTraceFile(TraceFile traceFile)
		{
			// The field is set before anything else, so UpdateTraceFileInfos already sees the new
			// file as active.
			this.activeTraceFile = traceFile;
			// A file not yet in the list is added, gets threshold entries for its wavelengths and
			// is handed to the graph. A file already in the list only has its infos recomputed.
			if(traceFile != null && !this.traceFiles.Contains(traceFile))
			{
				this.traceFiles.Add(traceFile);

				this.AddNewThresholdWavelength();
				this.UpdateTraceFileInfos();

				IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
				if(graphicPresenter != null)
				{
					graphicPresenter.AddTraceFile(traceFile);
				}
			}
			else
			{
				this.UpdateTraceFileInfos();
			}
			// Threshold checks run for all files, which also refreshes every presenter and the
			// LED. The saved zoom of the new active file is then restored.
			this.UpdateTraceFileThresholdStatus();
			this.UpdateGraphFromSoftwareContext();
		}

		private void UpdateGraphicDisplayRange(BidirectionalTrace bidirectionalTrace)
		{
			// Overload that fetches the graph presenter itself. It does nothing when no graph
			// presenter exists.
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter != null)
			{
				this.UpdateGraphicDisplayRange(graphicPresenter, bidirectionalTrace);
			}
		}

		public void SetTraceSpanEnd(double position)
		{
			// Casts the active file to a bidirectional file. A missing or single-pulse active file
			// reaches the overload as null and throws ArgumentNullException there.
			this.SetTraceSpanEnd(this.activeTraceFile as BidirectionalTraceFile, position);
		}

		public void SetTraceSpanEnd(BidirectionalTraceFile traceFile, double position)
		{
			if(traceFile == null)
			{
				throw new ArgumentNullException("traceFile");
			}
			BidirectionalTrace bidirectionalTrace = traceFile.ActiveTrace as BidirectionalTrace;
			if(bidirectionalTrace == null)
			{
				throw new NotSupportedException();
			}

			this.UpdateSoftwareContext();

			// Only the A or B view can move the span. The bidirectional view and any other view
			// throw.
			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					this.eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
					break;
				default:
					throw new NotSupportedException();
			}

			// The span start is reset to 0 and the end is moved to the given position. Any result
			// other than NoFail throws before the file is marked dirty or the stored trace is
			// replaced.
			if(this.eventAnalysis.SetSpans(0, position) != EventAnalysis.SetSpansFailResult.NoFail)
			{
				throw new SetSpansFailedException();
			}
			traceFile.IsDirty = true;

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					bidirectionalTrace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					bidirectionalTrace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
			}
			// Partial rebuilds are accepted, in the same way as in the event edit methods.
			try
			{
				this.RegenerateBidirTrace(traceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}
		}

		public void SetTraceSpanStart(double position)
		{
			// Same entry rules as SetTraceSpanEnd, but moves the span start instead.
			this.SetTraceSpanStart(this.activeTraceFile as BidirectionalTraceFile, position);
		}

		public void SetTraceSpanStart(BidirectionalTraceFile traceFile, double position)
		{
			if(traceFile == null)
			{
				throw new ArgumentNullException("traceFile");
			}
			BidirectionalTrace bidirectionalTrace = traceFile.ActiveTrace as BidirectionalTrace;
			if(bidirectionalTrace == null)
			{
				throw new NotSupportedException();
			}

			this.UpdateSoftwareContext();

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					this.eventAnalysis.Trace = bidirectionalTrace.TraceAB.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = bidirectionalTrace.TraceBA.Clone() as SinglePulseTrace;
					break;
				default:
					throw new NotSupportedException();
			}
			// Keeps the clone's current span end and moves only the start. A failure throws
			// SetSpansFailedException and leaves the stored trace untouched.
			if(this.eventAnalysis.SetSpans(position, this.eventAnalysis.Trace.EventTable.SpanEndEvent.Position) != EventAnalysis.SetSpansFailResult.NoFail)
			{
				throw new SetSpansFailedException();
			}
			traceFile.IsDirty = true;
			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					bidirectionalTrace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					bidirectionalTrace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					break;
			}
			try
			{
				this.RegenerateBidirTrace(traceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}
		}

		private void UpdateGraphFromSoftwareContext()
		{
			// Restores the graph for the current view and wavelength. With zoom-on-event on and a
			// stored selection index in range, it selects that event and zooms to it. Otherwise it
			// applies the stored manual zoom.
			if(this.activeTraceFile == null)
			{
				return;
			}

			SoftwareContext softwareContext = this.GetCurrentSoftwareContext();
			if(softwareContext == null)
			{
				return;
			}

			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter == null)
			{
				return;
			}

			int selectedIndex = softwareContext.EventTableSelectedItemIndex;
			Measure traceActive = this.GetActiveTrace();
			BidirectionalTrace traceActiveAsBidirectionalTrace = traceActive as BidirectionalTrace;
			
			// A stored index of -1 means no selection was stored. An index past the end of the
			// table, for example 5 in a table of 4 events, falls through to the manual zoom.
			if(selectedIndex != -1 && this.zoomOnEventActivated && this.zoomOnEventOnFeatureActivation && traceActiveAsBidirectionalTrace != null)
			{
				switch(this.applicationView)
				{
					case ApplicationView.Bidirectional:
						if(selectedIndex < traceActiveAsBidirectionalTrace.EventTable.Count)
						{
							this.SetActiveEvent(traceActiveAsBidirectionalTrace.EventTable[selectedIndex]);
							this.ZoomOnEvent();
							return;
						}
						break;
					case ApplicationView.UnidirectionalA:
						if(selectedIndex < traceActiveAsBidirectionalTrace.TraceAB.EventTable.Count)
						{
							this.SetActiveEvent(traceActiveAsBidirectionalTrace.TraceAB.EventTable[selectedIndex]);
							this.ZoomOnEvent();
							return;
						}
						break;
					case ApplicationView.UnidirectionalB:
						if(selectedIndex < traceActiveAsBidirectionalTrace.TraceBA.EventTable.Count)
						{
							this.SetActiveEvent(traceActiveAsBidirectionalTrace.TraceBA.EventTable[selectedIndex]);
							this.ZoomOnEvent();
							return;
						}
						break;
				}
			}

			// The stored X range is in metres and is converted to the display unit here.
			// UpdateSoftwareContext converts in the other direction.
			double xmin = Kernos.Convert.ToUnit(softwareContext.ManualZoomXMin, Unit.m, OtdrFormatter.DistanceUnit);
			double xmax = Kernos.Convert.ToUnit(softwareContext.ManualZoomXMax, Unit.m, OtdrFormatter.DistanceUnit);
			double ymin = softwareContext.ManualZoomYMin;
			double ymax = softwareContext.ManualZoomYMax;

			// If any stored bound is NaN, the graph zoom is left unchanged.
			if(!double.IsNaN(xmin) && !double.IsNaN(xmax) && !double.IsNaN(ymin) && !double.IsNaN(ymax))
			{
				graphicPresenter.ZoomRange(xmin, xmax, ymin, ymax);
			}
		}

		private void UpdateSoftwareContext()
		{
			// Copies the graph's current zoom, markers and zoom-on-event flag into the
			// SoftwareContext of every wavelength for the current view, so all wavelengths of a
			// file share one graph state per view. It must run before the view, wavelength or file
			// changes, or the state is stored under the new selection.
			if(this.activeTraceFile == null)
			{
				return;
			}
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter == null)
			{
				return;
			}
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				return;
			}

			// Converted from the display unit to metres, so the saved values do not depend on the
			// unit in use when they are read back.
			double xmin = Kernos.Convert.ToUnit(graphicPresenter.MinX, OtdrFormatter.DistanceUnit, Unit.m);
			double xmax = Kernos.Convert.ToUnit(graphicPresenter.MaxX, OtdrFormatter.DistanceUnit, Unit.m);
			double ymin = graphicPresenter.MinY;
			double ymax = graphicPresenter.MaxY;
			double subMarkerAPosition = graphicPresenter.SubMarkerAPosition;
			double markerAPosition = graphicPresenter.MarkerAPosition;
			double markerBPosition = graphicPresenter.MarkerBPosition;
			double subMarkerBPosition = graphicPresenter.SubMarkerBPosition;


			foreach(BidirectionalTrace trace in bidirectionalTraceFile.OtdrData.BidirectionalTraces)
			{
				SoftwareContext softwareContext;
				switch(this.applicationView)
				{
					case ApplicationView.Bidirectional:
						softwareContext = bidirectionalTraceFile.Info.FindByWavelength(trace.Wavelength).SoftwareContext;
						break;
					case ApplicationView.UnidirectionalA:
						softwareContext = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(trace.Wavelength).SoftwareContext;
						break;
					case ApplicationView.UnidirectionalB:
						softwareContext = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(trace.Wavelength).SoftwareContext;
						break;
					default:
						// Views other than the three handled above store nothing.
						continue;
				}
				softwareContext.ManualZoomXMin = xmin;
				softwareContext.ManualZoomXMax = xmax;
				softwareContext.ManualZoomYMin = ymin;
				softwareContext.ManualZoomYMax = ymax;
            
				softwareContext.SubCursorA = subMarkerAPosition;
				softwareContext.CursorA = markerAPosition;
				softwareContext.CursorB = markerBPosition;
				softwareContext.SubCursorB = subMarkerBPosition;

				softwareContext.ZoomOnEvent = this.zoomOnEventActivated ? 1 : 0;
			}
		}

		public void UpdateTraceFileInfos()
		{
			// Recomputes the infos of every open file, so the Active flags of files that are no
			// longer active are cleared too.
			foreach(TraceFile traceFile in this.traceFiles)
			{
				this.UpdateTraceFileInfos(traceFile);
			}

		}
		
		[CLSCompliant(false)]
		public void UpdateTraceFileInfos(TraceFile traceFile)
		{
			BidirectionalTraceFile bidirectionalTraceFile = traceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				// For a single-pulse file, missing infos are created with view Unknown. Only the
				// active wavelength of the active file is marked Active, and wavelengths are
				// matched within 1e-13.
				foreach(SinglePulseTrace singlePulseTrace in traceFile.OtdrData.SinglePulseTraces)
				{
					double wavelength = singlePulseTrace.Wavelength;

					TraceFileInfo singlePulseTraceFileInfo = traceFile.Info.FindByWavelength(wavelength);
					if(singlePulseTraceFileInfo == null)
					{
						singlePulseTraceFileInfo = new TraceFileInfo(wavelength, ApplicationView.Unknown);
						traceFile.Info.Add(singlePulseTraceFileInfo);
					}

					singlePulseTraceFileInfo.Active = Math.Abs(wavelength - this.activeTraceFile.ActiveWavelength) < 1e-13 && this.activeTraceFile.Equals(traceFile);
				}
			}
			else
			{
				foreach(BidirectionalTrace bidirTrace in traceFile.OtdrData.BidirectionalTraces)
				{
					double wavelength = bidirTrace.Wavelength;

					TraceFileInfo currentTraceFileInfo = bidirectionalTraceFile.Info.FindByWavelength(wavelength);
					if(currentTraceFileInfo == null)
					{
						// A new bidirectional info takes a copy of TraceAB's stored context, as
						// written by SaveActiveTraceFile, or a fresh context when there is none.
						currentTraceFileInfo = new TraceFileInfo(wavelength, ApplicationView.Unknown);
						if(bidirTrace.TraceAB.SoftwareContext == null)
						{
							currentTraceFileInfo.SoftwareContext = new SoftwareContext();
						}
						else
						{
							currentTraceFileInfo.SoftwareContext = bidirTrace.TraceAB.SoftwareContext.Clone() as SoftwareContext;
						}
						bidirectionalTraceFile.Info.Add(currentTraceFileInfo);
					}

					TraceFileInfo currentTraceFileInfoAB = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(wavelength);
					if(currentTraceFileInfoAB == null)
					{
						// Direction infos always start with a fresh context. Their zoom state is
						// not restored from the file.
						currentTraceFileInfoAB = new TraceFileInfo(wavelength, ApplicationView.UnidirectionalA);
						currentTraceFileInfoAB.SoftwareContext = new SoftwareContext();
						bidirectionalTraceFile.InfoUnidirectionalTraceAB.Add(currentTraceFileInfoAB);
					}
					TraceFileInfo currentTraceFileInfoBA = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(wavelength);
					if(currentTraceFileInfoBA == null)
					{
						currentTraceFileInfoBA = new TraceFileInfo(wavelength, ApplicationView.UnidirectionalB);
						currentTraceFileInfoBA.SoftwareContext = new SoftwareContext();
						bidirectionalTraceFile.InfoUnidirectionalTraceBA.Add(currentTraceFileInfoBA);
					}

					// The selected event is restored from the stored index when that index is in
					// range, and otherwise the first event is chosen. Example: a stored index of 7
					// with 5 events selects event 0. An empty table leaves the selection
					// unchanged. The same rule is applied to TraceAB and TraceBA below.
					if(bidirTrace.EventTable.Count > 0)
					{
						if(currentTraceFileInfo.SoftwareContext == null || currentTraceFileInfo.SoftwareContext.EventTableSelectedItemIndex == -1 || currentTraceFileInfo.SoftwareContext.EventTableSelectedItemIndex >= bidirTrace.EventTable.Count)
						{
							currentTraceFileInfo.SelectedEvent = bidirTrace.EventTable[0];
						}
						else
						{
							currentTraceFileInfo.SelectedEvent = bidirTrace.EventTable[currentTraceFileInfo.SoftwareContext.EventTableSelectedItemIndex];
						}
					}
					if(bidirTrace.TraceAB.EventTable.Count > 0)
					{
						if(currentTraceFileInfoAB.SoftwareContext == null || currentTraceFileInfoAB.SoftwareContext.EventTableSelectedItemIndex == -1 || currentTraceFileInfoAB.SoftwareContext.EventTableSelectedItemIndex >= bidirTrace.TraceAB.EventTable.Count)
						{
							currentTraceFileInfoAB.SelectedEvent = bidirTrace.TraceAB.EventTable[0];
						}
						else
						{
							currentTraceFileInfoAB.SelectedEvent = bidirTrace.TraceAB.EventTable[currentTraceFileInfoAB.SoftwareContext.EventTableSelectedItemIndex];
						}
					}
					if(bidirTrace.TraceBA.EventTable.Count > 0)
					{
						if(currentTraceFileInfoBA.SoftwareContext == null || currentTraceFileInfoBA.SoftwareContext.EventTableSelectedItemIndex == -1 || currentTraceFileInfoBA.SoftwareContext.EventTableSelectedItemIndex >= bidirTrace.TraceBA.EventTable.Count)
						{
							currentTraceFileInfoBA.SelectedEvent = bidirTrace.TraceBA.EventTable[0];
						}
						else
						{
							currentTraceFileInfoBA.SelectedEvent = bidirTrace.TraceBA.EventTable[currentTraceFileInfoBA.SoftwareContext.EventTableSelectedItemIndex];
						}
					}

					// With no active file, or at the active wavelength of the active file, the
					// flags follow the view: Bidirectional marks all three infos active, while A
					// or B marks only that direction. Any other view throws. All other wavelengths
					// and files are set inactive.
					if(this.activeTraceFile == null || Math.Abs(wavelength - this.activeTraceFile.ActiveWavelength) < 1e-13 && this.activeTraceFile.Equals(bidirectionalTraceFile))
					{
						switch(this.applicationView)
						{
							case ApplicationView.Bidirectional:
								currentTraceFileInfo.Active = true;
								currentTraceFileInfoAB.Active = true;
								currentTraceFileInfoBA.Active = true;
								break;
							case ApplicationView.UnidirectionalA:
								currentTraceFileInfo.Active = false;
								currentTraceFileInfoAB.Active = true;
								currentTraceFileInfoBA.Active = false;
								break;
							case ApplicationView.UnidirectionalB:
								currentTraceFileInfo.Active = false;
								currentTraceFileInfoAB.Active = false;
								currentTraceFileInfoBA.Active = true;
								break;
							default:
								throw new NotSupportedException();
						}
						continue;
					}
					currentTraceFileInfo.Active = false;
					currentTraceFileInfoAB.Active = false;
					currentTraceFileInfoBA.Active = false;
				}
			}
		}


		public void UpdateTraceFileThresholdStatus()
		{
			// Re-runs the threshold checks on every file. All presenters are then refreshed with
			// traceChanged true, and the LED service recomputes its pass/fail state.
			foreach(TraceFile traceFile in this.traceFiles)
			{
				this.UpdateTraceFileThresholdStatus(traceFile);
			}
			this.RefreshPresenters(true);
			Led led = this.mainContext.Services.GetService<Led>(Name.LedService);
			led.UpdatePassFailState();
			return;
		}

		private void UpdateTraceFileThresholdStatus(TraceFile traceFile)
		{
			// A null file is ignored. Otherwise each of the file's wavelengths is checked on its
			// own.
			if(traceFile == null)
			{
				return;
			}
            
			foreach(double wavelengthObject in traceFile.Wavelengths)
			{
				double wavelength = (double) wavelengthObject;
				this.UpdateTraceFileThresholdStatus(traceFile, wavelength);
			}
		}


		private void UpdateTraceFileThresholdStatus(TraceFile traceFile, double wavelength)
		{
			F200.UI.Configuration.Main mainConfiguration = this.mainContext.Services.GetService<ConfigurationStorage>(Name.ConfigurationStorage).MainConfiguration;
			F200.UI.Configuration.Threshold configurationThreshold = mainConfiguration.Threshold;
			F200.UI.Configuration.Event configurationEvent = mainConfiguration.Event;
			// Without any configured thresholds, or without one for this wavelength, the existing
			// results on the infos are left as they were.
			if(configurationThreshold.BasicThresholds.Count == 0)
			{
				return;
			}
			BasicThreshold threshold = configurationThreshold.BasicThresholds.FindByWavelength(wavelength);
			if(threshold == null)
			{
				return;
			}

			foreach(Measure measure in traceFile.OtdrData.Measures)
			{
				BidirectionalTrace trace = measure as BidirectionalTrace;
				if(trace == null)
				{
					SinglePulseTrace singlePulseTrace = measure as SinglePulseTrace;
					if(singlePulseTrace == null)
					{
						continue;
					}
					// Only the first measure that matches the wavelength within 1e-13 is checked,
					// and break stops the loop there.
					if(Math.Abs(singlePulseTrace.Wavelength - wavelength) < 1e-13)
					{
						UpdateTraceFileInfoThreshold(traceFile.Info.FindByWavelength(wavelength), threshold, singlePulseTrace, singlePulseTrace.EventTable, ApplicationView.Main, configurationEvent);
						break;
					}
				}
				else
				{
					// A matching bidirectional measure is checked three times: the combined trace
					// into Info, and each direction into its own info set with its own view.
					if(Math.Abs(trace.Wavelength - wavelength) < 1e-13)
					{
						BidirectionalTraceFile bidirectionalTraceFile = traceFile as BidirectionalTraceFile;
						if(bidirectionalTraceFile == null)
						{
							// A bidirectional measure found in a file that is not a
							// BidirectionalTraceFile is rejected.
							throw new InvalidOperationException("traceFile");
						}
						UpdateTraceFileInfoThreshold(bidirectionalTraceFile.Info.FindByWavelength(wavelength), threshold, trace, trace.EventTable, ApplicationView.Bidirectional, configurationEvent);
						SinglePulseTrace singlePulseTrace = (SinglePulseTrace) trace.TraceAB;
						UpdateTraceFileInfoThreshold(bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(wavelength), threshold, singlePulseTrace, singlePulseTrace.EventTable, ApplicationView.UnidirectionalA, configurationEvent);
						singlePulseTrace = (SinglePulseTrace) trace.TraceBA;
						UpdateTraceFileInfoThreshold(bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(wavelength), threshold, singlePulseTrace, singlePulseTrace.EventTable, ApplicationView.UnidirectionalB, configurationEvent);
						break;
					}
				}
			}
		}


		public void ZoomOnEvent(Event eventToZoomOn, bool ignoreGraphicFlag)
		{
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter == null)
			{
				return;
			}
			// With ignoreGraphicFlag set to true, the zoom happens even when the graph's own
			// zoom-on-event option is off. The overloads without this parameter honour that
			// option.
			if(!ignoreGraphicFlag && !graphicPresenter.ZoomOnEvent)
			{
				return;
			}
            
			double minX;
			double maxX;
			double minY;
			double maxY;
			Measure trace = this.activeTraceFile.ActiveTrace;
			BidirectionalTrace bidirectionalTrace = trace as BidirectionalTrace;
			// A single-pulse active trace always uses the A-to-B zoom rule.
			if(bidirectionalTrace == null)
			{
				EventAnalysis.GetSinglePulseABZoom(trace as SinglePulseTrace, eventToZoomOn, out minX, out maxX, out minY, out maxY);
			}
			else
			{
				// The zoom rule follows the view: A-to-B, B-to-A or the combined bidirectional
				// limits. Any other view throws before the graph is touched.
				switch(this.applicationView)
				{
					case ApplicationView.UnidirectionalA:
						EventAnalysis.GetSinglePulseABZoom(bidirectionalTrace.TraceAB as SinglePulseTrace, eventToZoomOn, out minX, out maxX, out minY, out maxY);
						break;
					case ApplicationView.UnidirectionalB:
						EventAnalysis.GetSinglePulseBAZoom(bidirectionalTrace.TraceBA as SinglePulseTrace, eventToZoomOn, out minX, out maxX, out minY, out maxY);
						break;
					case ApplicationView.Bidirectional:
						EventAnalysis.GetBidirectionalZoomLimits(bidirectionalTrace, eventToZoomOn, out minX, out maxX, out minY, out maxY);
						break;
					default:
						throw new NotSupportedException();
				}
			}
			// The bounds from EventAnalysis are passed to the graph as they are, with no unit
			// conversion here.
			graphicPresenter.ZoomRange(minX, maxX, minY, maxY);
		}


		public void ZoomOnEvent(Event eventToZoomOn)
		{
			this.ZoomOnEvent(eventToZoomOn, false);
		}


		public void ZoomOnEvent()
		{
			// Does nothing when no event is selected in the current view.
			if(this.ActiveEvent != null)
			{
				this.ZoomOnEvent(this.ActiveEvent);
			}
		}
		#endregion //Methods


		public void InsertEvent(EventType eventType, EventStatus eventStatus, double subMarkerAPosition, double markerAPosition, double markerBPosition, double subMarkerBPosition)
		{
			// Inserts a PhysicalEvent placed at marker A, with all four cursors set, into a clone
			// of the current direction. The trace is then copied back and the bidirectional trace
			// is rebuilt. Only the A and B views are accepted.
			BidirectionalTrace trace = this.activeTraceFile.ActiveTrace as BidirectionalTrace;
			if(trace == null)
			{
				throw new NotSupportedException();
			}

			this.UpdateSoftwareContext();

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					this.eventAnalysis.Trace = trace.TraceAB.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = trace.TraceBA.Clone() as SinglePulseTrace;
					break;
				default:
					throw new NotSupportedException();
			}

			PhysicalEvent physicalEvent = new PhysicalEvent();
			physicalEvent.Position = markerAPosition;
			physicalEvent.CursorA = markerAPosition;
			physicalEvent.SubCursorA = subMarkerAPosition;
			physicalEvent.CursorB = markerBPosition;
			physicalEvent.SubCursorB = subMarkerBPosition;
			physicalEvent.Type = eventType;
			// The false flag is passed through to EventAnalysis unchanged. The event it returns is
			// the one that ends up in the table.
			PhysicalEvent physicalEventResult = this.eventAnalysis.InsertEvent(physicalEvent, false);
			// The given status flags are OR-ed onto the returned event after insertion.
			physicalEventResult.Status |= eventStatus;
			// The index is taken in the analysis clone. After the trace is cloned back, the same
			// index finds the matching event in the stored direction trace, and that event is
			// selected at the end.
			int indexEvent = this.eventAnalysis.Trace.EventTable.IndexOf(physicalEventResult);

			this.activeTraceFile.IsDirty = true;

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					trace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					physicalEventResult = trace.TraceAB.EventTable[indexEvent] as PhysicalEvent;
					break;
				case ApplicationView.UnidirectionalB:
					trace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
					physicalEventResult = trace.TraceBA.EventTable[indexEvent] as PhysicalEvent;
					break;
			}

			try
			{
				this.RegenerateBidirTrace(this.activeTraceFile as BidirectionalTraceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}

			// The selection happens after the rebuild and uses the event from the direction trace,
			// so the A or B view highlights the new event.
			this.SetActiveEvent(physicalEventResult);
		}


		public void ModifyEvent(EventType eventType, EventStatus eventStatus, double subMarkerAPosition, double markerAPosition, double markerBPosition, double subMarkerBPosition)
		{
			// Same flow as InsertEvent: the active event in the chosen direction is replaced by a
			// modified copy of itself, and the bidirectional trace is then rebuilt.
			BidirectionalTrace trace = this.activeTraceFile.ActiveTrace as BidirectionalTrace;
			if(trace == null)
			{
				throw new NotSupportedException();
			}

			this.UpdateSoftwareContext();

			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					this.eventAnalysis.Trace = trace.TraceAB.Clone() as SinglePulseTrace;
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = trace.TraceBA.Clone() as SinglePulseTrace;
					break;
				default:
					throw new NotSupportedException();
			}

			// The active event is read from the view's info, so it comes from the stored trace and
			// not from the clone. ModifyEvent receives it as the event to replace.
			PhysicalEvent physicalEventActive = this.GetActiveEvent() as PhysicalEvent;
			if(physicalEventActive == null)
			{
				throw new InvalidOperationException();
			}
			// The changes are made on a copy, so the original stays intact as the reference passed
			// to ModifyEvent.
			PhysicalEvent physicalEventModified = physicalEventActive.Clone() as PhysicalEvent;
			physicalEventModified.CursorA = markerAPosition;
			physicalEventModified.SubCursorA = subMarkerAPosition;
			physicalEventModified.CursorB = markerBPosition;
			physicalEventModified.SubCursorB = subMarkerBPosition;
			physicalEventModified.Type = eventType;
			physicalEventModified.Status &= ~(EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem);
			// The given status flags are OR-ed on after the clearing step above.
			physicalEventModified.Status |= eventStatus;

			this.eventAnalysis.ModifyEvent(physicalEventActive, physicalEventModified, false);
			this.activeTraceFile.IsDirty = true;

			// Only the direction being edited is copied back. The bidirectional view was already
			// rejected above.
			if(this.applicationView == ApplicationView.UnidirectionalA)
			{
				trace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
			}
			else if(this.applicationView == ApplicationView.UnidirectionalB)
			{
				trace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
			}

			try
			{
				this.RegenerateBidirTrace(this.activeTraceFile as BidirectionalTraceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}
		}


		public void ModifySectionLoss(double markerAPosition, double markerBPosition)
		{
			BidirectionalTrace trace = this.activeTraceFile.ActiveTrace as BidirectionalTrace;
			if(trace == null)
			{
				throw new NotSupportedException();
			}

			// The active event must be a fiber section. This is checked before the graph state is
			// saved, so a wrong selection changes nothing.
			FiberSection physicalEventActive = this.GetActiveEvent() as FiberSection;
			if(physicalEventActive == null)
			{
				throw new InvalidOperationException();
			}
			this.UpdateSoftwareContext();
			int index = -1;
			switch(this.applicationView)
			{
				case ApplicationView.UnidirectionalA:
					this.eventAnalysis.Trace = trace.TraceAB.Clone() as SinglePulseTrace;
					// The position of the active section in the stored direction trace is used to
					// find the matching section in the clone.
					index = trace.TraceAB.EventTable.IndexOf(physicalEventActive);
					break;
				case ApplicationView.UnidirectionalB:
					this.eventAnalysis.Trace = trace.TraceBA.Clone() as SinglePulseTrace;
					index = trace.TraceBA.EventTable.IndexOf(physicalEventActive);
					break;
				default:
					throw new NotSupportedException();
			}
			FiberSection physicalEventModified = this.eventAnalysis.Trace.EventTable[index] as FiberSection;
			if(physicalEventModified == null)
			{
				// Thrown when the entry at that index in the clone is not a fiber section.
				throw new ArgumentOutOfRangeException();
			}
			// The section loss is recomputed between the two marker positions. The stored trace is
			// replaced only after this returns.
			this.eventAnalysis.ModifyFiberSectionLoss(physicalEventModified, markerAPosition, markerBPosition);
			this.activeTraceFile.IsDirty = true;

			if(this.applicationView == ApplicationView.UnidirectionalA)
			{
				trace.TraceAB = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
			}
			else if(this.applicationView == ApplicationView.UnidirectionalB)
			{
				trace.TraceBA = this.eventAnalysis.Trace.Clone() as SinglePulseTrace;
			}
			try
			{
				this.RegenerateBidirTrace(this.activeTraceFile as BidirectionalTraceFile);
			}
			catch(BuildBidirectionalTraceException e)
			{
				if(e.BuiltTraces.Count == 0)
				{
					throw;
				}
			}
		}

		
		#region -- Private methods --
		private Event GetActiveEvent()
		{
			// Returns the selected event of the info for the active wavelength in the current
			// view. A non-bidirectional file or any other view gives null.
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				return null;
			}

			switch(this.applicationView)
			{
				case ApplicationView.Bidirectional:
					return bidirectionalTraceFile.Info.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SelectedEvent;
				case ApplicationView.UnidirectionalA:
					return bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SelectedEvent;
				case ApplicationView.UnidirectionalB:
					return bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).SelectedEvent;
				default:
					return null;
			}
		}

		private void SetActiveEvent(Event eventToSelect)
		{
			BidirectionalTraceFile bidirectionalTraceFile = this.activeTraceFile as BidirectionalTraceFile;
			if(bidirectionalTraceFile == null)
			{
				return;
			}

			// Stays -1 when the event is not in the view's table. In that case SelectedEvent still
			// changes, but the stored index keeps its old value.
			int indexOfSelectedEvent = -1;
			TraceFileInfo currentTraceFileInfo = null;
			
			// The table and info set are chosen by view. For any other view both stay unset, so
			// only the presenters below are told.
			switch(this.applicationView)
			{
				case ApplicationView.Bidirectional:
					indexOfSelectedEvent = bidirectionalTraceFile.OtdrData.BidirectionalTraces.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).EventTable.IndexOf(eventToSelect);
					currentTraceFileInfo = bidirectionalTraceFile.Info.FindByWavelength(bidirectionalTraceFile.ActiveWavelength);
					break;
				case ApplicationView.UnidirectionalA:
					indexOfSelectedEvent = bidirectionalTraceFile.OtdrData.BidirectionalTraces.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).TraceAB.EventTable.IndexOf(eventToSelect);
					currentTraceFileInfo = bidirectionalTraceFile.InfoUnidirectionalTraceAB.FindByWavelength(bidirectionalTraceFile.ActiveWavelength);
					break;
				case ApplicationView.UnidirectionalB:
					indexOfSelectedEvent = bidirectionalTraceFile.OtdrData.BidirectionalTraces.FindByWavelength(bidirectionalTraceFile.ActiveWavelength).TraceBA.EventTable.IndexOf(eventToSelect);
					currentTraceFileInfo = bidirectionalTraceFile.InfoUnidirectionalTraceBA.FindByWavelength(bidirectionalTraceFile.ActiveWavelength);
					break;
			}

			if(currentTraceFileInfo != null)
			{
				currentTraceFileInfo.SelectedEvent = eventToSelect;
				if(indexOfSelectedEvent != -1)
				{
					currentTraceFileInfo.SoftwareContext.EventTableSelectedItemIndex = indexOfSelectedEvent;
				}
			}

			// The graph, the event list and the edit page are all told of the selection, even when
			// no info was found.
			IGraphicPresenter graphicPresenter = this.presenterFactory.GetPresenter(PresenterName.Graphic) as IGraphicPresenter;
			if(graphicPresenter != null)
			{
				graphicPresenter.SelectEvent(eventToSelect);
			}
			
			IEventPresenter eventPresenter = this.presenterFactory.GetPresenter(PresenterName.Event) as IEventPresenter;
			if(eventPresenter != null)
			{
				eventPresenter.SelectEvent(eventToSelect);
			}
			
			IEditTracePresenter editTracePresenter = this.presenterFactory.GetPresenter(PresenterName.EditTrace) as IEditTracePresenter;
			if(editTracePresenter != null)
			{
				editTracePresenter.SelectEvent(eventToSelect);
			}
		}
		#endregion		//Private methods
	}
}
