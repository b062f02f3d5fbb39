/*
 * Compares current short- and long-pulse OTDR traces of a PON against reference traces to decide
 * whether, and past which position, the fiber has changed, writing the result into the Pon object.
 * Reference traces are event-analysed first and the loss up to the WDM output is measured in an
 * event-free window after that position. CompareTraces then aligns the current traces to the
 * references by their internal-fiber and injection levels and walks the flat sections between
 * reference events, calling CompareFiberSection, which updates the shared triggered, recovery and
 * last-compliant positions. ComputeFaultPositionInPonObject turns those positions into
 * FaultPosition and MaxFaultPosition, and LastChanceFaultLocalisation can only act after
 * CompareTraces has set traceInjectionAdjustment.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	/// <summary>
	/// PonObject and the four traces must be assigned or loaded before the analysis methods run,
	/// since every one of them dereferences ponObject and the relevant traces without checks.
	/// </summary>
	public class RbsFaultAnalysis
	{
		/// <summary>
		/// Used only by FindSwitchPositionSwitchOpen, which adds 3.5 to it, giving an end-of-fiber
		/// detection threshold of 4.5.
		/// </summary>
		private const double endOfAnalysisThresholddB = 1;
		/// <summary>
		/// A reference section shorter than this stops the section walk in CompareTraces, and only
		/// longer sections are compared.
		/// </summary>
		private const double minimumSectionLength = 5; // meters
		
		#region attributes
		
		private Pon ponObject;

		private SinglePulseTrace shortPulseTrace;
		private SinglePulseTrace shortPulseReferenceTrace;
		private SinglePulseTrace longPulseTrace;
		private SinglePulseTrace longPulseReferenceTrace;

		/// <summary>
		/// Starts at double.MinValue, so a negative value means no comparison has exceeded its
		/// threshold yet; ComputeFaultPositionInPonObject treats only positive values as a trigger.
		/// </summary>
		private double thresholdTriggeredPosition;
		/// <summary>
		/// NaN until a compliant window is found past the triggered position; once set, it ends
		/// both the section walk and the trace loop in CompareTraces.
		/// </summary>
		private double recoveryPosition;
		/// <summary>
		/// Moves forward with each compliant window before any trigger and becomes the reported
		/// FaultPosition.
		/// </summary>
		private double lastCompliantPosition;
		/// <summary>
		/// Reset to NaN by CompareTraces and set only on the early-exit paths there.
		/// </summary>
		private double tentativeFaultLocation;

		/// <summary>
		/// Default SNR each comparison window tries to reach by averaging enough samples.
		/// </summary>
		private const double targetTraceCompareSnr = 350;
		/// <summary>
		/// Level offset added to every trace difference in CompareFiberSection; it stays NaN until
		/// CompareTraces runs, which is how LastChanceFaultLocalisation detects that no comparison
		/// has been prepared.
		/// </summary>
		private double traceInjectionAdjustment;
		/// <summary>
		/// Floor for the comparison threshold, so very high SNR cannot shrink it below 0.15.
		/// </summary>
		private double highSNRMinimumThresholddB;
		
		#endregion attributes

		#region constructors
		
		public RbsFaultAnalysis ()
		{
			traceInjectionAdjustment = double.NaN;
			highSNRMinimumThresholddB = 0.15;
		}
		
		#endregion constructors

		#region public_properties

		public double ThresholdTriggeredPosition
		{
			get
			{
				return thresholdTriggeredPosition;
			}
		}

		public double RecoveryPosition
		{
			get
			{
				return recoveryPosition;
			}
		}
		
		public double LastCompliantPosition
		{
			get
			{
				return lastCompliantPosition;
			}
		}
		
		public double TentativeFaultLocation
		{
			get
			{
				return tentativeFaultLocation;
			}
		}
		
		#endregion public_properties

		#region public_methods

		public SinglePulseTrace ShortPulseTrace
		{
			get
			{
				return shortPulseTrace;
			}
			set
			{
				shortPulseTrace = value;
			}
		}
		
		public void LoadShortPulseTrace( string filename )
		{
			shortPulseTrace = LoadTraceByFilename(filename);
		}

		public SinglePulseTrace ShortPulseReferenceTrace
		{
			get
			{
				return shortPulseReferenceTrace;
			}
			set
			{
				shortPulseReferenceTrace = value;
			}
		}
		
		public void LoadShortPulseReferenceTrace( string filename )
		{
			shortPulseReferenceTrace = LoadTraceByFilename(filename);
		}

		/// <summary>
		/// Reads the file name from ponObject, so PonObject must be set first.
		/// </summary>
		public void LoadShortPulseReferenceTrace()
		{
            shortPulseReferenceTrace = LoadTraceByFilename(ponObject.ShortPulseTraceReferenceFilename);
		}

		public SinglePulseTrace LongPulseTrace
		{
			get
			{
				return longPulseTrace;
			}
			set
			{
				longPulseTrace = value;
			}
		}
		
		public void LoadLongPulseTrace( string filename )
		{
			longPulseTrace = LoadTraceByFilename(filename);
		}

		public SinglePulseTrace LongPulseReferenceTrace
		{
			get
			{
				return longPulseReferenceTrace;
			}
			set
			{
				longPulseReferenceTrace = value;
			}
		}
		
		public void LoadLongPulseReferenceTrace( string filename )
		{
			longPulseReferenceTrace = LoadTraceByFilename(filename);
		}

		public void LoadLongPulseReferenceTrace()
		{
			longPulseReferenceTrace = LoadTraceByFilename(ponObject.LongPulseTraceReferenceFilename);
		}

		public SinglePulseTrace LoadTraceByFilename( string filename )
		{
			return null;
		}

		public void SaveTraceByFilename( SinglePulseTrace trace, string filename, bool overwrite )
		{
		}

		public Pon PonObject
		{
			get
			{
				return ponObject;
			}
			set
			{
				ponObject = value;
			}
		}

		/// <summary>
		/// Locates the WDM output as the end-of-fiber event of the short-pulse trace and stores it
		/// on the Pon object, where the injection-loss and section walks later use it as their
		/// origin.
		/// </summary>
		public void FindSwitchPositionSwitchOpen()
		{
			EventAnalysis eventAnalysis = new EventAnalysis();
			shortPulseTrace.EventDetectionThresholds.EndOfFiber = endOfAnalysisThresholddB+3.5;
			eventAnalysis.Trace = shortPulseTrace;
			eventAnalysis.Analyse();

			// Requires the analysis to have produced a fiber-end event; its position becomes
			// WdmOutputPosition.
			ponObject.WdmOutputPosition = shortPulseTrace.EventTable.FiberEndEvent.Position;
		}

		/// <summary>
		/// Runs event detection with fixed thresholds (end of fiber 20, reflectance -70, splice
		/// loss 0.02), which the event walks over PhysicalEvents rely on.
		/// </summary>
		private void AnalyseTrace(SinglePulseTrace trace)
		{
			EventAnalysis eventAnalysis = new EventAnalysis();
			trace.EventDetectionThresholds.EndOfFiber = 20;
			trace.EventDetectionThresholds.Reflectance = -70;
			trace.EventDetectionThresholds.SpliceLoss = 0.02;
			eventAnalysis.Trace = trace;
			eventAnalysis.Analyse();
		}

		/// <summary>
		/// Order matters: traces are loaded, analysed, optionally saved, and only then measured,
		/// because MeasureInjectionLoss walks the events produced by the analysis and needs
		/// ponObject.WdmOutputPosition.
		/// </summary>
		public void AnalyseReferenceTraces( bool loadTraces, bool saveTraceAfterAnalysis )
		{
			if (loadTraces)
			{
				LoadLongPulseReferenceTrace();
				LoadShortPulseReferenceTrace();
			}
			AnalyseTrace(shortPulseReferenceTrace);
			AnalyseTrace(longPulseReferenceTrace);
			if (saveTraceAfterAnalysis)
			{
				SaveTraceByFilename(shortPulseReferenceTrace, ponObject.ShortPulseTraceReferenceFilename, true);
				SaveTraceByFilename(longPulseReferenceTrace, ponObject.LongPulseTraceReferenceFilename, true);
			}
			// Uses the short-pulse reference only; MeasureInjectionLoss throws for pulses longer
			// than 31 ns.
			double lossToWdmOutput = MeasureInjectionLoss(shortPulseReferenceTrace);
			// Example for the short branch: measured 20, MinimumLoss 17, Ratio 32 gives 20 - 17 +
			// 5·log10(32) ≈ 20 - 17 + 7.53 = 10.53.
			if (PonObject.ShortF1FiberLength)
			{
				// substract minimum loss of first stage splitter and add ratio to linearize
				// expected loss progression close to fault in the absence of connectors and splices
				PonObject.LossToWdmOutput = lossToWdmOutput - PonObject.FirstStageSplitter.MinimumLoss + 5*Math.Log10(ponObject.FirstStageSplitter.Ratio);
			}
			else
			{
				PonObject.LossToWdmOutput = lossToWdmOutput; 
			}
			// The current loss starts equal to the reference loss; CompareTraces later overwrites
			// it with the level measured on the current trace.
			PonObject.CurrentLossToWdmOutput = ponObject.LossToWdmOutput;
		}

		/// <summary>
		/// Searches the short-pulse reference for the first-stage splitter input past the injection
		/// window, stores its position and apparent loss, and returns whether a candidate was
		/// found; with ShortF1FiberLength it returns false without touching anything.
		/// </summary>
		public bool FindC1OnShortPulseReferenceTrace(bool loadTrace)
		{
			if (PonObject.ShortF1FiberLength)
			{
				return false;
			}

			if (loadTrace)
			{
                LoadShortPulseReferenceTrace();
			}
			// Expected loss up to the second stage is the splitter minimum loss minus
			// 5·log10(ratio), less a 2 margin; for MinimumLoss 15 and Ratio 32: 15 - 7.53 - 2 ≈
			// 5.47.
			double lossSecondStage = PonObject.FirstStageSplitter.MinimumLoss - 5 * Math.Log10(PonObject.FirstStageSplitter.Ratio);
			// account for connectors, splices and safety margin
			lossSecondStage -= 2.0;

			EventAnalysis eventAnalysis = new EventAnalysis();
			shortPulseReferenceTrace.EventDetectionThresholds.EndOfFiber = 20;
			shortPulseReferenceTrace.EventDetectionThresholds.Reflectance = -76;
			shortPulseReferenceTrace.EventDetectionThresholds.SpliceLoss = 0.02;
			eventAnalysis.Trace = shortPulseReferenceTrace;
			eventAnalysis.Analyse();

			double startPos;
			double endPos;
			// Only endPos is used: events starting before the end of the injection window are
			// skipped.
			double measuredInjectionLoss = MeasureInjectionLoss(shortPulseReferenceTrace, out startPos, out endPos);
			PhysicalEventCollection events = shortPulseReferenceTrace.PhysicalEvents;
			PhysicalEvent refA = null;
			PhysicalEvent refB = null;
			TraceMeasurements measurements = new TraceMeasurements();
			measurements.Trace = shortPulseReferenceTrace;
			double sectionLoss = 0;

			// refA is the last accepted reference event and refB the candidate; sectionLoss holds
			// the loss between them and is reset to 0 whenever a candidate is accepted.
			for (int pevent=0; pevent<events.Count; pevent++)
			{
				refB = events[pevent];
				// The 1 tolerance keeps an event that starts right at the window end.
				if(refB.CursorA<endPos-1)
					continue;
				// The first event past the window whose span from SubCursorA to CursorA exceeds 15
				// becomes the starting reference.
				if (refB.CursorA-refB.SubCursorA>15 && refA==null)
				{
					refA = refB;
					continue;
				}
				if (refA !=null)
				{
					// The last event is never evaluated as a candidate.
					if (pevent==events.Count-1)
					{
						break;  // break in thyristorical style because spe activated on fiber end reflection
					}
					// Candidates with less than 15 between SubCursorA and CursorA give too short a
					// section to measure and are skipped.
					if (refB.CursorA - refB.SubCursorA<15)
						continue;
					// Once the curve is within 5 of the RMS noise, later events cannot be
					// measured, so the walk ends with the current refA.
					if (refB.CurveLevel < ShortPulseReferenceTrace.RmsNoise + 5)
						break;
					// Candidates whose own lead-in section attenuates more than 0.02 are skipped
					// rather than used as a level reference.
					double localPhaseLoss = measurements.ComputeAttenuation(refB.SubCursorA, refB.CursorA);
					if (localPhaseLoss>0.02)
					{
						continue;
					}
					sectionLoss = measurements.ComputeSpliceLoss(refA.SubCursorA, refA.CursorA, refB.SubCursorA, refB.CursorB);
					// A loss larger than the expected second-stage loss marks the splitter; with a
					// lead-in span above 50 the walk stops there, otherwise the candidate is
					// ignored and the search continues from the same refA.
					if (sectionLoss>lossSecondStage)
					{
						if (refB.CursorA-refB.SubCursorA>50)
						{
							break;
						}
						else
						{
							continue;
						}
					}
					// Loss below the expected value means the event is a connector or splice, so
					// it becomes the new reference.
					refA = refB;
					sectionLoss = 0;
					continue;
				}
			}
			// If the last accepted candidate reset sectionLoss, the stored apparent loss is 0.
			PonObject.FirstStageSplitter.MeasuredApparentLoss = sectionLoss;

			// A true result still places the input at the last accepted refA, not at the event
			// that exceeded the loss.
			bool retval = (refA != null);
			if (retval)
			{
                PonObject.FirstStageSplitter.MeasuredInputPositionFromRbs = refA.CursorA;
			}
			return retval;
		}

		/// <summary>
		/// Earlier search strategy: for ratios above 5 it lets the end-of-fiber threshold mark the
		/// splitter, otherwise it takes the first lossy event at least 40 past the WDM output.
		/// </summary>
		public bool FindC1OnShortPulseReferenceTrace_OLD(bool loadTrace)
		{
			if (PonObject.ShortF1FiberLength)
			{
				return false;
			}

			if (loadTrace)
			{
                LoadShortPulseReferenceTrace();
			}
			double lossSecondStage = PonObject.FirstStageSplitter.MinimumLoss - 5 * Math.Log10(PonObject.FirstStageSplitter.Ratio);
			double lossSecondStageMax = PonObject.FirstStageSplitter.MaximumLoss - 5 * Math.Log10(PonObject.FirstStageSplitter.Ratio);
			EventAnalysis eventAnalysis = new EventAnalysis();
			// Setting the end-of-fiber threshold 1 below the expected second-stage loss makes the
			// splitter itself be reported as the fiber end.
			if (PonObject.FirstStageSplitter.Ratio>5)
			{
				shortPulseReferenceTrace.EventDetectionThresholds.EndOfFiber = lossSecondStage - 1;
			}
			else
			{
				shortPulseReferenceTrace.EventDetectionThresholds.EndOfFiber = 20;
			}
			shortPulseReferenceTrace.EventDetectionThresholds.Reflectance = -76;
			shortPulseReferenceTrace.EventDetectionThresholds.SpliceLoss = 0.02;
			eventAnalysis.Trace = shortPulseReferenceTrace;
			eventAnalysis.Analyse();

			if (PonObject.FirstStageSplitter.Ratio>5)
			{
				PhysicalEvent c1 = shortPulseReferenceTrace.EventTable.FiberEndEvent;
				ponObject.FirstStageSplitter.MeasuredInputPositionFromRbs = c1.Position;
				// The apparent loss is only trusted when the curve after the event is more than 6
				// above RMS noise; the position is stored either way.
				if (shortPulseReferenceTrace.GetCurveValue(c1.CursorB)>ShortPulseReferenceTrace.RmsNoise+6)
				{
					TraceMeasurements traceMeasurements = new TraceMeasurements();
					traceMeasurements.Trace = shortPulseReferenceTrace;
					PonObject.FirstStageSplitter.MeasuredApparentLoss = traceMeasurements.ComputeSpliceLoss(c1.SubCursorA, c1.CursorA, c1.CursorB, c1.SubCursorB);

					return true;
				}
				else
				{
					return false;
				}
			}

			// Events are visited in collection order and the first one that qualifies wins.
			foreach (PhysicalEvent reflectiveEvent in shortPulseReferenceTrace.PhysicalEvents)
			{
				if (reflectiveEvent.Position >= ponObject.WdmOutputPosition + 40 &&
					reflectiveEvent.Loss > lossSecondStage-0.5 )
				{
                    ponObject.FirstStageSplitter.MeasuredInputPositionFromRbs = reflectiveEvent.Position;
					ponObject.FirstStageSplitter.MeasuredApparentLoss = reflectiveEvent.Loss;
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Average trace level over the internal fiber span given by the calibration; CompareTraces
		/// and MeasureInjectionLoss use it as the level reference that the other measurements are
		/// subtracted from.
		/// </summary>
		private double MeasureInternalFiberCurveLevel(SinglePulseTrace trace, OtdrCalibration otdrCalibration)
		{
			int startIndex = 0;

			startIndex = trace.ConvertPositionToSampleIndex(otdrCalibration.InternalFiberStartPosition);			
			int stopIndex = trace.ConvertPositionToSampleIndex(otdrCalibration.InternalFiberStopPosition);			

			// RawSamples are scaled integers, so dividing by RawSamplesFactor brings the mean back
			// to curve-level units.
			return DspTools.Mean(trace.RawSamples, startIndex, stopIndex) / trace.RawSamplesFactor;
		}

		private double MeasureInjectionLoss( SinglePulseTrace trace )
		{
			double startPos;
			double endPos;
			return MeasureInjectionLoss(trace, out startPos, out endPos);
		}

		/// <summary>
		/// Picks an event-free window just after the WDM output, returns internal-fiber level minus
		/// the mean level in that window, and reports the window bounds through the out parameters.
		/// </summary>
		private double MeasureInjectionLoss( SinglePulseTrace trace, out double startPosition, out double stopPosition)
		{
			// Limit is 31 ns to tolerate rounding of a nominal 30 ns pulse.
			if (trace.Pulse > 31e-9)
			{
				throw new Exception("Pulse too long for injection loss measurement (max 30ns)");
			}

			double innerCurveLevel = MeasureInternalFiberCurveLevel(trace, ponObject.OffOtdrCalibration);
			PhysicalEventCollection physicalEvents = trace.PhysicalEvents;
			PhysicalEvent event1 = new PhysicalEvent();
			PhysicalEvent event2 = new PhysicalEvent();
			// Returned unchanged when no window is found, signalled by startIndex staying 0.
			double injectedCurveLevel = double.MaxValue;
			int startIndex = 0;
			int stopIndex = 0;
			startPosition = 0;
			stopPosition = 0;

			for (int evt = 0; evt < physicalEvents.Count; evt++)
			{
				event1 = physicalEvents[evt];
				if (evt >= physicalEvents.Count-1)
				{
					event2 =  null;
				}
				else
				{
					event2 = physicalEvents[evt + 1];
				}

				if (event2 == null)	// first event forced above WDM reflection or last reflection of the trace
				{
					// When no later event exists, the window is 40 long and starts 20 past
					// whichever is later, the event start or the WDM output.
					startPosition = Math.Max(event1.CursorA + 20, ponObject.WdmOutputPosition + 20);
					stopPosition = startPosition + 40;
					startIndex = trace.ConvertPositionToSampleIndex(startPosition);
					stopIndex = trace.ConvertPositionToSampleIndex(stopPosition);
					break;
				}
				else if (event1.CursorB < ponObject.WdmOutputPosition)	// second event above WDM reflection, need to look for other events
				{
					// Example: WDM at 1000, event1 ending at 980 and event2 starting at 1050 gives
					// the window 1005 to 1050, because 1050 is less than 1000 + 60.
					if (event2.CursorA > ponObject.WdmOutputPosition + 20) // next event but too far away
					{
						startPosition = ponObject.WdmOutputPosition + 5;
						startIndex = trace.ConvertPositionToSampleIndex(startPosition);
						stopPosition = Math.Min(ponObject.WdmOutputPosition + 60, event2.CursorA);
						stopIndex = trace.ConvertPositionToSampleIndex(stopPosition);

						break;
					}
				}
				else if (event2.CursorA - event1.CursorB < 15)	// first event was just after WDM and reflective event, search for splices and connectors,which are safe
				{
					// go through reflective events and timeout before next one
				}
				else	// inject above next reflective event 
				{
					// Reached only when event1 ends at or after the WDM output and the next event
					// is at least 15 away; the window fills the gap up to 40.
					startPosition = event1.CursorB;
					startIndex = event1.CursorBIndex;
					stopPosition = Math.Min(event1.CursorB + 40, event2.CursorA) ;
					stopIndex = trace.ConvertPositionToSampleIndex(stopPosition);
					break;
				}
			}
			// A window starting at sample 0 is treated as not found.
			if (startIndex > 0)
			{
				injectedCurveLevel = DspTools.Mean(trace.RawSamples, startIndex, stopIndex);
				injectedCurveLevel /= trace.RawSamplesFactor;
				injectedCurveLevel = innerCurveLevel - injectedCurveLevel;
			}
			return injectedCurveLevel;
		}

		/// <summary>
		/// Measures the current trace over the window found on the reference, so both injection
		/// levels describe the same fiber stretch.
		/// </summary>
		private double MeasureInjectionLoss(SinglePulseTrace trace, double startPosition, double stopPosition)
		{
			
			PhysicalEventCollection physicalEvents = trace.PhysicalEvents;
			double innerCurveLevel = MeasureInternalFiberCurveLevel(trace, ponObject.OffOtdrCalibration);
			
			int stopIndex = trace.ConvertPositionToSampleIndex(stopPosition);
			int startIndex = trace.ConvertPositionToSampleIndex(startPosition);
			
			// A new event in the current trace inside the window would bias the mean, so the
			// window is cut at the first event starting past WDM + 20 and before the stop.
			foreach (PhysicalEvent tevent in trace.PhysicalEvents)
			{
				if (tevent.CursorA> ponObject.WdmOutputPosition + 20 && tevent.CursorA<stopPosition)
				{
					stopIndex = trace.ConvertPositionToSampleIndex(tevent.CursorA);
					break;
				}
			}
			
			double injectedCurveLevel =  DspTools.Mean(trace.RawSamples, startIndex, stopIndex);
			injectedCurveLevel /= trace.RawSamplesFactor;
			injectedCurveLevel = innerCurveLevel - injectedCurveLevel;
			return injectedCurveLevel;
		}

		/// <summary>
		/// Resets the result fields on every call, so results from an earlier call never leak into
		/// this one.
		/// </summary>
		public void CompareTraces()
		{
			thresholdTriggeredPosition = double.MinValue;
			recoveryPosition = double.NaN;
			lastCompliantPosition = double.MinValue;
			tentativeFaultLocation = double.NaN;

			// FaultCorrelation works on the same Pon object and may set the MaxFaultPosition that
			// bounds the section walk below.
			FaultCorrelation fc = new FaultCorrelation();
			fc.PonObject = ponObject;
			fc.ComputeAllHrdStats();
			fc.IsolateFault();
			fc.FaultMaxPosition();

			// References are reloaded only when a file name is configured; otherwise the traces
			// already assigned are used.
			if(!String.IsNullOrEmpty(ponObject.ShortPulseTraceReferenceFilename))
			{
                LoadShortPulseReferenceTrace();
			}
			if (!String.IsNullOrEmpty(ponObject.LongPulseTraceReferenceFilename))
			{
                LoadLongPulseReferenceTrace();
			}
			AnalyseReferenceTraces(false, false);
			AnalyseTrace(shortPulseTrace);
			if (longPulseReferenceTrace != null)
			{
				AnalyseTrace(longPulseTrace);
			}
			Lsa lsa = new Lsa();

			SinglePulseTrace refTrace;
			SinglePulseTrace currentTrace;

			double innerCurveLevelRef = MeasureInternalFiberCurveLevel(shortPulseReferenceTrace, ponObject.OffOtdrCalibration);
			double innerCurveLevelCurrent = MeasureInternalFiberCurveLevel(shortPulseTrace, ponObject.OffOtdrCalibration);
			// Difference of internal-fiber levels between reference and current trace;
			// CompareFiberSection adds it to every trace difference so that a change in source
			// power is not read as a fault.
			traceInjectionAdjustment = innerCurveLevelRef - innerCurveLevelCurrent;
			// A change above 1.5 already at the internal fiber puts the fault at its start, and no
			// section comparison is done.
			if (traceInjectionAdjustment > 1.5)
			{
				// at the very least we know this pon is faulty and that the fault is located below 
				// the first stage splitter input connector.
				lastCompliantPosition = 0;
				tentativeFaultLocation = ponObject.OffOtdrCalibration.InternalFiberStartPosition;
				thresholdTriggeredPosition = ponObject.OffOtdrCalibration.InternalFiberStartPosition;

				ComputeFaultPositionInPonObject();

				return;
			}

			// The internal fiber itself is treated as compliant from here on.
			lastCompliantPosition = ponObject.OffOtdrCalibration.InternalFiberStopPosition;

			double injectionRefLevelStart;
			double injectionRefLevelEnd;
			double injectionCurrentLevelStart;
			double injectionCurrentLevelEnd;
			double injectedCurrentCurveLevel;
			double injectedRefCurveLevel = MeasureInjectionLoss(shortPulseReferenceTrace, out injectionRefLevelStart, out injectionRefLevelEnd);
			// The current trace is measured over the reference window so that the two levels are
			// directly comparable.
			injectedCurrentCurveLevel = MeasureInjectionLoss(shortPulseTrace, injectionRefLevelStart, injectionRefLevelEnd);

			// Same conversion as in AnalyseReferenceTraces, applied to the current level.
			if (PonObject.ShortF1FiberLength)
			{
				PonObject.CurrentLossToWdmOutput = injectedCurrentCurveLevel - PonObject.FirstStageSplitter.MinimumLoss +
					5 * Math.Log10(ponObject.FirstStageSplitter.Ratio); ;
			}
			else
			{
				PonObject.CurrentLossToWdmOutput = injectedCurrentCurveLevel;
			}
			
			// check for entry level problems at WDM
			if (Math.Abs(injectedCurrentCurveLevel - injectedRefCurveLevel) > .35)
			{
				// A change of more than 0.35 at injection places the trigger at the start of the
				// injection window, with the fault after the internal fiber.
				thresholdTriggeredPosition = injectionRefLevelStart;
				tentativeFaultLocation = lastCompliantPosition;
				ComputeFaultPositionInPonObject();

				return;
			}

			// Folding the injection difference into the adjustment makes the later section
			// differences relative to the level at the WDM output.
			traceInjectionAdjustment += injectedCurrentCurveLevel - injectedRefCurveLevel;

            // Sections are judged from the start of the injection window onwards.
            lastCompliantPosition = injectionRefLevelStart;
				// Short-pulse pass first, then long-pulse; the long-pulse pass runs only if the
				// short pass found no recovery position.
				for (int traceSelector = 0; traceSelector < 2; traceSelector++)
				{
					if (!double.IsNaN(recoveryPosition))
					{
						break;
					}
					double localThresholdLimit;
					// Reset per pass; being passed by ref, it drops to 0.6 after a trigger and
					// keeps that value for the remaining sections of the same pass.
					double localThresholdFactor = 1;
					double maxAvgPulseWidthRatio;
					switch (traceSelector)
					{
						case 0:
							refTrace = shortPulseReferenceTrace;
							currentTrace = shortPulseTrace;
							localThresholdLimit = 0.2;
							maxAvgPulseWidthRatio = 5;
							break;

						case 1:
							refTrace = longPulseReferenceTrace;
							currentTrace = longPulseTrace;
							localThresholdLimit = 0.7;
							maxAvgPulseWidthRatio = 10;
							break;

						default:
							refTrace = shortPulseReferenceTrace;
							currentTrace = shortPulseTrace;
							localThresholdLimit = 0.5;
							maxAvgPulseWidthRatio = 10;
							break;
					}

					PhysicalEventCollection physicalEvents = refTrace.PhysicalEvents;

					// Each section spans the gap between consecutive reference events, from the
					// end of one to the start of the next.
					for (int evt = 0; evt < physicalEvents.Count - 1; evt++)
					{
						PhysicalEvent event1 = physicalEvents[evt];
						PhysicalEvent event2 = physicalEvents[evt + 1];
						// MaxFaultPosition clips the section, so sections beyond a known fault
						// bound are never compared.
						double maxPosition = Math.Min(event2.CursorA, ponObject.MaxFaultPosition);

						// A section shorter than 5 after clipping ends the pass, since all later
						// sections lie further out.
						if (maxPosition < event1.CursorB + minimumSectionLength)
						{
							break;
						}

						int maxPosIndex = refTrace.ConvertPositionToSampleIndex(maxPosition);

						// Sections ending inside the injection window are already covered by the
						// injection check.
						if (maxPosition < injectionRefLevelEnd) 
						{
							continue;
						}

						// Distance covered by one pulse width; a section whose end lies within two
						// of these of the last compliant position ends the pass.
						double riseTime = refTrace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(refTrace.Pulse);
						if (maxPosition - (2*riseTime) < lastCompliantPosition)
						{
							break;
						}

						double sectionLength = maxPosition - event1.CursorB;
						long sectionLengthSampled = maxPosIndex - event1.CursorBIndex;
						
						double targetSnr = targetTraceCompareSnr;
					
						// Long sections (over 100) are only compared when their attenuation is at
						// most 0.001; others are skipped.
						if (sectionLength > 100)
						{
							TraceMeasurements traceMeasures = new TraceMeasurements();
							traceMeasures.Trace = refTrace;
							double sectionLoss = traceMeasures.ComputeAttenuation(event1.CursorB, maxPosition);
							if (sectionLoss > .001)
							{
								continue;
							}

						}

						if (sectionLength > minimumSectionLength)
						{
							double thresholdSample;
							double thresholdTest = CompareFiberSection(refTrace, currentTrace, event1.CursorB, maxPosition, targetSnr, 
								out thresholdSample, ref localThresholdFactor, localThresholdLimit, maxAvgPulseWidthRatio);

							// The out threshold exceeds the limit when CompareFiberSection gave up
							// for lack of SNR, so further sections would fare no better.
							if (thresholdSample > localThresholdLimit || !double.IsNaN(recoveryPosition))
							{
								break;
							}
						}						
					}					
				}							

			// Runs on the normal path; the early exits call it themselves.
			ComputeFaultPositionInPonObject();
		}

		/// <summary>
		/// Publishes the result: with a positive trigger position, the last compliant position
		/// becomes FaultPosition and the trigger caps MaxFaultPosition; otherwise FaultPosition is
		/// set to double.MinValue.
		/// </summary>
		private void ComputeFaultPositionInPonObject()
		{
			if (thresholdTriggeredPosition > 0)
			{
				ponObject.FaultPosition = lastCompliantPosition;
				ponObject.MaxFaultPosition = Math.Min(thresholdTriggeredPosition, ponObject.MaxFaultPosition);
			}
			else
			{
				ponObject.FaultPosition = double.MinValue;
			}
		}

		/// <summary>
		/// Second search run after CompareTraces when it found no trigger: it compares the whole
		/// span from WDM + 20 to MaxFaultPosition with a lower SNR target (200) and wider
		/// thresholds.
		/// </summary>
		public void LastChanceFaultLocalisation()
		{
			// NaN means CompareTraces has not run; a positive trigger means the fault is already
			// located.
			if (double.IsNaN(traceInjectionAdjustment) || thresholdTriggeredPosition > 0)
			{
				return;
			}

			SinglePulseTrace refTrace;
			SinglePulseTrace currentTrace;

			refTrace = shortPulseReferenceTrace;
			currentTrace = shortPulseTrace;
			double threshold;
			// Short-pulse pass: factor 2, limit 0.35 and at most 4 pulse widths averaged.
			double thresholdFactor = 2;
			CompareFiberSection(refTrace, currentTrace, ponObject.WdmOutputPosition + 20, ponObject.MaxFaultPosition,
				200, out threshold, ref thresholdFactor, .35, 4);

			ComputeFaultPositionInPonObject();

			if (thresholdTriggeredPosition > 0)
			{
				return;
			}

			// The long-pulse pass starts again from factor 3 even if the short pass lowered it.
			thresholdFactor = 3;
			refTrace = longPulseReferenceTrace;
			currentTrace = longPulseTrace;
			CompareFiberSection(refTrace, currentTrace, ponObject.WdmOutputPosition + 20, ponObject.MaxFaultPosition,
				200, out threshold, ref thresholdFactor, .7, 5);

			ComputeFaultPositionInPonObject();
		}

		/// <summary>
		/// Slides an averaging window one sample at a time from startPosition and compares
		/// reference and current levels in dB against a noise-derived threshold. It sets
		/// thresholdTriggeredPosition at the first window that differs, then the first compliant
		/// window beyond it as recoveryPosition. It stops when the threshold exceeds
		/// thresholdLimit, the window overruns the section, or the section end is reached.
		/// </summary>
		private double CompareFiberSection( SinglePulseTrace refTrace, SinglePulseTrace currentTrace, 
			double startPosition, double stopPosition, double snrTarget, out double threshold, 
			ref double thresholdFactor, double thresholdLimit, double maxAvgPulseWidthRatio)
		{
			AcquisitionData hrdAcqDataRef = refTrace.AcquisitionDataAtInjection;
			AcquisitionData hrdAcqDataCurrent = currentTrace.AcquisitionDataAtInjection;
			int endIndex;
			// Section length converted to a sample count: distance to time of flight divided by
			// DeltaT, rounded.
			int maxNbPtsToAverage = (int)(refTrace.PhysicalFiberCharacteristics[0].ConvertDistanceToTimeOfFlight(stopPosition - startPosition) / hrdAcqDataRef.DeltaT + 0.5);
			int acqDataStartIndex = ComputeAcqDataSampleIndexFromPosition(refTrace, hrdAcqDataRef, startPosition);
			bool endPositionReached = false;
			int acqDataEndIndex = ComputeAcqDataSampleIndexFromPosition(refTrace, hrdAcqDataRef, stopPosition);

			threshold = 0;

			// Exits only through the returns below; every pass advances acqDataStartIndex by one.
			while (true)
			{
				double snr = snrTarget;
				// Both traces may be stitched from several acquisitions, so the acquisition
				// covering the current index is chosen before sampling.
				SelectAppropriateAcqData(refTrace, ref hrdAcqDataRef, acqDataStartIndex);
				SelectAppropriateAcqData(currentTrace, ref hrdAcqDataCurrent, acqDataStartIndex);

				// Number of acquisition samples spanning maxAvgPulseWidthRatio pulse widths,
				// taking the sample spacing as BaseClockPeriod × decimation / NumberOfPhases; it
				// caps the averaging length.
				int maxPulseWidthAverage= (int)(maxAvgPulseWidthRatio * hrdAcqDataRef.NominalPulseWidth * hrdAcqDataRef.NumberOfPhases /
					(hrdAcqDataRef.BaseClockPeriod * hrdAcqDataRef.NumberOfAddedSamplesDecimation) + 0.5);
				// Returns the window length and, through snr, the SNR that length achieves.
				int nbPtsToAverage = ComputeRequiredAverageLength(hrdAcqDataRef, acqDataStartIndex, ref snr, maxPulseWidthAverage);
				
				endIndex = acqDataStartIndex + nbPtsToAverage - 1;

                // If reaching the SNR needs more points than the whole section, the whole section
                // is averaged once, and the SNR is scaled down to what maxNbPtsToAverage points
                // give; e.g. 100 needed against 25 available halves it.
                if (nbPtsToAverage > maxNbPtsToAverage)
                {
                    endIndex = acqDataEndIndex;
                    snr = snr / Math.Sqrt((double)nbPtsToAverage / (double)maxNbPtsToAverage);
					endPositionReached = true;
                }
                else if (acqDataStartIndex + nbPtsToAverage - 1 > acqDataEndIndex)
                {
					// When the window fits the section but runs past its end, the section is
					// finished.
					return double.NaN;
                }

				double normalizationFactorRef, normalizationFactor;
				// Levels are linear and normalised so that acquisitions with different averaging
				// or stitch gain compare directly.
				double curveLevelRef = ComputeNormalizedLinearCurveLevel(hrdAcqDataRef, acqDataStartIndex, endIndex, out normalizationFactorRef);
				double curveLevelCurrent = ComputeNormalizedLinearCurveLevel(hrdAcqDataCurrent, acqDataStartIndex, endIndex, out normalizationFactor);

				// Five times log10 gives one-way dB from the linear ratio; a ratio of 0.9 gives
				// about -0.23 before the injection adjustment is added.
				double curveDif = 5*Math.Log10(curveLevelCurrent/curveLevelRef) + traceInjectionAdjustment;
				
				// Example: SNR 350 gives a base threshold at the 0.15 floor; SNR 50 gives about
				// 0.34, which times factor 1 already exceeds the 0.2 short-pulse limit.
				threshold = ComputeDbThresholdFromBothSnr(snr, snr) * thresholdFactor;

				// A threshold above the limit means the trace is too noisy here for a meaningful
				// comparison.
				if (threshold > thresholdLimit)
				{
					return double.NaN;
				}

				if (Math.Abs(curveDif) > threshold)
				{
					// Only the first deviating window sets the trigger; it is placed at the window
					// end.
					if (thresholdTriggeredPosition < 0)
					{
						thresholdTriggeredPosition = ComputePositionFromAcqDataSample(refTrace, hrdAcqDataRef, endIndex);
						// Written through ref, so the caller and all later windows use the lower
						// factor, making the recovery test stricter.
						thresholdFactor = .6;	// when we lower the threshold, we want to adjust the recovery position as well
					}
				}
				else
				{
					if (thresholdTriggeredPosition < 0)
					{
						// Before a trigger, each compliant window moves the last compliant
						// position to the window centre.
						lastCompliantPosition = ComputePositionFromAcqDataSample(refTrace, hrdAcqDataRef, (acqDataStartIndex + endIndex)/2);
					}
					else if (double.IsNaN(recoveryPosition))
					{
						// A compliant window after the trigger counts as recovery only if its
						// centre lies beyond the trigger position.
						double checkRecoveryPosition = ComputePositionFromAcqDataSample(refTrace, hrdAcqDataRef, (acqDataStartIndex + endIndex)/2);

						if (checkRecoveryPosition > thresholdTriggeredPosition)
						{
							recoveryPosition = checkRecoveryPosition;
						}
					}
					else
					{
						// Recovery already found, so the comparison ends.
						return double.NaN;
					}

				}
				// The whole-section window is evaluated exactly once.
				if (endPositionReached)
				{
					return double.NaN;
				}
				
				acqDataStartIndex++;
			}
		}
		
		/// <summary>
		/// Mean of the summed samples over the window, divided by decimation × averages and
		/// multiplied by the stitch gain; e.g. mean 8000, decimation 4, averages 1000, gain 2 gives
		/// 4.
		/// </summary>
		private double ComputeNormalizedLinearCurveLevel(AcquisitionData acqData, int startIndex, int stopIndex, out double normalizationFactor)
		{
			double curveLevel;
			if (startIndex == stopIndex)
				curveLevel = acqData.SummedSamples[startIndex];
			else
				curveLevel = DspTools.Mean(acqData.SummedSamples, startIndex, stopIndex);
			// Operator order gives gain / (decimation × averages).
			normalizationFactor = 1.0 / (acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages) * acqData.NormalizationGainAppliedForStitch;
			return curveLevel * normalizationFactor; 
		}

		/// <summary>
		/// Aligns the acquisition array and the trace's raw samples at their last sample: with
		/// 12000 summed and 10000 raw samples, raw index 500 maps to 2500.
		/// </summary>
		private int ComputeAcqDataSampleIndexFromPosition(SinglePulseTrace trace, AcquisitionData acqData, double position)
		{
			int sampleOffset = acqData.SummedSamples.Length - trace.RawSamples.Length;
			return trace.ConvertPositionToSampleIndex(position) + sampleOffset;
		}

		private double ComputePositionFromAcqDataSample(SinglePulseTrace trace, AcquisitionData acqData, int index)
		{
			int sampleOffset = acqData.SummedSamples.Length - trace.RawSamples.Length;
			return trace.ConvertSampleIndexToPosition(index - sampleOffset);
		}

        private double ComputeAcqDataSampleTimeOfFlightFromPosition(SinglePulseTrace trace, AcquisitionData acqData, double position)
        {
			return ComputeAcqDataSampleIndexFromPosition(trace, acqData, position) * acqData.DeltaT + acqData.RangeStart;
        }

		/// <summary>
		/// Past the used portion of the current acquisition, the acquisition is replaced by the one
		/// the trace reports for the index shifted back by the samples up to the output connector.
		/// </summary>
		private void SelectAppropriateAcqData(SinglePulseTrace trace, ref AcquisitionData acqData, int startIndex)
		{
			if ((startIndex * acqData.DeltaT + acqData.RangeStart) > acqData.UsedPortionEnd)
			{
				int sampleShift = (int)((acqData.TimeToOutputConnector - acqData.RangeStart) / acqData.DeltaT + 0.5);
				startIndex -= sampleShift;
				acqData = trace.FindAcquisitionDataForSampleIndex(startIndex);
			}
		}

		private static bool IsEquivalent(double value1, double value2, double epsilon)
		{
			return (value1 >= value2 - epsilon) && (value1 <= value2 + epsilon);
		}

		private double ComputeDbThresholdFromBothSnr(double snr1, double snr2)
		{
			return ComputeDbThresholdFromBothSnr(snr1, snr2, 6);	// should be sigma but rms noise is about sigma/3
		}
		/// <summary>
		/// Combined relative noise of both traces, sqrt((σ/snr1)² + (σ/snr2)²), converted to a
		/// one-way dB step with 5·log10(1 + x) and floored at highSNRMinimumThresholddB.
		/// </summary>
		private double ComputeDbThresholdFromBothSnr( double snr1, double snr2, double sigma )
		{
			double snrFactor = Math.Sqrt(Math.Pow(sigma/snr1, 2) + Math.Pow(sigma/snr2, 2));
			return Math.Max(5 * Math.Log10(snrFactor+1 ), highSNRMinimumThresholddB);
		}

		private int ComputeRequiredAverageLength(AcquisitionData acqData, int acqDataSampleIndex, ref double snr)
		{
			int maxNbPtsToAverage = (int)(10 * acqData.NominalPulseWidth * acqData.NumberOfPhases /
						(acqData.BaseClockPeriod * acqData.NumberOfAddedSamplesDecimation));
			return ComputeRequiredAverageLength(acqData, acqDataSampleIndex, ref snr, maxNbPtsToAverage);
		}
		/// <summary>
		/// Finds how many samples must be averaged to reach the SNR passed in and returns, through
		/// snr, the SNR actually reached; averaging n points is assumed to raise SNR by sqrt(n).
		/// </summary>
		private int ComputeRequiredAverageLength(AcquisitionData acqData, int acqDataSampleIndex, ref double snr, int maxNbPtsToAverage)
		{
			double snrTarget = snr;

			// SNR of the single sample at the index, raised to at least 1 before it is used as a
			// divisor.
			snr = acqData.SummedSamples[acqDataSampleIndex] / acqData.UnfilteredRawDataRmsNoise;
			snr = Math.Max(snr, 1);
			if (snr<snrTarget)
			{
				double snrNearFactor = 1;
				// Example: sample SNR 35 against target 350 needs (350/35)² = 100 points, then
				// clamped between 2 and maxNbPtsToAverage.
				int nbPtsToAverage = (int)(Math.Pow(snrTarget/(snrNearFactor*snr), 2)+0.5);
				nbPtsToAverage = Math.Max(2, nbPtsToAverage);
				nbPtsToAverage = Math.Min(maxNbPtsToAverage, nbPtsToAverage);
				// With a cap of 40 instead of 100, the SNR reached is 35·sqrt(40) ≈ 221, below
				// target, which raises the threshold computed from it.
				snr = snr * Math.Sqrt(nbPtsToAverage) * snrNearFactor;
				return nbPtsToAverage;
			}
			else
			{
				// A single sample already meets the target; snr keeps the single-sample value,
				// which is higher than the target.
				return 1;
			}
		}

		private double ComputeSnrForAveragedSection( AcquisitionData acqData, double rawCurveLevel, int numberOfAveragedPpoints )
		{
			double nearFarFactor = 2;
			if (numberOfAveragedPpoints < 1)
			{
				numberOfAveragedPpoints = 1;
			}

			double snr = rawCurveLevel / (double)acqData.UnfilteredRawDataRmsNoise;
			return snr * Math.Sqrt(numberOfAveragedPpoints) * nearFarFactor;
		}
		
		#endregion public_methods
	}
}
