/*
 * Merges an A-to-B and a B-to-A distributed PMD measurement of one link into a single
 * bidirectional PmdTrace. CreateBidirectionalPmdTrace runs a fixed sequence of steps. It checks
 * that both traces share a sampling period, computes any missing raw PMD curve and copies
 * acquisition metadata into a new trace. It then settles the link length, copies and mirrors the
 * two OTDR traces and merges their event tables. Finally it estimates the total PMD, picks a
 * stitching point and joins the two cumulative PMD curves. The steps pass state through fields
 * rather than parameters, so each step relies on earlier ones having set the source traces, the
 * merged trace, linkLength, linkTotalPmd and stitchedCurveSize.
 */
using System;
using System.Linq;
using Ralsanex.Otdr.Pmd;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing {
	/// <summary>
	/// Per-merge state lives in fields, so one instance serves one merge at a time. LinkLength and
	/// LinkTotalPmd carry over between merges unless Initialize resets them.
	/// </summary>
	public class DistributedPmdBidirectionalMerge {

		#region Private members
		/// <summary>
		/// The merged output trace, created by MergeBidirTraceInformation. Later steps use it for
		/// position-to-sample conversion, so it must exist before StoresOtdrTraces and the event
		/// merge run.
		/// </summary>
		private PmdTrace			pmdTrace;
		/// <summary>
		/// Source traces captured by CreateBidirectionalPmdTrace. The B-to-A one is read in its own
		/// direction and mirrored about linkLength wherever it is combined with A-to-B data.
		/// </summary>
		private PmdTrace			pmdTraceAToB;
		private PmdTrace			pmdTraceBToA;

		/// <summary>
		/// Link length, in the same units as event positions. NaN or a non-positive value makes
		/// GetLinkLength derive it from the traces; a positive value is reused unchanged.
		/// </summary>
		private double				linkLength;
		/// <summary>
		/// Total link PMD. NaN or a non-positive value makes GetTotalPMD estimate it from the
		/// overlap of both curves; a positive value is taken as is.
		/// </summary>
		private double				linkTotalPmd;

		/// <summary>
		/// Sample count of the stitched curves. BuildPmdTrace sets it before DoPMDCurveStitching
		/// sizes its arrays from it.
		/// </summary>
		private int					stitchedCurveSize;
		#endregion

		/// <summary>
		/// Both values start as NaN, so the first merge derives them from the traces.
		/// </summary>
		public DistributedPmdBidirectionalMerge() {
			linkLength		= double.NaN;
			linkTotalPmd	= double.NaN;
		}

		#region Public methods
		/// <summary>
		/// A positive value set before CreateBidirectionalPmdTrace bypasses the fiber-end
		/// comparison in GetLinkLength. After a merge it holds the length that was used.
		/// </summary>
		public double LinkLength {
			get {
				return linkLength;
			}
			set {
				linkLength = value;
			}
		}

		/// <summary>
		/// A positive value set before a merge skips the overlap estimate in GetTotalPMD. After a
		/// merge it holds the total that drove the stitching.
		/// </summary>
		public double LinkTotalPmd {
			get {
				return linkTotalPmd;
			}
			set {
				linkTotalPmd = value;
			}
		}

		/// <summary>
		/// Call this between merges when length and total should be derived again. A merge leaves
		/// both fields set, and the next merge reuses positive values.
		/// </summary>
		public void Initialize() {
			linkLength		= double.NaN;
			linkTotalPmd	= double.NaN;
		}

		#region Tolerance and verification tools
		/// <summary>
		/// The tolerance scales with the reference: for reference 10 and tolerance 1e-3, any value
		/// within 0.01 passes. A zero reference accepts only an exact match, and NaN on either side
		/// fails.
		/// </summary>
		private bool IsWithinRelativeTolerance(double value, double referenceValue, double relativeTolerance) {
			return Math.Abs(value - referenceValue) <= Math.Abs(referenceValue * relativeTolerance);
		}

		/// <summary>
		/// The sign of the tolerance is ignored. The event merge uses 10 position units and the
		/// link-length check uses 100.
		/// </summary>
		private bool IsWithinAbsoluteTolerance(double value, double referenceValue, double absoluteTolerance) {
			return Math.Abs(value - referenceValue) <= Math.Abs(absoluteTolerance);
		}

		/// <summary>
		/// The second argument is the reference, so the 0.1% band is taken from value2.
		/// </summary>
		private bool CompareValue(double value1, double value2) {
			return IsWithinRelativeTolerance(value1, value2, 1e-3);
		}

		/// <summary>
		/// Only the sampling periods are compared. A-to-B's DeltaT must lie within 0.1% of
		/// B-to-A's, because later steps pair samples index by index across the two traces.
		/// </summary>
		private void CheckTraceCompatibility() {

			// Compare traces sampling period
			if(!CompareValue(pmdTraceAToB.DeltaT, pmdTraceBToA.DeltaT))
				throw new UnmatchedSpatialResolutionException();
		}

		/// <summary>
		/// A trace whose RawPmdCurve is still null gets a full DistributedPmdAnalysis pass.
		/// Total-PMD evaluation and stitching read raw curves and statuses from both traces, so
		/// both need them. Traces that already have a raw curve are left as they are.
		/// </summary>
		private void UpdatePmdTraceObject(PmdTrace pmdTrace) {
			if(pmdTrace.RawPmdCurve == null) {
				DistributedPmdAnalysis dpmdAnalysis		= new DistributedPmdAnalysis();
				dpmdAnalysis.PmdTrace	= pmdTrace;
				dpmdAnalysis.BuildFinalPMDCurve();
			}
		}
		#endregion

		/// <summary>
		/// Can throw UnmatchedSpatialResolutionException, UnableToEvaluateLinkLengthException,
		/// UnableToEvaluateLinkPmdException, or InvalidDataException from FindPMDLevel. The inputs
		/// may be analysed in place by UpdatePmdTraceObject. Their OTDR traces and events are
		/// cloned before being changed. The returned object is the one also kept in the pmdTrace
		/// field.
		/// </summary>
		public PmdTrace CreateBidirectionalPmdTrace(PmdTrace pmdTrace1, PmdTrace pmdTrace2, double maxPmd) {
			// Kept in fields because every later step reads them from there.
			pmdTraceAToB	= pmdTrace1;
			pmdTraceBToA	= pmdTrace2;

			// Check compatibility
			CheckTraceCompatibility();

			// In case PMD was not evaluated previously, it needs to be evaluated now
			UpdatePmdTraceObject(pmdTraceAToB);
			UpdatePmdTraceObject(pmdTraceBToA);

			// Creates the PMD trace
			pmdTrace = MergeBidirTraceInformation(pmdTraceAToB, pmdTraceBToA);

			// Must run after the merged trace exists and before StoresOtdrTraces, whose padding
			// and event mirroring both use linkLength.
			linkLength = GetLinkLength();

			StoresOtdrTraces();

			// Computes the total PMD (throwing if that fails) and replaces the merged trace's raw
			// curves with the stitched ones.
			BuildPmdTrace();

			return pmdTrace;
		}

		/// <summary>
		/// Builds a fresh trace from A-to-B metadata, cloning the object-valued parts. Where both
		/// directions matter, it keeps the wider extent: lowest start, highest stop, largest range
		/// and larger counts, so merged arrays can hold either direction's data. OtdrTraces is not
		/// filled here; StoresOtdrTraces appends to it afterwards.
		/// </summary>
		private PmdTrace MergeBidirTraceInformation(PmdTrace pmdTraceAToB, PmdTrace pmdTraceBToA) {
			PmdTrace mergedTrace	= new PmdTrace();

			mergedTrace.CableInformation			= (CableInformation)pmdTraceAToB.CableInformation.Clone();
			mergedTrace.Comment						= pmdTraceAToB.Comment;
			mergedTrace.DateTime					= pmdTraceAToB.DateTime;
			mergedTrace.Duration					= pmdTraceAToB.Duration;
			mergedTrace.FiberInformation			= (FiberInformation)pmdTraceAToB.FiberInformation.Clone();
			mergedTrace.JobInformation				= (JobInformation)pmdTraceAToB.JobInformation.Clone();
			mergedTrace.Link						= pmdTraceAToB.Link;
			mergedTrace.OperatorA					= pmdTraceAToB.OperatorA;
			mergedTrace.OperatorB					= pmdTraceAToB.OperatorB;
			mergedTrace.SoftwareVersions			= (AssemblyInformationCollection)pmdTraceAToB.SoftwareVersions.Clone();
			mergedTrace.State						= pmdTraceAToB.State;
			mergedTrace.UnitA						= (UnitInformation)pmdTraceAToB.UnitA.Clone();
			mergedTrace.FiberCouplingType			= pmdTraceAToB.FiberCouplingType;
			// Frequency spans are united: 190.0–195.0 and 191.0–196.0 give 190.0–196.0.
			mergedTrace.FrequencyStart				= Math.Min(pmdTraceAToB.FrequencyStart, pmdTraceBToA.FrequencyStart);
			mergedTrace.FrequencyStop				= Math.Max(pmdTraceAToB.FrequencyStop, pmdTraceBToA.FrequencyStop);
			mergedTrace.SettingFrequencyStart		= Math.Min(pmdTraceAToB.SettingFrequencyStart, pmdTraceBToA.SettingFrequencyStart);
			mergedTrace.SettingFrequencyStop		= Math.Max(pmdTraceAToB.SettingFrequencyStop, pmdTraceBToA.SettingFrequencyStop);
			mergedTrace.OtdrTracesAcquisitions		= (SopAcquisitionCollection)pmdTraceAToB.OtdrTracesAcquisitions.Clone();
			mergedTrace.Thresholds					= pmdTraceAToB.Thresholds;
			mergedTrace.PhysicalFiberCharacteristic	= (PhysicalFiberCharacteristics)pmdTraceAToB.PhysicalFiberCharacteristic.Clone();
			mergedTrace.TbfTemperature				= pmdTraceAToB.TbfTemperature;
			mergedTrace.ModuleTemperature			= pmdTraceAToB.ModuleTemperature;
			mergedTrace.ApdTemperature				= pmdTraceAToB.ApdTemperature;
			mergedTrace.PbsRelativeGain				= pmdTraceAToB.PbsRelativeGain;
			mergedTrace.Bandwidth					= pmdTraceAToB.Bandwidth;
			mergedTrace.BaseClockPeriod				= pmdTraceAToB.BaseClockPeriod;
			mergedTrace.BaseSumBits					= pmdTraceAToB.BaseSumBits;
			mergedTrace.Pulse						= pmdTraceAToB.Pulse;
			mergedTrace.GainMode					= pmdTraceAToB.GainMode;
			mergedTrace.InternalModuleReflection	= pmdTraceAToB.InternalModuleReflection;
			mergedTrace.NormalizationExponent		= pmdTraceAToB.NormalizationExponent;
			mergedTrace.NumberOfPhases				= pmdTraceAToB.NumberOfPhases;
			mergedTrace.NumberOfAddedSamplesDecimation = pmdTraceAToB.NumberOfAddedSamplesDecimation;
			mergedTrace.PulseSamplingDelay			= pmdTraceAToB.PulseSamplingDelay;
			mergedTrace.RangeStart					= pmdTraceAToB.RangeStart;
			mergedTrace.RangeEnd					= pmdTraceAToB.RangeEnd;
			mergedTrace.RepetitionPeriod			= pmdTraceAToB.RepetitionPeriod;
			mergedTrace.TimeFromLaserToOutputConnector = pmdTraceAToB.TimeFromLaserToOutputConnector;
			mergedTrace.TimeToOutputConnector		= pmdTraceAToB.TimeToOutputConnector;
			mergedTrace.TimeToOutputConnectorPy		= pmdTraceAToB.TimeToOutputConnectorPy;
			mergedTrace.NumberOfSop					= Math.Max(pmdTraceAToB.NumberOfSop, pmdTraceBToA.NumberOfSop); // Should be equal
			mergedTrace.TypicalApdGain				= pmdTraceAToB.TypicalApdGain;
			mergedTrace.TypicalAnalogGain			= pmdTraceAToB.TypicalAnalogGain;
			mergedTrace.PmdOffset					= pmdTraceAToB.PmdOffset;
			mergedTrace.SourceStretchConsign		= pmdTraceAToB.SourceStretchConsign;
			mergedTrace.NumberOfFrequencyScale		= Math.Max(pmdTraceAToB.NumberOfFrequencyScale, pmdTraceBToA.NumberOfFrequencyScale); // Should be equal
			mergedTrace.FrequencyScaleRatio			= pmdTraceAToB.FrequencyScaleRatio; // Should be equal
			mergedTrace.NumberOfAverages			= Math.Max(pmdTraceAToB.NumberOfAverages, pmdTraceBToA.NumberOfAverages); // Should be equal
			mergedTrace.SourceStretchAcquisitionRecipe = null; // Impacts 4x more the file size once exported
			mergedTrace.LaserBandwidthC0			= pmdTraceAToB.LaserBandwidthC0;
			mergedTrace.LaserBandwidthC1			= pmdTraceAToB.LaserBandwidthC1;
			mergedTrace.LaserBandwidthC2			= pmdTraceAToB.LaserBandwidthC2;
			mergedTrace.PmdScale					= Math.Max(pmdTraceAToB.PmdScale, pmdTraceBToA.PmdScale); // Should be equal
			mergedTrace.AcquisitionRecipeType		= pmdTraceAToB.AcquisitionRecipeType;
			mergedTrace.Sensitivity					= pmdTraceAToB.Sensitivity;
			mergedTrace.AccuracyLevel				= pmdTraceAToB.AccuracyLevel;
			mergedTrace.NumberOfCompletedSop		= Math.Max(pmdTraceAToB.NumberOfCompletedSop, pmdTraceBToA.NumberOfCompletedSop); // Impacted by missing data in either trace
			mergedTrace.Range						= Math.Max(pmdTraceAToB.Range, pmdTraceBToA.Range); // Note: Should be ok to use Max to set array limits
			mergedTrace.CalibratedPbsRelativeGain	= pmdTraceAToB.CalibratedPbsRelativeGain;
			// The smaller of the two PMD resolutions is kept.
			mergedTrace.PmdResolution				= Math.Min(pmdTraceAToB.PmdResolution, pmdTraceBToA.PmdResolution);
			mergedTrace.SpatialFilterLength			= pmdTraceAToB.SpatialFilterLength;

			// DoPMDCurveStitching sets this flag again on the same trace.
			mergedTrace.BidirMeasurement			= true;

			return mergedTrace;
		}

		/// <summary>
		/// Copies each direction's first OTDR trace into the merged trace at indices 0 and 1. Both
		/// copies are padded to one shared length, so sample i refers to the same point in each.
		/// The event merge comes last because MergeEventTables clamps the end event to the padded
		/// length of OTDR trace 0.
		/// </summary>
		private void StoresOtdrTraces() {
			// adjusted the length of the otdr trace according to the final trace
			// first trace (A-B)
			int traceAToBSampleCount	= Math.Max(pmdTraceAToB.OtdrTraces[0].Samples.Length, pmdTraceBToA.OtdrTraces[0].Samples.Length);
			// The length is the larger of the link's sample span and the longer source trace, plus
			// the index of position 100 as a margin. The span is the end index minus the merged
			// trace's index of position 0, plus one. Example: link end at 5000, position 0 at 20,
			// longer trace 4800 samples and position 100 at index 50 give max(4981, 4800) + 50 =
			// 5031.
			int adjustedLength			= Math.Max(pmdTraceAToB.ConvertPositionToSampleIndex(linkLength) - pmdTrace.ConvertPositionToSampleIndex(0.0) + 1, traceAToBSampleCount) + pmdTrace.ConvertPositionToSampleIndex(100.0);

			// Padding replaces the clone's arrays, leaving the A-to-B source arrays untouched.
			pmdTrace.OtdrTraces.Add((SinglePulseTrace)pmdTraceAToB.OtdrTraces[0].Clone());
			pmdTrace.OtdrTraces[0].Samples				= AdjustOtdrTraceLength(pmdTrace.OtdrTraces[0].Samples, adjustedLength, false);
			pmdTrace.OtdrTraces[0].RawSamples			= AdjustOtdrTraceLength(pmdTrace.OtdrTraces[0].RawSamples, adjustedLength, false);

			// second trace (B-A);
			pmdTrace.OtdrTraces.Add((SinglePulseTrace)pmdTraceBToA.OtdrTraces[0].Clone());
			// With revert set, the B-to-A samples are written back to front at the end of the
			// array. Its first acquired sample lands at the last index, so it reads from end A
			// like trace 0.
			pmdTrace.OtdrTraces[1].Samples				= AdjustOtdrTraceLength(pmdTrace.OtdrTraces[1].Samples, adjustedLength, true);
			pmdTrace.OtdrTraces[1].RawSamples			= AdjustOtdrTraceLength(pmdTrace.OtdrTraces[1].RawSamples, adjustedLength, true);

			// Event table merged
			EventCollection mergedTable					= MergeEventTables(pmdTraceAToB.OtdrTraces[0], pmdTraceBToA.OtdrTraces[0]);

			// Trace 0 gets the merged table in A-to-B positions. Trace 1 gets the same events
			// mirrored about linkLength and in reverse order, as seen from end B.
			pmdTrace.OtdrTraces[0].EventTable			= mergedTable;
			pmdTrace.OtdrTraces[1].EventTable			= RevertEventTablePositions(mergedTable);
		}

		/// <summary>
		/// Walks the A-to-B table forward from its first entry and the B-to-A table backward from
		/// its last. Once B-to-A positions are mirrored as linkLength minus position, both walks
		/// move from end A toward end B. Each pass adds the nearer pending event, and an event
		/// found in both within 10 units is taken once, from A-to-B. Each added event is followed
		/// by its section, or by an empty placeholder while the other table still has events. This
		/// lets the final pass derive section cursors from neighbours.
		/// </summary>
		private EventCollection MergeEventTables(SinglePulseTrace traceAToB, SinglePulseTrace traceBToA) {
			EventCollection mergedTable			= new EventCollection();
			EventCollection trace1Events		= traceAToB.EventTable;
			EventCollection trace2Events		= traceBToA.EventTable;
			double minEventPosition				= 0;
			PhysicalEvent trace1CurrentEvent	= trace1Events[0] as PhysicalEvent;
			// B-to-A's last entry is the one nearest end A after mirroring.
			PhysicalEvent trace2CurrentEvent	= trace2Events[trace2Events.Count - 1] as PhysicalEvent;
			// waitForBegining turns true once A-to-B is used up, and waitForEnd once B-to-A is;
			// the loop stops when both are.
			bool waitForBegining				= false;
			bool waitForEnd						= false;
			// These hold the Shift helpers' results, which turn true once a walk reaches its
			// table's last entry (first entry for B-to-A).
			bool trace1IndexAdvanced			= false;
			bool trace2IndexAdvanced			= false;
			// Positions closer than this are treated as one point, in the same units as
			// linkLength.
			const int	kEventPostitionTolerance = 10;

			while(!(waitForBegining && waitForEnd)) {
				// The target is the nearer pending event in A-to-B coordinates, clamped to
				// 0..linkLength; once one table is used up, only the other counts. Example: link
				// 10000, A-to-B event at 2500 and B-to-A event at 7495 (mirrored 2505) give 2500.
				if(!waitForBegining && !waitForEnd)
					minEventPosition = Math.Max(0, Math.Min(linkLength, Math.Min(trace1CurrentEvent.Position, linkLength - trace2CurrentEvent.Position)));
				else if(!waitForBegining)
					minEventPosition = Math.Min(linkLength, trace1CurrentEvent.Position);
				else
					minEventPosition = Math.Min(linkLength, linkLength - trace2CurrentEvent.Position);

				// Skips A-to-B events lying more than 10 units before the target. The flag ends
				// the skip once the last entry is reached.
				while((!trace1IndexAdvanced) && (trace1CurrentEvent.Position < minEventPosition - kEventPostitionTolerance))
					trace1IndexAdvanced		= ShiftToNextPhysicallEvent(trace1Events, ref trace1CurrentEvent);

				// The same skip for B-to-A, using raw positions: a raw position above linkLength
				// minus target plus 10 lies before the target in A-to-B terms.
				while((!trace2IndexAdvanced) && (trace2CurrentEvent.Position > (linkLength - minEventPosition) + kEventPostitionTolerance))
					trace2IndexAdvanced		= ShiftToPreviousPhysicallEvent(trace2Events, ref trace2CurrentEvent);

				// An A-to-B event beyond linkLength + 10 lies past end B, so A-to-B is treated as
				// used up.
				if(trace1CurrentEvent.Position > linkLength + kEventPostitionTolerance) {
					trace1IndexAdvanced		= true;
					waitForBegining			= true;
				}

				double revertedPositionEventTrace2 = linkLength - trace2CurrentEvent.Position;

				// A mirrored position beyond linkLength + 10 means the event lies past end B in
				// A-to-B terms, so B-to-A is treated as used up.
				if(revertedPositionEventTrace2 > linkLength + kEventPostitionTolerance) {
					trace2IndexAdvanced		= true;
					waitForEnd				= true;
				}

				// A-to-B wins ties. Its clone, stripped of begin and end flags, is added. If the
				// mirrored B-to-A event is within 10 units of the same target, it counts as the
				// same event and B-to-A steps past it unadded. In the example above, 2500 is added
				// and 2505 dropped.
				if(IsWithinAbsoluteTolerance(trace1CurrentEvent.Position, minEventPosition, kEventPostitionTolerance) && !waitForBegining) {
					mergedTable.Add(CleanEventStatus((PhysicalEvent)trace1CurrentEvent.Clone()));
					// A true flag means the event just added was A-to-B's last, so A-to-B is now
					// used up.
					waitForBegining = trace1IndexAdvanced;
					if(IsWithinAbsoluteTolerance(revertedPositionEventTrace2, minEventPosition, kEventPostitionTolerance)) {
						waitForEnd	= trace2IndexAdvanced;
						trace2IndexAdvanced = ShiftToPreviousPhysicallEvent(trace2Events, ref trace2CurrentEvent);
					}

					// The section after the A-to-B event is copied. Without one, an empty
					// FiberSection keeps the event/section alternation unless B-to-A is finished.
					FiberSection section = GetNextSection(trace1Events, trace1CurrentEvent);
					if(section != null)
						mergedTable.Add((FiberSection)section.Clone());
					else if(!waitForEnd)
						mergedTable.Add(new FiberSection());
					trace1IndexAdvanced = ShiftToNextPhysicallEvent(trace1Events, ref trace1CurrentEvent);
				}
				else if(IsWithinAbsoluteTolerance(revertedPositionEventTrace2, minEventPosition, kEventPostitionTolerance) && !waitForEnd) {
					// Only B-to-A has an event at the target, so it is mirrored and added. It is
					// followed by the mirrored section before it in B-to-A order, which lies on
					// its end-B side.
					mergedTable.Add(CleanEventStatus((PhysicalEvent)RevertEventPositions(trace2CurrentEvent)));
					FiberSection section = GetPreviousSection(trace2Events, trace2CurrentEvent);
					waitForEnd = trace2IndexAdvanced;
					if(section != null)
						mergedTable.Add(RevertEventPositions(section));
					else if(!waitForBegining)
						mergedTable.Add(new FiberSection());
					trace2IndexAdvanced = ShiftToPreviousPhysicallEvent(trace2Events, ref trace2CurrentEvent);
				}
			}

			// Set section parameters after the merge
			foreach(Event e in mergedTable) {
				// Every section's cursors are rebuilt from the physical events on either side in
				// the merged table, so clones and placeholders alike span from one event to the
				// next. Example: neighbours at 1200 and 5400 give CursorA 1200, CursorB 5400,
				// Position 1200 and Length 4200.
				if(e is FiberSection) {
					FiberSection section = e as FiberSection;

					section.CursorA			= GetPreviousPhysicalEvent(mergedTable, section).Position;
					section.CursorAIndex	= pmdTrace.ConvertPositionToSampleIndex(section.CursorA);
					section.CursorB			= GetNextPhysicalEvent(mergedTable, section).Position;
					section.CursorBIndex	= pmdTrace.ConvertPositionToSampleIndex(section.CursorB);
					section.Position		= section.CursorA;
					section.Length			= section.CursorB - section.CursorA;
				}
			}

			// Set first physical status to begin of fiber
			PhysicalEvent firstPhysicalEvent	= (PhysicalEvent)mergedTable[0];
			// Begin and end flags were stripped from every added event, so they are set here on
			// the merged table's first and last entries.
			if(firstPhysicalEvent != null)
				firstPhysicalEvent.Status		|= EventStatus.IsBeginOfFiber;

			// Set last physical status to end of fiber
			PhysicalEvent lastPhysicalEvent		= (PhysicalEvent)mergedTable[mergedTable.Count - 1];
			if(lastPhysicalEvent != null) {
				lastPhysicalEvent.Status		|= EventStatus.IsEndOfFiber;
				// Set the trace end event to the appropriate size
				lastPhysicalEvent.CursorBIndex	= Math.Min(pmdTrace.OtdrTraces[0].Samples.Length - 1, lastPhysicalEvent.CursorBIndex);
				lastPhysicalEvent.CursorB		= traceAToB.ConvertSampleIndexToPosition(lastPhysicalEvent.CursorBIndex);
			}

			return mergedTable;
		}

		/// <summary>
		/// Begin and end flags come off each merged event because the merged table reassigns them
		/// to its outer entries afterwards.
		/// </summary>
		private PhysicalEvent CleanEventStatus(PhysicalEvent e) {
			// Remove fiber end/begin
			RemoveEventStatus(e, EventStatus.IsBeginOfFiber);
			RemoveEventStatus(e, EventStatus.IsEndOfFiber);

			return e;
		}

		/// <summary>
		/// Subtracting the flag value clears it only when the check finds all of its bits set;
		/// otherwise the status is left alone.
		/// </summary>
		private void RemoveEventStatus(PhysicalEvent e, EventStatus s) {
			if((e.Status & s) == s)
				e.Status	= (EventStatus)((long)e.Status - (long)s);
		}

		/// <summary>
		/// Moves currentEvent forward to the next PhysicalEvent, skipping sections. Returns true
		/// when the index reached is the table's last or beyond. Example: from P0 in [P0, S0, P1]
		/// it lands on P1 at index 2 and returns true, since 2 &gt;= 3 - 1.
		/// </summary>
		private bool ShiftToNextPhysicallEvent(EventCollection table, ref PhysicalEvent currentEvent) {
			int index = table.IndexOf(currentEvent) + 1;

			while((index < table.Count) && ((currentEvent = table[index] as PhysicalEvent) == null))
				index++;

			return index >= table.Count - 1;
		}

		/// <summary>
		/// The backward counterpart of ShiftToNextPhysicallEvent. It returns true when the index
		/// reached is 0 or below; from P1 in [P0, S0, P1] it lands on P0 and returns true.
		/// </summary>
		private bool ShiftToPreviousPhysicallEvent(EventCollection table, ref PhysicalEvent currentEvent) {
			int index = table.IndexOf(currentEvent) - 1;

			while((index >= 0) && ((currentEvent = table[index] as PhysicalEvent) == null))
				index--;

			return index <= 0;
		}

		/// <summary>
		/// Returns the entry directly after the event only if that entry is a FiberSection. Returns
		/// null otherwise, including when the event is last.
		/// </summary>
		private FiberSection GetNextSection(EventCollection table, PhysicalEvent currentEvent) {
			FiberSection result	= null;
			int index			= table.IndexOf(currentEvent) + 1;

			if(index < table.Count)
				result			= table[index] as FiberSection;

			return result;
		}

		/// <summary>
		/// The entry directly before the event in a B-to-A table lies on the event's end-B side
		/// after mirroring. That is why MergeEventTables adds it after the event.
		/// </summary>
		private FiberSection GetPreviousSection(EventCollection table, PhysicalEvent currentEvent) {
			FiberSection result	= null;
			int index			= table.IndexOf(currentEvent) - 1;

			if(index >= 0)
				result			= table[index] as FiberSection;

			return result;
		}

		/// <summary>
		/// These neighbour lookups set section cursors. They return null when the neighbour is
		/// absent or not physical.
		/// </summary>
		private PhysicalEvent GetNextPhysicalEvent(EventCollection table, FiberSection currentSection) {
			PhysicalEvent result	= null;
			int index			= table.IndexOf(currentSection) + 1;

			if(index < table.Count)
				result			= table[index] as PhysicalEvent;

			return result;
		}

		private PhysicalEvent GetPreviousPhysicalEvent(EventCollection table, FiberSection currentSection) {
			PhysicalEvent result	= null;
			int index			= table.IndexOf(currentSection) - 1;

			if(index >= 0)
				result			= table[index] as PhysicalEvent;

			return result;
		}

		/// <summary>
		/// Combines one event seen from both ends. The B-to-A copy is mirrored first. Position and,
		/// when both are physical, all four cursors are then averaged, and their indices recomputed
		/// with the merged trace's sampling. Example: A-to-B at 2500 and B-to-A at 7490 on a 10000
		/// link give 2505. Other fields come from the A-to-B clone.
		/// </summary>
		private Event AverageBidirEventPositions(Event eventAToB, Event eventBToA) {
			Event averagedEvent		= (Event)eventAToB.Clone();
			eventBToA				= RevertEventPositions(eventBToA);

			averagedEvent.Position	= (eventAToB.Position + eventBToA.Position) / 2;
			
			PhysicalEvent physA				= eventAToB as PhysicalEvent;
			PhysicalEvent physB				= eventBToA as PhysicalEvent;
			PhysicalEvent physAveraged		= averagedEvent as PhysicalEvent;

			if((physA != null) && (physB != null)) {
				physAveraged.CursorA		= (physA.CursorA	+ physB.CursorA)	/ 2;
				physAveraged.CursorB		= (physA.CursorB	+ physB.CursorB)	/ 2;
				physAveraged.SubCursorA		= (physA.SubCursorA + physB.SubCursorA) / 2;
				physAveraged.SubCursorB		= (physA.SubCursorB + physB.SubCursorB) / 2;
				physAveraged.CursorAIndex	= pmdTrace.ConvertPositionToSampleIndex(physAveraged.CursorA);
				physAveraged.CursorBIndex	= pmdTrace.ConvertPositionToSampleIndex(physAveraged.CursorB);
				physAveraged.SubCursorAIndex= pmdTrace.ConvertPositionToSampleIndex(physAveraged.SubCursorA);
				physAveraged.SubCursorBIndex= pmdTrace.ConvertPositionToSampleIndex(physAveraged.SubCursorB);
			}

			return averagedEvent;
		}

		/// <summary>
		/// Maps an event into the other direction's coordinates on a clone by mirroring about
		/// linkLength. Applying it twice gives back the original position and cursors.
		/// </summary>
		private Event RevertEventPositions(Event e) {
			Event revertedEvent			= (Event)e.Clone();
			revertedEvent.Position		= linkLength - e.Position;
			
			if(revertedEvent is FiberSection) {
				FiberSection section	= revertedEvent as FiberSection;
				
				// Section cursors swap ends so CursorA stays the lower position: a section
				// 1200..5400 on a 10000 link becomes 4600..8800.
				section.CursorA			= linkLength - ((FiberSection)e).CursorB;
				section.CursorB			= linkLength - ((FiberSection)e).CursorA;
				section.CursorAIndex	= pmdTrace.ConvertPositionToSampleIndex(section.CursorA);
				section.CursorBIndex	= pmdTrace.ConvertPositionToSampleIndex(section.CursorB);
			}
			
			if(revertedEvent is PhysicalEvent) {
				PhysicalEvent physEvent			= revertedEvent as PhysicalEvent;
				
				physEvent.CursorA				= linkLength - ((PhysicalEvent)e).CursorA;
				// Only CursorA is mirrored for physical events; CursorB keeps its offset after
				// CursorA. Example: link 10000, CursorA 2000 and CursorB 2300 give 8000 and 8300.
				physEvent.CursorB				= linkLength - 2 * ((PhysicalEvent)e).CursorA + ((PhysicalEvent)e).CursorB;
				// Sub-cursors are mirrored and swapped so SubCursorA stays the lower one.
				physEvent.SubCursorA			= linkLength - ((PhysicalEvent)e).SubCursorB;
				physEvent.SubCursorB			= linkLength - ((PhysicalEvent)e).SubCursorA;
				physEvent.CursorAIndex			= pmdTrace.ConvertPositionToSampleIndex(physEvent.CursorA);
				physEvent.CursorBIndex			= pmdTrace.ConvertPositionToSampleIndex(physEvent.CursorB);
				physEvent.SubCursorAIndex		= pmdTrace.ConvertPositionToSampleIndex(physEvent.SubCursorA);
				physEvent.SubCursorBIndex		= pmdTrace.ConvertPositionToSampleIndex(physEvent.SubCursorB);


				// The end of the launch fiber seen from one end is the beginning of the receive
				// fiber seen from the other, so these two flags trade places.
				if((physEvent.Status & EventStatus.IsEndOfLaunchFiber) == EventStatus.IsEndOfLaunchFiber) {
					physEvent.Status			= (EventStatus)((long)physEvent.Status - (long)EventStatus.IsEndOfLaunchFiber + (long)EventStatus.IsBeginOfReceiveFiber);
				}
				else if((physEvent.Status & EventStatus.IsBeginOfReceiveFiber) == EventStatus.IsBeginOfReceiveFiber) {
					physEvent.Status			= (EventStatus)((long)physEvent.Status - (long)EventStatus.IsBeginOfReceiveFiber + (long)EventStatus.IsEndOfLaunchFiber);
				}
			}
			return revertedEvent;
		}

		/// <summary>
		/// Builds the end-B view of a merged table. Each event is mirrored and inserted at the
		/// front, reversing the order so positions ascend from end B. The end-of-fiber flag moves
		/// from the first entry to the last, and any begin-of-fiber flag on the last entry is
		/// removed.
		/// </summary>
		private EventCollection RevertEventTablePositions(EventCollection table) {
			EventCollection revertedEventTable = new EventCollection();

			foreach(Event e in table)
				revertedEventTable.Insert(0, RevertEventPositions(e));

			PhysicalEvent firstPhysicalEvent = (PhysicalEvent)revertedEventTable[0];
			if((firstPhysicalEvent != null) && ((firstPhysicalEvent.Status & EventStatus.IsEndOfFiber) == EventStatus.IsEndOfFiber))
				firstPhysicalEvent.Status = (EventStatus)((long)firstPhysicalEvent.Status - (long)EventStatus.IsEndOfFiber);

			PhysicalEvent lastPhysicalEvent = (PhysicalEvent)revertedEventTable[table.Count - 1];
			if(lastPhysicalEvent != null) {
				if(((lastPhysicalEvent.Status & EventStatus.IsBeginOfFiber) == EventStatus.IsBeginOfFiber))
					lastPhysicalEvent.Status = (EventStatus)((long)lastPhysicalEvent.Status - (long)EventStatus.IsBeginOfFiber);
			
				lastPhysicalEvent.Status |= EventStatus.IsEndOfFiber;
			}

			return revertedEventTable;
		}

		/// <summary>
		/// Returns a new array of at least the requested length; the linkLength parameter here is a
		/// sample count, not the field. Data is never truncated. Without revert, data is copied in
		/// order and zero-padded at the end; with revert, it is reversed with the padding at the
		/// start. Example: [a, b, c] to length 5 gives [a, b, c, 0, 0] or [0, 0, c, b, a].
		/// </summary>
		private double[] AdjustOtdrTraceLength(double[] originalData, int linkLength, bool revert) {
			int resultSize	= Math.Max(originalData.Length, linkLength);
			double[] result		= new double[resultSize];

			for(int i = 0; i < originalData.Length; i++)
				if(revert)
					result[resultSize - 1 - i]	= originalData[i];
				else
					result[i]	= originalData[i];

			// New arrays are already zero-filled, so this pass only makes the padding explicit.
			if(originalData.Length < resultSize) {
				for(int i = originalData.Length; i < resultSize; i++)
					if(revert)
						result[resultSize - 1 - i]	= 0;
					else
						result[i]	= 0;
			}

			return result;
		}

		/// <summary>
		/// Same behaviour as the double overload, for unsigned raw sample arrays.
		/// </summary>
		private ushort[] AdjustOtdrTraceLength(ushort[] originalData, int linkLength, bool revert) {
			int resultSize = Math.Max(originalData.Length, linkLength);
			ushort[] result = new ushort[resultSize];

			for(int i = 0; i < originalData.Length; i++)
				if(revert)
					result[resultSize - 1 - i] = originalData[i];
				else
					result[i] = originalData[i];

			if(originalData.Length < resultSize) {
				for(int i = originalData.Length; i < resultSize; i++)
					if(revert)
						result[resultSize - 1 - i] = 0;
					else
						result[i] = 0;
			}

			return result;
		}

		/// <summary>
		/// A sample counts as invalid when any of these four flags is set. BelowNoise alone does
		/// not make it invalid, so below-noise samples can still be chosen by FindPMDLevel.
		/// </summary>
		private static bool IsStatusInvalid(PmdSectionStatus status) {
			return (status & (PmdSectionStatus.Exceeding | PmdSectionStatus.Missing | PmdSectionStatus.OutOfRange | PmdSectionStatus.ReflectiveEvent)) != 0;
		}

		/// <summary>
		/// Uses a positive preset total. Otherwise it estimates one only when the two measured
		/// fiber lengths overlap (their sum exceeds linkLength), over the stretch both directions
		/// cover. Example: link 10000 with lengths 7000 and 6000 gives positions 4000 to 7000. No
		/// overlap leaves NaN, which makes BuildPmdTrace throw.
		/// </summary>
		private double GetTotalPMD() {
			if(!double.IsNaN(linkTotalPmd) && (LinkTotalPmd > 0))
				return linkTotalPmd;

			double meanTotalPMD	= double.NaN;
	
			if((pmdTraceAToB.FiberLength.Value + pmdTraceBToA.FiberLength.Value) > linkLength) {
				double positionA	= Math.Max(0, linkLength - pmdTraceBToA.FiberLength.Value);	// linker start position
				double positionB	= Math.Min(linkLength, pmdTraceAToB.FiberLength.Value);	// Linker end position

				meanTotalPMD		= EvaluateMeanTotalPMD(positionA, positionB);
			}

			return meanTotalPMD;
		}

		/// <summary>
		/// At any point, the cumulative PMD from end A and from end B add in quadrature to the link
		/// total. Each valid sample pair therefore adds its squared sum, and the result is the
		/// square root of the mean. Example: a single pair 0.3 and 0.4 gives 0.25, so the total is
		/// 0.5. With no usable pair the result stays NaN.
		/// </summary>
		private double EvaluateMeanTotalPMD(double positionA, double positionB) {
			double result				= double.NaN;
			double sumOfSquareSum		= 0;
			int numberOfAddition		= 0;

			// The B-to-A sample facing A-to-B sample s is lastIndexTraceBToA minus s.
			int lastIndexTraceBToA		= pmdTraceBToA.ConvertPositionToSampleIndex(linkLength);
			// The start is raised so the facing B-to-A index stays within the B-to-A curve, and so
			// it is not before positionA.
			int sampleAStart			= Math.Max(Math.Max(0, lastIndexTraceBToA - pmdTraceBToA.PmdCurve.Length + 1), pmdTraceAToB.ConvertPositionToSampleIndex(positionA));
			int sampleAEnd				= Math.Min(pmdTraceAToB.PmdCurve.Length - 1, pmdTraceAToB.ConvertPositionToSampleIndex(positionB));

			for(int sampleA = sampleAStart; sampleA <= sampleAEnd; sampleA++) {
				// A pair is skipped, not counted, if either side is NaN or has a status
				// PmdSection.IsValid rejects.
				if(!double.IsNaN(pmdTraceAToB.RawPmdCurve[sampleA]) &&
					!double.IsNaN(pmdTraceBToA.RawPmdCurve[lastIndexTraceBToA - sampleA]) &&
					PmdSection.IsValid(pmdTraceAToB.PmdCurveStatus[sampleA]) &&
					PmdSection.IsValid(pmdTraceBToA.PmdCurveStatus[lastIndexTraceBToA - sampleA])) {
					sumOfSquareSum	+= Math.Pow(pmdTraceAToB.RawPmdCurve[sampleA], 2) + 
						Math.Pow(pmdTraceBToA.RawPmdCurve[lastIndexTraceBToA - sampleA], 2);
					numberOfAddition++;
				}
			}

			if(numberOfAddition > 0)
				result			= DspTools.SignedSquareRoot(sumOfSquareSum / numberOfAddition);

			return result;
		}

		/// <summary>
		/// Takes a positive preset. Otherwise it averages the fiber-end positions from each
		/// direction's first OTDR event table, which must agree within 100 units. Example: 10020
		/// and 9980 give 10000; 10000 and 10150 throw UnableToEvaluateLinkLengthException.
		/// </summary>
		private double GetLinkLength() {
			if(!double.IsNaN(linkLength) && (LinkLength > 0))
				return linkLength;

			double lengthAB		= pmdTraceAToB.OtdrTraces[0].EventTable.FiberEndEvent.Position;
			double lengthBA		= pmdTraceBToA.OtdrTraces[0].EventTable.FiberEndEvent.Position;
			double result		= double.NaN;

			if(IsWithinAbsoluteTolerance(lengthAB, lengthBA, 100))
				result			= (lengthAB + lengthBA) / 2;
			else
				throw new UnableToEvaluateLinkLengthException();

			return result;
		}

		private void BuildPmdTrace() {
			// The total must be known first, because both the stitching target and the B-to-A
			// conversion depend on it.
			linkTotalPmd		= GetTotalPMD();

			if(double.IsNaN(linkTotalPmd))
				throw new UnableToEvaluateLinkPmdException();

			// Converts the time to the output connector into samples: 2.0 over a DeltaT of 0.5
			// gives 4.
			int averageDelayAB	= (int)Math.Round(pmdTraceAToB.TimeToOutputConnector / pmdTraceAToB.DeltaT);
			int maxCurveLength	= Math.Max(pmdTraceAToB.PmdCurve.Length, pmdTraceBToA.PmdCurve.Length);

			// The stitched curve covers the link end plus the connector delay, or the longer
			// source curve if that is larger.
			stitchedCurveSize		= Math.Max(pmdTraceAToB.ConvertPositionToSampleIndex(linkLength) - pmdTrace.ConvertPositionToSampleIndex(0) + averageDelayAB, maxCurveLength);

			int stitchingPoint	= FindStitchingPoint(linkTotalPmd);
			DoPMDCurveStitching(stitchingPoint);

			// A fresh analysis derives the merged trace's final curve and sections from the
			// stitched raw data.
			DistributedPmdAnalysis analysis		= new DistributedPmdAnalysis();
			analysis.PmdTrace					= pmdTrace;
			analysis.BuildFinalPMDCurve();
			analysis.UpdateSections(false);
		}

		/// <summary>
		/// Picks where the A-to-B curve hands over to B-to-A. At the point where both directions
		/// carry equal shares, each cumulative PMD equals total/√2 (0.707 for a total of 1.0).
		/// FindPMDLevel finds that level on each curve, and both indices become A-to-B positions
		/// once the connector delays are removed. The returned index excludes the A-to-B delay,
		/// which DoPMDCurveStitching adds back.
		/// </summary>
		private int FindStitchingPoint(double totalPmd) {
			double targetPMD		= totalPmd/Math.Sqrt(2);
			int stitchingPointAB	= FindPMDLevel(pmdTraceAToB, targetPMD);
			int stitchingPointBA	= FindPMDLevel(pmdTraceBToA, targetPMD);
			int averageDelayAB		= Math.Max(0, (int)Math.Round(pmdTraceAToB.TimeToOutputConnector / pmdTraceAToB.DeltaT));
			int averageDelayBA		= Math.Max(0, (int)Math.Round(pmdTraceBToA.TimeToOutputConnector / pmdTraceBToA.DeltaT));
			double stitchingPointPosAB	= pmdTraceAToB.ConvertSampleIndexToPosition(stitchingPointAB - averageDelayAB);
			double stitchingPointPosBA	= linkLength - pmdTraceBToA.ConvertSampleIndexToPosition(stitchingPointBA - averageDelayBA);
			double[] effectiveSnrAB		= DistributedPmdAnalysis.GetEffectiveSnr(pmdTraceAToB);
			double[] effectiveSnrBA		= DistributedPmdAnalysis.GetEffectiveSnr(pmdTraceBToA);
			double result				= double.NaN;
			double tolerance			= 1000;
			int interpolatedIndex;

			// interpolate with the max tolerance of 10% of link length
			// in case of noisy starting point for one of the traces
			if(!IsWithinAbsoluteTolerance(stitchingPointPosAB, stitchingPointPosBA, tolerance) || (effectiveSnrAB[stitchingPointAB] < 20) || (effectiveSnrBA[stitchingPointBA] < 20)) {
				const double kMaxTolerance = 10.0 / 100.0;

				// The window opens by 1000 or by 10% of linkLength, whichever is larger: 1000 on a
				// 10000 link, 2000 on a 20000 link. A-to-B's point moves toward end A and B-to-A's
				// toward end B.
				double stitchingTolerance	= Math.Max(tolerance, linkLength * kMaxTolerance);
				stitchingPointPosAB			= Math.Max(0, stitchingPointPosAB - stitchingTolerance);
				stitchingPointPosBA			= Math.Min(linkLength, stitchingPointPosBA + stitchingTolerance);
				// Positions go back to sample indices with each connector delay added; B-to-A uses
				// its distance from end B.
				stitchingPointAB			= pmdTraceAToB.ConvertPositionToSampleIndex(stitchingPointPosAB) + averageDelayAB;
				stitchingPointBA			= pmdTraceBToA.ConvertPositionToSampleIndex(linkLength - stitchingPointPosBA) + averageDelayBA;

				bool stopConditionReached	= false;
				// Beyond these end indices a curve has no further usable data, so the search hands
				// over to the other trace's position.
				int shortestTraceABEndIndex	= DistributedPmdAnalysis.GetPmdCurveEndIndex(pmdTraceAToB);
				int shortestTraceBAEndIndex	= DistributedPmdAnalysis.GetPmdCurveEndIndex(pmdTraceBToA);
				bool isSampleABOverLength	= stitchingPointAB >= shortestTraceABEndIndex;
				bool isSampleBAOverLength	= stitchingPointBA >= shortestTraceBAEndIndex;
				PmdSectionStatus minPmdStatus = PmdSectionStatus.BelowNoise;

				// Two fronts advance toward each other. Raising the A-to-B index moves its
				// position toward end B, and raising the B-to-A index moves its position toward
				// end A. Each pass advances at least one index, and the search ends when the
				// fronts meet or either overruns its curve end.
				while(!stopConditionReached) {
					if(isSampleABOverLength) {
						stitchingPointPosBA	= stitchingPointPosAB;
						break;
					}

					if(isSampleBAOverLength) {
						stitchingPointPosAB	= stitchingPointPosBA;
						break;
					}

					// Check trace statuses, when possible, remain in the one with 'best' status
					if(((pmdTraceAToB.PmdCurveStatus[stitchingPointAB] == pmdTraceBToA.PmdCurveStatus[stitchingPointBA])) || ((pmdTraceAToB.PmdCurveStatus[stitchingPointAB] <= minPmdStatus) && (pmdTraceBToA.PmdCurveStatus[stitchingPointBA] <= minPmdStatus))) {
						// Still ambiguous, select the trace with greater effective well closed SNR
						// If SNR is too low, if considers the wisest to save the one with the highest SNR
						if((effectiveSnrAB[stitchingPointAB] < 20) || (effectiveSnrBA[stitchingPointBA] < 20)) {
							// Below an SNR of 20, only the trace with the higher SNR advances;
							// A-to-B also advances when the B-to-A SNR is NaN. Otherwise both
							// advance.
							if((effectiveSnrAB[stitchingPointAB] > effectiveSnrBA[stitchingPointBA]) || double.IsNaN(effectiveSnrBA[stitchingPointBA])) {
								stitchingPointAB++;
							}
							else {
								stitchingPointBA++;
							}
						}
						else {
							stitchingPointAB++;
							stitchingPointBA++;
						}
					}
					else {
						// With differing statuses, the trace with the lower (better) status value
						// advances. The second test sees the already advanced A-to-B status.
						if(pmdTraceAToB.PmdCurveStatus[stitchingPointAB] < pmdTraceBToA.PmdCurveStatus[stitchingPointBA])
							stitchingPointAB++;
						if(pmdTraceAToB.PmdCurveStatus[stitchingPointAB] > pmdTraceBToA.PmdCurveStatus[stitchingPointBA])
							stitchingPointBA++;
					}

					isSampleABOverLength	= stitchingPointAB >= shortestTraceABEndIndex;
					isSampleBAOverLength	= stitchingPointBA >= shortestTraceBAEndIndex;

					stitchingPointPosAB		= pmdTraceAToB.ConvertSampleIndexToPosition(stitchingPointAB - averageDelayAB);
					stitchingPointPosBA		= linkLength - pmdTraceBToA.ConvertSampleIndexToPosition(stitchingPointBA - averageDelayBA);

					// Fronts meeting, for instance A-to-B reaching 4200 while B-to-A has come down
					// to 4150, end the search.
					stopConditionReached	= (stitchingPointPosAB >= stitchingPointPosBA) || (isSampleABOverLength && isSampleBAOverLength);
				}
			}

			// The midpoint of the two positions is converted using A-to-B sampling.
			result					= (stitchingPointPosAB + stitchingPointPosBA) / 2;
			interpolatedIndex		= pmdTraceAToB.ConvertPositionToSampleIndex(result);
			
			return interpolatedIndex;
		}

		/// <summary>
		/// Skips leading samples with invalid status and throws InvalidDataException when none is
		/// valid. It then scans forward to the first valid sample at or above the target. It
		/// returns the last valid, non-NaN sample before that one, or the first valid sample if
		/// none was seen. Example: invalid index 0, values 0.2, 0.5, 0.8 at indices 1 to 3, target
		/// 0.707 give index 2.
		/// </summary>
		private int FindPMDLevel(PmdTrace pmdTrace, double targetPmd) {
			int sampleIndex = 0;

			while((sampleIndex < pmdTrace.PmdCurve.Length) && (IsStatusInvalid(pmdTrace.PmdCurveStatus[sampleIndex])))
				sampleIndex++;

			if(sampleIndex == pmdTrace.PmdCurve.Length)
				throw new InvalidDataException();

			// A NaN value fails the >= test, so NaN samples never end the scan.
			for(int index = sampleIndex; (index < pmdTrace.PmdCurve.Length) && (!(pmdTrace.PmdCurve[index] >= targetPmd) || IsStatusInvalid(pmdTrace.PmdCurveStatus[index])); index++) {
				if(!IsStatusInvalid(pmdTrace.PmdCurveStatus[index]) && !double.IsNaN(pmdTrace.PmdCurve[index]))
					sampleIndex = index;
			}

			return sampleIndex;
		}

		/// <summary>
		/// Up to the stitching index plus the A-to-B connector delay, samples are copied from
		/// A-to-B. Beyond that point, each sample reads the facing B-to-A sample. Its cumulative
		/// PMD from end B becomes one from end A as the signed square root of total² minus B-to-A².
		/// Example: total 1.0 and B-to-A 0.6 give 0.8. Samples with no B-to-A counterpart become
		/// NaN with Missing status.
		/// </summary>
		private void DoPMDCurveStitching(int stitchingIndex) {
			int averageDelayAB				= Math.Max(0, (int)Math.Round(pmdTraceAToB.TimeToOutputConnector / pmdTraceAToB.DeltaT));
			int averageDelayBA				= Math.Max(0, (int)Math.Round(pmdTraceBToA.TimeToOutputConnector / pmdTraceBToA.DeltaT));
			double[] newStitchedRawPmdCurve	= new double[stitchedCurveSize];
			PmdSectionStatus[] newStatus	= new PmdSectionStatus[stitchedCurveSize];
			double[] newRelSigmaCurve		= new double[stitchedCurveSize];
			double[] newNoiseSigmaCurve		= new double[stitchedCurveSize];
			// The index of the link end in the B-to-A curve, shifted by its connector delay.
			// Together with averageDelayAB, it sets the mirror mapping below.
			int lastIndexTraceBToA			= pmdTraceBToA.ConvertPositionToSampleIndex(linkLength) - 1 + averageDelayBA;

			for(int indexStitched = 0; indexStitched < stitchedCurveSize; indexStitched++) {
				if((indexStitched <= averageDelayAB + stitchingIndex) && (indexStitched < pmdTraceAToB.RawPmdCurve.Length)) {
					newStitchedRawPmdCurve[indexStitched]	= pmdTraceAToB.RawPmdCurve[indexStitched];
					newStatus[indexStitched]				= pmdTraceAToB.RawPmdCurveStatus[indexStitched];
					newRelSigmaCurve[indexStitched]			= pmdTraceAToB.RelativeSigmaCurve[indexStitched];
					// Without A-to-B noise sigma, these entries keep the array default of 0,
					// whereas missing B-to-A samples get NaN.
					if(pmdTraceAToB.NoiseSigmaCurve != null)
						newNoiseSigmaCurve[indexStitched]	= pmdTraceAToB.NoiseSigmaCurve[indexStitched];
				}
				else {
					// Example: lastIndexTraceBToA 5003, averageDelayAB 4 and indexStitched 3000
					// give B-to-A index 2007.
					int indexOnBA		= lastIndexTraceBToA + averageDelayAB - indexStitched;

					// Indices before the B-to-A connector delay or past its curve have no link
					// data.
					if((indexOnBA < pmdTraceBToA.RawPmdCurve.Length) && (indexOnBA >= averageDelayBA)) {
						newStitchedRawPmdCurve[indexStitched]	= DspTools.SignedSquareRoot(Math.Pow(linkTotalPmd, 2) - Math.Pow(pmdTraceBToA.RawPmdCurve[indexOnBA], 2));

						// To avoid having wrong status in the final result, force raw pmd status to valid when pmd value is below the tolerance level
						if(((int)pmdTraceBToA.RawPmdCurveStatus[indexOnBA] & (int)PmdSectionStatus.BelowNoise) != 0) {
							// The B-to-A status is copied into the stitched status, and the
							// below-noise flag is removed there when the value is small enough.
							newStatus[indexStitched]				= pmdTraceBToA.RawPmdCurveStatus[indexOnBA];
							// Example: total 1.0 and a B-to-A value of 0.2 give 0.2 < 0.224, so
							// the flag is cleared; 0.3 keeps it.
							if((pmdTraceBToA.RawPmdCurve[indexOnBA] / linkTotalPmd) < 0.224)
								newStatus[indexStitched]	-= PmdSectionStatus.BelowNoise;
						}
						else
							newStatus[indexStitched]				= pmdTraceBToA.RawPmdCurveStatus[indexOnBA];

						newRelSigmaCurve[indexStitched]			= pmdTraceBToA.RelativeSigmaCurve[indexOnBA];
						if(pmdTraceBToA.NoiseSigmaCurve != null)
							newNoiseSigmaCurve[indexStitched]	= pmdTraceBToA.NoiseSigmaCurve[indexOnBA];
					}
					else {
						newStitchedRawPmdCurve[indexStitched]	= double.NaN;
						newStatus[indexStitched]				= PmdSectionStatus.Missing;
						newRelSigmaCurve[indexStitched]			= double.NaN;
						newNoiseSigmaCurve[indexStitched]		= double.NaN;
					}
				}
			}

			// The merged trace's raw curves are replaced only here, after every sample is built;
			// BuildPmdTrace then runs the final analysis on them.
			pmdTrace.RawPmdCurve			= newStitchedRawPmdCurve;
			pmdTrace.RawPmdCurveStatus		= newStatus;
			pmdTrace.RelativeSigmaCurve		= newRelSigmaCurve;
			pmdTrace.NoiseSigmaCurve		= newNoiseSigmaCurve;
			pmdTrace.BidirMeasurement		= true;
		}
		#endregion
	}
}
