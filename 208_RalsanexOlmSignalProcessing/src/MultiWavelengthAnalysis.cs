/*
 * Merges per-wavelength OTDR event tables into one shared list of link elements, where each
 * element gathers the physical events of every wavelength seen at one place on the fiber. The
 * public Analyse overloads and OtdrMultiwavelengthTable rebuild the per-wavelength IOR
 * bookkeeping, seed or reuse the link elements, and feed each table to the private Analyse. That
 * pass either rebuilds the link table from a lone wavelength or, once several wavelengths are
 * present, rescales distances by a fitted IOR ratio, matches events to elements, measures events
 * missing at any wavelength and refreshes positions, losses, reflectance and status. Fiber
 * sections and element types are recomputed after every pass, and end-of-link entries and IOR
 * parameters are scaled along with event positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
	/// <summary>
	/// Instances keep state between calls: the link table, end-of-link list and IOR entries left by
	/// one call are read and modified by the next, so calls on one instance build on each other.
	/// </summary>
	public class MultiWavelengthAnalysis
	{
		/// <summary>
		/// Relative distance tolerance of 0.25%. CorrectIOR uses four times it (1%) to decide an
		/// event is far enough out for an index error to exceed its own tolerance, twice it (0.5%)
		/// to accept one event-to-element ratio, and once to accept the fitted ratio; VerifyMatch
		/// uses the same 0.25% written as 0.9975 and 1.0025.
		/// </summary>
		const double iorRatioDelta = 0.0025;
		
		/// <summary>
		/// Shared link table; new top-level elements are inserted beside their closest neighbour,
		/// and events inside an element are inserted in ascending wavelength.
		/// </summary>
		private LinkElementCollection linkElements;
		private EndOfLinkCollection endOfLinks;
		private OlmMeasurement olmMeasurement;
		private int dbsi = 0;
		private int dbei = 0;
		private int dbwi = 0;
		/// <summary>
		/// One OtdrParameters per wavelength holding a clone of that trace's fiber characteristics;
		/// CorrectIOR multiplies or divides its Ior by the fitted ratio and IorAppliedCollection
		/// exposes the result.
		/// </summary>
		private OtdrParametersCollection iorAppliedCollection;

		public MultiWavelengthAnalysis()
		{
			if (dbsi != 0)
			{
				dbsi = 0;
			}
			if (dbei != 0)
			{
				dbei = 0;
			}
			if (dbwi != 0)
			{
				dbwi = 0;
			}
		}

		/// <summary>
		/// The collection-based Analyse overload reads this without creating it, so it has to be
		/// assigned before that call.
		/// </summary>
		public LinkElementCollection LinkElements
		{
			get { return linkElements; }
			set { linkElements = value; }
		}

		/// <summary>
		/// Never created here: OtdrMultiwavelengthTable appends to it and the IOR corrections look
		/// entries up in it by wavelength, so it must be assigned first.
		/// </summary>
		public EndOfLinkCollection EndOfLinks
		{
			get { return endOfLinks; }
			set { endOfLinks = value; }
		}

		/// <summary>
		/// Handed to each MultiPulseAnalysis built in the array overload, to
		/// LinkElementCharacterization when undetected events are measured, and checked for
		/// consolidation in FillMissingEvents; OtdrMultiwavelengthTable replaces it with a new
		/// measurement.
		/// </summary>
		public OlmMeasurement OlmMeasurement
		{
			get { return olmMeasurement; }
			set { olmMeasurement = value; }
		}

		/// <summary>
		/// Read-only; both public Analyse overloads replace it, while OtdrMultiwavelengthTable
		/// creates it only when null and otherwise appends to it.
		/// </summary>
		public OtdrParametersCollection IorAppliedCollection
		{
			get { return iorAppliedCollection; }
		}

		/// <summary>
		/// Runs the merge over the event table of each multi-pulse analysis in turn.
		/// IorAppliedCollection is replaced at the start and gains one entry per non-empty table,
		/// keyed by the wavelength of that table's first event. The link table is neither created
		/// nor cleared here.
		/// </summary>
		public void Analyse(MultiPulseAnalysisCollection multiPulseAnalysisCollection, double iorRefWavelength, SinglePulseTraceCollection singlePulseTraces)
		{
			this.iorAppliedCollection = new OtdrParametersCollection(); 
			foreach (MultiPulseAnalysis multiPulseAnalysis in multiPulseAnalysisCollection)
			{
				if (multiPulseAnalysis.MultiPulseEventTable.Count == 0)
				{
					continue;
				}

				// Empty tables were skipped, so index 0 exists; the first event's wavelength
				// labels the whole table's IOR entry.
				double wavelength = multiPulseAnalysis.MultiPulseEventTable[0].Wavelength;
				OtdrParameters iorAppliedCollection = new OtdrParameters();
				iorAppliedCollection.Wavelength = wavelength;
				// GetSinglePulseTracePhysicalFiberCharacteristics picks the trace characteristics
				// for this wavelength; the clone is the object whose Ior CorrectIOR later
				// rescales.
				iorAppliedCollection.PhysicalFiberCharacteristics.Add(OlmAnalysis.GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength).Clone() as PhysicalFiberCharacteristics);
				this.iorAppliedCollection.Add(iorAppliedCollection);

				this.Analyse(multiPulseAnalysis.MultiPulseEventTable, iorRefWavelength, singlePulseTraces);
			}
		}

		/// <summary>
		/// Seeds the link table from eventTables[0], then runs the merge on each table. Tables are
		/// indexed by trace position, so eventTables needs at least as many entries as
		/// singlePulseTraces; an empty array returns before IorAppliedCollection or the link table
		/// is touched.
		/// </summary>
		public void Analyse(OlmPhysicalEventCollection[] eventTables, double iorReferenceWavelength, SinglePulseTraceCollection singlePulseTraces)
		{
			if (eventTables.Length == 0)
			{
				return;
			}

			iorAppliedCollection = new OtdrParametersCollection();
			// One IOR entry per trace here, rather than one per non-empty table as in the other
			// overload.
			for (int j = 0; j < singlePulseTraces.Count; j++)
			{
				double wavelength = singlePulseTraces[j].Wavelength;
				OtdrParameters iorAppliedCollection = new OtdrParameters();
				PhysicalFiberCharacteristics defaultPhysicalFiberCharacteristics = OlmAnalysis.GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength).Clone() as PhysicalFiberCharacteristics;
				iorAppliedCollection.Wavelength = wavelength;
				iorAppliedCollection.PhysicalFiberCharacteristics.Add(defaultPhysicalFiberCharacteristics);
				this.IorAppliedCollection.Add(iorAppliedCollection);
			}



			// Every event of table 0 becomes its own element. When table 0 is analysed below, the
			// first element holds one event of that wavelength, so the private Analyse takes the
			// rebuild path for it and the merge path for later tables of other wavelengths.
			this.LinkElements = new LinkElementCollection();
			FillLinkElementsWithOlmPhysicalEvents(eventTables[0], this.LinkElements);
			for (int i = 0; i < singlePulseTraces.Count; i++)
			{
				if (eventTables[i].Count != 0)
				{
					// A short-lived MultiPulseAnalysis is filled with this table and the trace's
					// first fiber characteristics so that UpdateEndOfFiberEvent can update
					// endOfLinks before the merge reads it; the object itself is not kept.
					MultiPulseAnalysis multiPulseAnalysis = new MultiPulseAnalysis();
					multiPulseAnalysis.OlmMeasurement = this.OlmMeasurement;
					multiPulseAnalysis.CurrentWavelength = singlePulseTraces[i].Wavelength;
					multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[i].PhysicalFiberCharacteristics[0];
					
					foreach (OlmPhysicalEvent multiPulseEventTable in eventTables[i])
					{
						multiPulseAnalysis.MultiPulseEventTable.Add(multiPulseEventTable);
					}
					multiPulseAnalysis.UpdateEndOfFiberEvent(this.endOfLinks);
					// Empty tables never reach this call, and OTDR event insertion is off for this
					// path.
					this.Analyse(eventTables[i], iorReferenceWavelength, singlePulseTraces, false);
				}
			}
		}

		/// <summary>
		/// Builds a fresh measurement from raw traces: each trace's OTDR events are converted to an
		/// OLM table, the first non-empty table seeds the link table, each end-of-fiber event is
		/// recorded as an EndOfLink, and every non-empty table is merged. Returns the new
		/// measurement, which is also kept in OlmMeasurement.
		/// </summary>
		public OlmMeasurement OtdrMultiwavelengthTable(SinglePulseTraceCollection singlePulseTraces, bool insertOtdrEvent)
		{
			MultiPulseAnalysis multiPulseAnalysis = new MultiPulseAnalysis();
			this.olmMeasurement = new OlmMeasurement();
			this.olmMeasurement.SinglePulseTraces = singlePulseTraces;
			bool reflectance = true;
			// An existing IOR collection is kept and appended to, so repeated calls add further
			// entries for the same wavelengths.
			if (this.iorAppliedCollection == null)
			{
				this.iorAppliedCollection = new OtdrParametersCollection();
			}

			for (int i = 0; i < singlePulseTraces.Count; i++)
			{
				double wavelength = singlePulseTraces[i].Wavelength;
				OtdrParameters iorAppliedCollection = new OtdrParameters();
				iorAppliedCollection.Wavelength = wavelength;
				iorAppliedCollection.PhysicalFiberCharacteristics.Add(OlmAnalysis.GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength).Clone() as PhysicalFiberCharacteristics);
				this.iorAppliedCollection.Add(iorAppliedCollection);

				// The measurement gets its own clone per trace; unlike the IOR entry above, its
				// Wavelength is not set here.
				OtdrParameters otdrParameters = new OtdrParameters();
				otdrParameters.PhysicalFiberCharacteristics.Add(OlmAnalysis.GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, wavelength).Clone() as PhysicalFiberCharacteristics);
				this.OlmMeasurement.OtdrParameters.Add(otdrParameters);
			}
			
			// Passed where the private Analyse expects the IOR reference wavelength; CorrectIOR
			// compares each table's wavelength with it to choose which side gets rescaled.
			double defaultIor = 1.55E-06;
			for (int j = 0; j < singlePulseTraces.Count; j++)
			{
				// One MultiPulseAnalysis converts every trace, so LowestRmsNoise read below
				// reflects its state after this trace's conversion.
				OlmPhysicalEventCollection olmPhysicalEventCollection =
					multiPulseAnalysis.ConvertOtdrEventTableToOlmEventTable(singlePulseTraces[j],
					reflectance);

				// Seeding happens only while the link table is empty; once a trace has produced
				// elements, later traces are merged into them instead.
				if (this.LinkElements == null || this.LinkElements.Count == 0)
				{
					FillLinkElementsWithOlmPhysicalEvents(olmPhysicalEventCollection, this.LinkElements);
				}
				
				for (int k = 0; k < olmPhysicalEventCollection.Count; k++)
				{
					// Each event flagged end-of-fiber yields its own EndOfLink for this
					// wavelength, so a trace with several such events adds several entries.
					if ((olmPhysicalEventCollection[k].PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						EndOfLink endOfLink = new EndOfLink();
						endOfLink.Wavelength = singlePulseTraces[j].Wavelength;
						endOfLink.Position = olmPhysicalEventCollection[k].PhysicalEvent.Position;
						endOfLink.RmsNoiseLevel = multiPulseAnalysis.LowestRmsNoise;
						this.EndOfLinks.Add(endOfLink);
					}
				}

				if (olmPhysicalEventCollection.Count != 0)
				{
					this.Analyse(olmPhysicalEventCollection, defaultIor, singlePulseTraces, insertOtdrEvent);
				}
			}

			return this.OlmMeasurement;
		}
		

		private void Analyse(OlmPhysicalEventCollection multiPulseEventTable, double iorRefWavelength, SinglePulseTraceCollection singlePulseTraces)
		{
			this.Analyse(multiPulseEventTable, iorRefWavelength, singlePulseTraces, false);
		}

		/// <summary>
		/// One merge pass for one table; the link table must already exist because its Count is
		/// read. An empty table returns before the performance counter is started, so Begin and End
		/// are only called in pairs on this path.
		/// </summary>
		private void Analyse(OlmPhysicalEventCollection multiPulseEventTable, double iorRefWavelength, SinglePulseTraceCollection singlePulseTraces, bool insertOtdrEvent)
		{
			if (multiPulseEventTable.Count == 0)
			{
				return;
			}

			OlmPerformanceCounterCategory.Current.MultiWavelengthAnalysisBegin();

			// The table is flattened from a clone, and the first flattened event's wavelength is
			// taken as the wavelength of this pass.
			OlmPhysicalEventCollection flatenedEventTable = MultiPulseAnalysis.BuildFlatenedEventTable(multiPulseEventTable.Clone() as OlmPhysicalEventCollection);
			double currentWavelength = flatenedEventTable[0].Wavelength;

			// Stays true when the link table is empty or its first element holds exactly one event
			// whose wavelength matches this table's; only then is the table rebuilt from this
			// wavelength alone instead of merged.
			bool sameWavelengthFromChainboard = true;
			if (this.linkElements.Count > 0)
			{
				if (this.linkElements[0].PhysicalEvents.Count > 1 || !OlmAnalysis.CompareWavelength(this.linkElements[0].PhysicalEvents[0].Wavelength, currentWavelength))
				{
					sameWavelengthFromChainboard = false;
				}
			}

			if (sameWavelengthFromChainboard)
			{
				// Discards all existing elements and rebuilds one per qualifying event of the
				// flattened table.
				MultiWavelengthAnalysis.FillLinkTable(flatenedEventTable, this.linkElements);
			}
			else
			{
				// Order matters here: distances are rescaled before matching so both wavelengths
				// are compared on one scale, missing events are measured once every element
				// exists, positions and losses are refreshed after that, and status comes last.
				this.CorrectIOR(flatenedEventTable, iorRefWavelength);

				MatchAndBuildLinkElements(flatenedEventTable);
			
				FillMissingEvents(flatenedEventTable[0].Wavelength, singlePulseTraces);

				UpdateElements();

				UpdateLinkElementStatus();
			}

			// Runs on both paths so every element's previous fiber section reflects the final
			// positions.
			AdjustFiberSections(this.linkElements, singlePulseTraces);

			UpdateLinkElementType();

			OlmPerformanceCounterCategory.Current.MultiWavelengthAnalysisEnd();
		}

		/// <summary>
		/// Fits one distance ratio between this table and the current link elements and applies it.
		/// The ratio is a weighted least-squares fit of event position p against element position
		/// q, sum(w·p²)/sum(w·p·q). For one pair p = 10000, q = 9990 it is 10000/9990 ≈ 1.0010,
		/// inside the ±0.25% bound, so it is applied; a ratio outside the bound, or no usable pair,
		/// changes nothing.
		/// </summary>
		private void CorrectIOR(OlmPhysicalEventCollection multiPulseEventTable, double iorRefWavelength)
		{
			double currentWavelength = multiPulseEventTable[0].Wavelength;

			// Find clearly defined clcts based on position within (0.25% x 4 = 1%)
			bool endOfFiberFound = false;
			double deltaProductSum = 0;
			double deltaMeanSquareSum = 0;
			for (int i = 0; i < multiPulseEventTable.Count; i++)
			{
				OlmPhysicalEvent olmPhysicalEvent = multiPulseEventTable[i];

				// Events before the first launch-level event are ignored; once one is seen the
				// flag stays set for the rest of the table.
				endOfFiberFound |= (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
				// Events flagged Added, which MeasureUndetectedPhysicalEventInElement can set on
				// measured insertions, are left out of the fit.
				if (endOfFiberFound && (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Added) != EventStatus.Added)
				{
					// Only events where a 1% distance shift exceeds their own tolerance carry
					// information: at 10000 m the shift is 100 m, so an event with a 5 m tolerance
					// is used, while at 300 m the 3 m shift does not exceed 5 m and the event is
					// skipped.
					bool eventMightBeUncertain = (olmPhysicalEvent.PhysicalEvent.Position * 4 * iorRatioDelta) > olmPhysicalEvent.PositionTolerance;
					if (eventMightBeUncertain)
					{
						// The nearest element anywhere in the tree, sub-link elements included, is
						// the candidate partner, and VerifyMatch must place it within the 0.25%
						// window.
						BaseLinkElement baseLinkElement = this.FindClosestBaseLinkElement(olmPhysicalEvent);
						double combinedPositionTolerance = 5 * MultiPulseEventMatching.GetCombinedPositionTolerance(olmPhysicalEvent, baseLinkElement);
						bool isCertainEvent = this.VerifyMatch(olmPhysicalEvent, baseLinkElement);

						// Elements already holding an Added event are never used as anchors.
						if (isCertainEvent && !this.IsAddedForSpan(baseLinkElement))
						{
							// The pair counts only when the match is mutual: the table event
							// closest to the element must be this same event. A zero element
							// position is excluded because the ratio below divides by it.
							int eventIndex = this.FindClosestEventIndex(baseLinkElement, multiPulseEventTable);
							if (eventIndex == i && baseLinkElement.Position != 0)
							{
								// Compute delta && x2
								double modelPositionFactor = olmPhysicalEvent.PhysicalEvent.Position / baseLinkElement.Position;
								// A single pair must agree within ±0.5%: 10000 against 9990 gives
								// 1.0010 and is accepted, 10000 against 9900 gives 1.0101 and is
								// not.
								if (modelPositionFactor > 1 - 2 * iorRatioDelta && modelPositionFactor < 1 + 2 * iorRatioDelta)
								{
									// Pairs with tighter tolerances weigh more; tolerances of 1 m
									// and 2 m give w = 1/3.5 ≈ 0.286. The 0.5 keeps the weight
									// finite when both tolerances are zero.
									double weightedFactor = 1 / (0.5 + olmPhysicalEvent.PositionTolerance + MultiPulseEventMatching.GetPositionTolerance(baseLinkElement));
									deltaProductSum += weightedFactor * olmPhysicalEvent.PhysicalEvent.Position * baseLinkElement.Position;
									deltaMeanSquareSum += weightedFactor * olmPhysicalEvent.PhysicalEvent.Position * olmPhysicalEvent.PhysicalEvent.Position;
								}
							}
						}
					}
				}
			}

			// NaN marks that no pair passed; a fitted ratio outside 1 ± 0.25% returns before
			// anything is rescaled.
			double newReferenceIor = Double.NaN;
			if (deltaProductSum > 0)
			{
				newReferenceIor = deltaMeanSquareSum / deltaProductSum;
				if (newReferenceIor < 1 - iorRatioDelta || newReferenceIor > 1 + iorRatioDelta)
				{
					return;
				}
			}

			if (!Double.IsNaN(newReferenceIor) && newReferenceIor > 0)
			{
				// When this table is at the reference wavelength, the other wavelengths already in
				// the link elements are stretched by the ratio and their IOR entries divided by
				// it; otherwise this table's events are shrunk by the ratio and only its own IOR
				// entry is multiplied. With ratio 1.001, an event at 10000 m in a non-reference
				// table moves to about 9990 m.
				if (OlmAnalysis.CompareWavelength(currentWavelength, iorRefWavelength))
				{
					this.ApplyReferenceIorFactor(newReferenceIor, currentWavelength);

					foreach (OtdrParameters otdrParameters in this.iorAppliedCollection)
					{
						if (!OlmAnalysis.CompareWavelength(otdrParameters.Wavelength, iorRefWavelength))
						{
							otdrParameters.PhysicalFiberCharacteristics[0].Ior /= newReferenceIor;
						}
					}
				}
				else
				{
					this.ApplyIorFactorToMultiPulseTable(newReferenceIor, multiPulseEventTable);
					foreach (OtdrParameters otdrParameters in this.iorAppliedCollection)
					{
						if (OlmAnalysis.CompareWavelength(otdrParameters.Wavelength, currentWavelength))
						{
							// Only the first IOR entry matching the current wavelength is scaled.
							otdrParameters.PhysicalFiberCharacteristics[0].Ior *= newReferenceIor;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// True when any event of the element carries Added; an element without events gives false.
		/// </summary>
		private bool IsAddedForSpan(BaseLinkElement linkElement)
		{
			foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
			{
				if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Rescales the whole link table from oldIor to newIor through the static overloads.
		/// </summary>
		public void ApplyNewReferenceIor(double newIor, double oldIor)
		{
			ApplyReferenceIor(this.linkElements, newIor, oldIor);
		}

		/// <summary>
		/// Positions scale by oldIor/newIor. A factor that is infinite, NaN, non-positive or
		/// exactly 1, for example oldIor = 0 or equal indices, leaves every element untouched.
		/// </summary>
		internal static void ApplyReferenceIor(LinkElementCollection linkElements, double newIor, double oldIor)
		{
			double iorFactor = newIor / oldIor;
			if (!Double.IsInfinity(iorFactor) && !Double.IsNaN(iorFactor) && iorFactor > 0 && iorFactor != 1)
			{
				foreach (LinkElement linkElement in linkElements)
				{
					ApplyReferenceIor(linkElement, newIor, oldIor);
				}
			}
		}

		/// <summary>
		/// Divides every distance of one top-level element by newIor/oldIor: its events, its
		/// previous fiber section, each sub-link element with its events, section and reports, and
		/// finally its own position and reports. For newIor 1.47 and oldIor 1.46 the factor is
		/// about 1.00685, so 10000 m becomes about 9931.97 m.
		/// </summary>
		internal static void ApplyReferenceIor(LinkElement linkElement, double newIor, double oldIor)
		{
			double iorFactor = newIor / oldIor;
			if (!Double.IsInfinity(iorFactor) && !Double.IsNaN(iorFactor) && iorFactor > 0 && iorFactor != 1)
			{
				// Being false, the sub-link elements below are always rescaled together with their
				// parent.
				bool keepRelativePosition = false;

				// Apply new reference Ior to link element and all of its sublink elements: change physical event position, fiber section, and link report position.
				foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
				{
					AdjustPosition(olmEvent, iorFactor);
				}

				if (linkElement.PreviousFiberSection != null)
				{
					linkElement.PreviousFiberSection.Length = linkElement.PreviousFiberSection.Length / iorFactor;
				}

				if (!keepRelativePosition)
				{
					for (int i = 0; i < linkElement.SubLinkElements.Count; i++)
					{
						SubLinkElement subLinkElement = linkElement.SubLinkElements[i];
						foreach (OlmPhysicalEvent olmSubEvent in subLinkElement.PhysicalEvents)
						{
							AdjustPosition(olmSubEvent, iorFactor);
						}

						if (subLinkElement.PreviousFiberSection != null)
						{
							subLinkElement.PreviousFiberSection.Length = subLinkElement.PreviousFiberSection.Length / iorFactor;
						}

						foreach (LinkReport linkReport in subLinkElement.LinkReports)
						{
							linkReport.Position /= iorFactor;
						}

						subLinkElement.Position /= iorFactor;
					}
				}

				linkElement.Position /= iorFactor;

				// Adjust port link reports now after derived link element position has been computed.
				foreach (LinkReport linkReport in linkElement.LinkReports)
				{
					linkReport.Position /= iorFactor;
				}
			}
		}

		/// <summary>
		/// Divides every distance of one event, its sub-events and its previous fiber section by
		/// iorFactor. Lengths are recomputed from the rescaled cursors rather than divided: cursors
		/// 1000 and 1010 with factor 1.001 become about 999.0 and 1008.99, length about 9.99.
		/// Passing 1/ratio multiplies instead.
		/// </summary>
		private static void AdjustPosition(OlmPhysicalEvent olmEvent, double iorFactor)
		{
			PhysicalEvent reflectiveEvent = olmEvent.PhysicalEvent;
			reflectiveEvent.Position = reflectiveEvent.Position / iorFactor;
			olmEvent.PhysicalEvent.CursorA /= iorFactor;
			olmEvent.PhysicalEvent.CursorB /= iorFactor;
			olmEvent.PhysicalEvent.Length = olmEvent.PhysicalEvent.CursorB - olmEvent.PhysicalEvent.CursorA;
			olmEvent.PhysicalEvent.SubCursorA /= iorFactor;
			olmEvent.PhysicalEvent.SubCursorB /= iorFactor;
			foreach (SubEvent subEvent in olmEvent.PhysicalEvent.SubEvents)
			{
				subEvent.PeakPosition /= iorFactor;
				subEvent.Position /= iorFactor;
			}
			if (olmEvent.PreviousFiberSection != null)
			{
				olmEvent.PreviousFiberSection.CursorA /= iorFactor;
				olmEvent.PreviousFiberSection.CursorB /= iorFactor;
				olmEvent.PreviousFiberSection.Position = olmEvent.PreviousFiberSection.Position / iorFactor;
				olmEvent.PreviousFiberSection.Length = olmEvent.PreviousFiberSection.CursorB - olmEvent.PreviousFiberSection.CursorA;
			}
		}

		/// <summary>
		/// Used when the current table is the reference: in every element, sub-link elements
		/// included, events of other wavelengths are multiplied by iorFactor via
		/// AdjustPosition(1/iorFactor), and the element moves to its best-tolerance event. Scanning
		/// an element stops at its first Added event; events before it are already adjusted and the
		/// element's position is then left unchanged.
		/// </summary>
		private void ApplyReferenceIorFactor(double iorFactor, double wavelength)
		{
			foreach (BaseLinkElement linkElement in this.linkElements.GetLinkElementsEnumerator())
			{
				bool isCertainEvent = false;
				foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
				{
					isCertainEvent |= (olmEvent.PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added;
					if (isCertainEvent)
					{
						break;
					}
					// Compared with exact inequality, unlike the CompareWavelength checks used
					// elsewhere.
					if (olmEvent.Wavelength != wavelength)
					{
						AdjustPosition(olmEvent, 1 / iorFactor);
					}
				}

				if (!isCertainEvent)
				{
					linkElement.Position = MultiWavelengthAnalysis.FindBestPosition(linkElement);
				}
			}

			// End-of-link entries are scaled once per other wavelength present in the first
			// element, using the same multiply as the events.
			if (this.linkElements.Count > 0)
			{
				foreach (OlmPhysicalEvent olmEvent in this.linkElements[0].PhysicalEvents)
				{
					if (olmEvent.Wavelength != wavelength)
					{
						this.ApplyIOrFactorToEndOfLink(1 / iorFactor, olmEvent.Wavelength);
					}
				}
			}
		}

		/// <summary>
		/// Divides both end distances of the entry for this wavelength; with no entry nothing
		/// changes. Callers pass 1/ratio to multiply.
		/// </summary>
		private void ApplyIOrFactorToEndOfLink(double iorFactor, double wavelength)
		{
			EndOfLink endOfLink = this.endOfLinks.FindByWavelength(wavelength);
			if (endOfLink != null)
			{
				endOfLink.EndOfRbsPosition = endOfLink.EndOfRbsPosition / iorFactor;
				endOfLink.Position = endOfLink.Position / iorFactor;
			}
		}

		/// <summary>
		/// Used when the current table is not the reference: divides every non-Added event of the
		/// table by iorFactor, then does the same to the end-of-link entry of the table's
		/// first-event wavelength.
		/// </summary>
		private void ApplyIorFactorToMultiPulseTable(double iorFactor, OlmPhysicalEventCollection multiPulseEventTable)
		{
			foreach (OlmPhysicalEvent olmEvent in multiPulseEventTable)
			{
				if ((olmEvent.PhysicalEvent.Status & EventStatus.Added) != EventStatus.Added)
				{
					AdjustPosition(olmEvent, iorFactor);
				}
			}

			if (multiPulseEventTable.Count > 0)
			{
				this.ApplyIOrFactorToEndOfLink(iorFactor, multiPulseEventTable[0].Wavelength);
			}
		}

		/// <summary>
		/// Returns the position of the event with the smallest PositionTolerance; on ties the first
		/// wins. NaN tolerances never compare smaller, so placeholder events for undetected
		/// wavelengths are passed over, and an element without a usable event keeps its own
		/// position.
		/// </summary>
		public static double FindBestPosition(BaseLinkElement linkElement)
		{
			double lowestTolerance = Double.MaxValue;
			int lowestIndex = -1;
			for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
			{
				if (linkElement.PhysicalEvents[i].PositionTolerance < lowestTolerance)
				{
					lowestTolerance = linkElement.PhysicalEvents[i].PositionTolerance;
					lowestIndex = i;
				}
			}

			if (lowestIndex >= 0)
			{
				return linkElement.PhysicalEvents[lowestIndex].PhysicalEvent.Position;
			}
			else
			{
				return linkElement.Position;
			}
		}

		/// <summary>
		/// Same choice restricted to events within [minPosition, maxPosition], bounds included.
		/// Without such an event the element's own position is clamped: with bounds 100 and 200, an
		/// element at 250 returns 200.
		/// </summary>
		public static double FindBestConstrainedPosition(BaseLinkElement linkElement, double minPosition, double maxPosition)
		{
			double lowestTolerance = Double.MaxValue;
			int lowestIndex = -1;
			for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
			{
				if (linkElement.PhysicalEvents[i].PositionTolerance < lowestTolerance)
				{
					if (!(linkElement.PhysicalEvents[i].PhysicalEvent.Position < minPosition) && !(linkElement.PhysicalEvents[i].PhysicalEvent.Position > maxPosition))
					{
						lowestTolerance = linkElement.PhysicalEvents[i].PositionTolerance;
						lowestIndex = i;
					}
				}
			}

			if (lowestIndex >= 0)
			{
				return linkElement.PhysicalEvents[lowestIndex].PhysicalEvent.Position;
			}
			else
			{
				if (linkElement.Position < minPosition)
				{
					return minPosition;
				}
				else if (linkElement.Position > maxPosition)
				{
					return maxPosition;
				}
				else
				{
					return linkElement.Position;
				}
			}
		}
		
		/// <summary>
		/// Returns the smallest event tolerance, or Double.MaxValue when no event has a tolerance
		/// below it, including when the element has no events.
		/// </summary>
		public static double FindBestPositionTolerance(BaseLinkElement linkElement)
		{
			double lowestTolerance = Double.MaxValue;
			int lowestIndex = -1;
			for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
			{
				if (linkElement.PhysicalEvents[i].PositionTolerance < lowestTolerance)
				{
					lowestTolerance = linkElement.PhysicalEvents[i].PositionTolerance;
					lowestIndex = i;
				}
			}

			return lowestTolerance;
		}

		#region Insertion of New Event Not Matching Link Element

		/// <summary>
		/// Wraps an unmatched event in a new element and inserts it just before the closest element
		/// if its position is smaller, otherwise just after, so a list ordered by position stays
		/// ordered. closestElementIdx must be a valid index; FindClosestLinkElementIndex gives -1
		/// for an empty table.
		/// </summary>
		private LinkElement AddElementFromEvent(OlmPhysicalEvent olmPhysicalEvent, int closestElementIdx)
		{
			// Add a new element when another wavelength as found an event before, but that one could be detected by this wavelength.
			LinkElement addedElement = this.InitializeNewElement(olmPhysicalEvent);
			int addedIdx;
			if (addedElement.Position < this.linkElements[closestElementIdx].Position)
			{
				addedIdx = closestElementIdx;
				this.linkElements.Insert(addedIdx, addedElement);
			}
			else
			{
				addedIdx = closestElementIdx + 1;
				this.linkElements.Insert(addedIdx, addedElement);
			}

			return addedElement;
		}

		/// <summary>
		/// Wavelengths of the first element's events in their stored order, or null when the table
		/// is empty.
		/// </summary>
		private double[] GetWavelengthsUsedSoFar()
		{
			double[] wavelengths = null;
			if (this.linkElements.Count > 0)
			{
				int size = this.linkElements[0].PhysicalEvents.Count;
				wavelengths = new double[size];
				for (int i = 0; i < size; i++)
				{
					wavelengths[i] = this.linkElements[0].PhysicalEvents[i].Wavelength;
				}
			}

			return wavelengths;
		}

		/// <summary>
		/// New element at the event's position with status and type converted from it; no fiber
		/// section is set.
		/// </summary>
		private LinkElement InitializeNewElement(OlmPhysicalEvent olmPhysicalEvent)
		{
			LinkElement addedElement = new LinkElement();
			addedElement.PhysicalEvents.Add(olmPhysicalEvent);
			addedElement.Position = olmPhysicalEvent.PhysicalEvent.Position;
			addedElement.Status = OlmAnalysis.ConvertOtdrEventStatus(olmPhysicalEvent.PhysicalEvent.Status);
			addedElement.Type = OlmAnalysis.ConvertOtdrEventType(olmPhysicalEvent.PhysicalEvent.Type);
			return addedElement;
		}

		#endregion Insertion of New Event Not Matching Link Element

		#region Insert Missing Events

		/// <summary>
		/// Distinct wavelengths of all events anywhere in the tree, sorted ascending.
		/// </summary>
		private List<double> GetAnalysedWavelengths()
		{
			List<double> wavelengths = new List<double>();
			foreach (BaseLinkElement linkElement in this.linkElements.GetLinkElementsEnumerator())
			{
				foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
				{
					if (!Mathematics.ContainsDouble(wavelengths.ToArray(), olmEvent.Wavelength))
					{
						wavelengths.Add(olmEvent.Wavelength);
					}
				}
			}

			wavelengths.Sort();

			return wavelengths;
		}

		/// <summary>
		/// Gives every top-level element an event at each wavelength seen anywhere in the table. In
		/// a consolidation measurement the inserted events are flagged Added, so later IOR fits
		/// skip those elements as anchors and ApplyReferenceIorFactor stops at them.
		/// </summary>
		private void FillMissingEvents(double currentWavelength, SinglePulseTraceCollection singlePulseTraces)
		{
			bool allowExtendOnlyMode = OlmAnalysis.IsConsolidationMeasurement(this.OlmMeasurement);
			List<double> analysedWavelengths = this.GetAnalysedWavelengths();
			foreach (LinkElement linkElement in this.linkElements)
			{
				foreach (double wavelength in analysedWavelengths)
				{
					if (linkElement.PhysicalEvents.FindByWavelength(wavelength) == null)
					{
						try
						{
							this.MeasureUndetectedPhysicalEventInElement(this.linkElements, linkElement, wavelength, allowExtendOnlyMode, singlePulseTraces);
						}
						catch
						{
							this.MeasureUndetectedPhysicalEventInElement(this.linkElements, linkElement, wavelength, allowExtendOnlyMode, singlePulseTraces);
						}
					}
				}
			}
		}

		/// <summary>
		/// Measures the element at every analysed wavelength without flagging the events. With
		/// allowGrouping, grouped elements are first split so each sub-link element becomes a
		/// top-level element, the linkElement reference follows its copy if it was one of them, and
		/// GroupElementManager regroups around it; otherwise the element comes back as the second
		/// of a pair whose first is null.
		/// </summary>
		internal LinkElementPair MeasureUndetectedPhysicalEventInElement(LinkElementCollection linkElements, BaseLinkElement linkElement, SinglePulseTraceCollection singlePulseTraces, bool allowGrouping)
		{
			List<double> wavelengths = LinkAnalysis.GetAnalysedWavelengths(linkElements);
			foreach (double wavelength in wavelengths)
			{
				this.MeasureUndetectedPhysicalEventInElement(linkElements, linkElement, wavelength, false, singlePulseTraces);
			}

			if (allowGrouping)
			{
				// A snapshot is needed because linkElements is cleared and refilled in place, so
				// the caller's collection ends up holding the split version.
				LinkElementCollection originalLinkElements = new LinkElementCollection();
				foreach (LinkElement baseLink in linkElements)
				{
					originalLinkElements.Add(baseLink);
				}

				linkElements.Clear();

				foreach (LinkElement baseLink in originalLinkElements)
				{
					if (BaseLinkElement.IsGroup(baseLink))
					{
						foreach (SubLinkElement subbaseLink in baseLink.SubLinkElements)
						{
							LinkElement link = new LinkElement(subbaseLink);
							linkElements.Add(link);
							if (subbaseLink == linkElement)
							{
								linkElement = link;
							}
						}
					}
					else
					{
						linkElements.Add(baseLink);
					}
				}

				GroupElementManager groupElementManager = new GroupElementManager(linkElements);
				return groupElementManager.GroupUnqualifiedEvents(linkElement);
			}
			else
			{
				LinkElementPair unpairedLinkElement = new LinkElementPair(null, linkElement);
				return unpairedLinkElement;
			}
		}

		/// <summary>
		/// Fills or creates the element's event at one wavelength, tags it with a fresh
		/// MultiPulseEventAttribute, lets LinkElementCharacterization measure it on the traces,
		/// optionally flags it Added, and recomputes fiber sections for the whole collection, so
		/// every call re-walks all elements.
		/// </summary>
		private void MeasureUndetectedPhysicalEventInElement(LinkElementCollection linkElements, BaseLinkElement linkElement, double wavelength, bool tagInsertedElement, SinglePulseTraceCollection singlePulseTraces)
		{
			double launchOffset = GetLaunchOffset(linkElements, wavelength);
			OlmPhysicalEvent olmEvent = CreatePhysicalEventCurrentWavelength(linkElement, wavelength, launchOffset);
			olmEvent.PhysicalEvent.Tag = new MultiPulseEventAttribute();

			LinkElementCharacterization.MeasureUndetectedEvent(linkElements, linkElement, olmEvent, singlePulseTraces, this.olmMeasurement);
			if (tagInsertedElement)
			{
				olmEvent.PhysicalEvent.Status |= EventStatus.Added;
			}
			
			AdjustFiberSections(linkElements, singlePulseTraces);
		}

		/// <summary>
		/// Offset between the first element's event at this wavelength, or its first event when
		/// none matches, and that element's position, so inserted events sit where this wavelength
		/// sees the element. First element at 0 with its event at 12.5 gives 12.5, placing an
		/// element at 5000 at 5012.5. An empty table or empty first element gives 0.
		/// </summary>
		internal static double GetLaunchOffset(LinkElementCollection linkElements, double wavelength)
		{
			if (linkElements.Count == 0 || linkElements[0].PhysicalEvents.Count == 0)
			{
				return 0;
			}

			OlmPhysicalEvent olmEvent = linkElements[0].PhysicalEvents.FindByWavelength(wavelength);
			if (olmEvent == null)
			{
				olmEvent = linkElements[0].PhysicalEvents[0];
				if (olmEvent == null)
				{
					return 0;
				}
			}

			return olmEvent.PhysicalEvent.Position - linkElements[0].Position;
		}

		/// <summary>
		/// Reuses the element's event at this wavelength or inserts a new one before the first
		/// event of larger wavelength, then resets it to a point event at element position plus
		/// offset with NaN loss, reflectance, curve level and tolerance. The NaN tolerance later
		/// makes FindBestPosition pass over it and lets UpdateElement estimate its curve level.
		/// </summary>
		private static OlmPhysicalEvent CreatePhysicalEventCurrentWavelength(BaseLinkElement linkElement, double wavelength, double launchOffset)
		{
			OlmPhysicalEvent result = null;
			if (linkElement.PhysicalEvents != null)
			{
				result = linkElement.PhysicalEvents.FindByWavelength(wavelength);
			}

			if (result == null)
			{
				result = new OlmPhysicalEvent();
				int i = 0;
				for (; i < linkElement.PhysicalEvents.Count; i++)
				{
					if (linkElement.PhysicalEvents[i].Wavelength > wavelength)
					{
						break;
					}
				}

				linkElement.PhysicalEvents.Insert(i, result);
			}

			if (result.PhysicalEvent == null)
			{
				result.PhysicalEvent = new PhysicalEvent();
			}

			result.Wavelength = wavelength;
			result.PhysicalEvent.Position = linkElement.Position + launchOffset;
			result.PhysicalEvent.CursorA = linkElement.Position + launchOffset;
			result.PhysicalEvent.CursorB = linkElement.Position + launchOffset;
			result.PhysicalEvent.SubCursorA = linkElement.Position + launchOffset;
			result.PhysicalEvent.SubCursorB = linkElement.Position + launchOffset;
			result.PhysicalEvent.Loss = Double.NaN;
			result.PhysicalEvent.Reflectance = Double.NaN;
			result.PhysicalEvent.CurveLevel = Double.NaN;
			result.PositionTolerance = Double.NaN;
			result.PhysicalEvent.Type = OlmAnalysis.ConvertLinkElementTypeToEventType(linkElement.Type);
			result.PhysicalEvent.Status = OlmAnalysis.ConvertLinkElementStatusToEventStatus(linkElement.Status);

			// If some are found then maybe the currently updated ones are part of them if reflectance change.
			if (linkElement.PhysicalEvents.Count > 0)
			{
				// Position 0 can be the new event itself when it was inserted first, in which case
				// only its own converted flags remain.
				result.PhysicalEvent.Status |= (linkElement.PhysicalEvents[0].PhysicalEvent.Status & (EventStatus.EndOfFiber | EventStatus.LaunchLevel | EventStatus.IsLastEvent | EventStatus.IsFirstEvent));
			}

			return result;
		}

		/// <summary>
		/// Looks downstream for the first element, never the last one, whose event at this
		/// wavelength carries a MultiPulseEventAttribute with a fitted Lsa on its preceding
		/// backscatter, and evaluates that fit at this element's position. Returns NaN when no such
		/// fit is found or the fit starts after the element.
		/// </summary>
		private double EvaluateCurveLevelOfUndetectedEvent(LinkElement linkElement, double wavelength)
		{
			int closestIdx = linkElements.IndexOf(linkElement) + 1;
			RbsLsa rbsLsa = null;
			for (; closestIdx < linkElements.Count - 1; closestIdx++)
			{
				LinkElement closestElement = linkElements[closestIdx];
				OlmPhysicalEvent olmEvent = closestElement.PhysicalEvents.FindByWavelength(wavelength);
				if (olmEvent != null)
				{
					MultiPulseEventAttribute gainControlAttr = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
					if (gainControlAttr != null && gainControlAttr.PreviousRbs.Lsa != null)
					{
						rbsLsa = gainControlAttr.PreviousRbs.Lsa;
						break;
					}
				}
			}

			if (rbsLsa == null)
			{
				return Double.NaN;
			}

			if (rbsLsa.StartPosition <= linkElement.Position)
			{
				double curveLevel = rbsLsa.ValueFit(linkElement.Position);
				return curveLevel;
			}
			else
			{
				return Double.NaN;
			}
		}

		#endregion Insert Missing Events

		#region Compute Motions

		/// <summary>
		/// Walks all elements in tree order and gives each a previous fiber section derived from
		/// its predecessor. The first sub-link element after a main element copies the main
		/// element's section; every other element gets a new section of length position minus
		/// previous position plus per-wavelength sections from ComputeSection. For M, S1, S2, N: S1
		/// copies M's, S2 spans S1 to S2, N spans S2 to N.
		/// </summary>
		internal static void AdjustFiberSections(LinkElementCollection linkElements, SinglePulseTraceCollection singlePulseTraces)
		{
			BaseLinkElement previousLinkElement = null;
			bool previousIsSub = false;
			bool previousPreviousIsSub = false; // Used to skip the first element after the main element.
			foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
			{
				if (previousLinkElement != null)
				{
					SubLinkElement subLinkElement = linkElement as SubLinkElement;
					bool isSub = subLinkElement != null;
					// True only for a sub-link element whose two predecessors were not marked this
					// way: for M, S1, S2, S3 the values are true, false, false.
					previousIsSub = isSub && !previousIsSub && !previousPreviousIsSub;
					previousPreviousIsSub = isSub;

					if (previousIsSub)
					{
						if (previousLinkElement.PreviousFiberSection != null)
						{
							linkElement.PreviousFiberSection = previousLinkElement.PreviousFiberSection.Clone() as OlmFiberSection;
							// Events are copied by index, so the previous element must hold the
							// same wavelengths in the same order, each already with a section.
							for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
							{
								linkElement.PhysicalEvents[i].PreviousFiberSection = previousLinkElement.PhysicalEvents[i].PreviousFiberSection.Clone() as FiberSection;
							}
						}
					}
					else
					{
						double length = linkElement.Position - previousLinkElement.Position;
						linkElement.PreviousFiberSection = new OlmFiberSection();
						linkElement.PreviousFiberSection.Length = length;

						bool smallLength = length < 500; // Required for cluster OTDR hitting end of fiber inside access link fiber section after launch fiber such as in ethernet with long launch fiber and cluster OTDR.
						for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
						{
							OlmPhysicalEvent event2 = linkElement.PhysicalEvents[i];
							// Per-wavelength sections are built only where the previous element
							// has an event at that wavelength; other events keep the section they
							// had.
							OlmPhysicalEvent event1 = previousLinkElement.PhysicalEvents.FindByWavelength(event2.Wavelength);
							if (event1 != null)
							{
								PhysicalFiberCharacteristics physicalFiberCharacteristics = GetFiberCharacteristics(event1.Wavelength, singlePulseTraces);
								FiberSection section = MultiPulseEventCharacterization.ComputeSection(event1.PhysicalEvent, event2.PhysicalEvent, physicalFiberCharacteristics, smallLength);
								linkElement.PhysicalEvents[i].PreviousFiberSection = section;
							}
						}
					}
				}

				previousLinkElement = linkElement;
			}
		}

		/// <summary>
		/// First trace whose wavelength is within 1e-9 and that has characteristics; null when none
		/// qualifies or the trace list is null.
		/// </summary>
		private static PhysicalFiberCharacteristics GetFiberCharacteristics(double wavelength, SinglePulseTraceCollection singlePulseTraces)
		{
			if (singlePulseTraces == null)
			{
				return null;
			}

			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (Math.Abs(trace.Wavelength - wavelength) < 1e-9 && trace.FirstPhysicalFiberCharacteristics != null)
				{
					return trace.FirstPhysicalFiberCharacteristics;
				}
			}

			return null;
		}

		#endregion Compute Losses

		#region Closest Finding

		/// <summary>
		/// Nearest element anywhere in the tree by absolute distance; the first wins on ties; null
		/// on an empty table.
		/// </summary>
		private BaseLinkElement FindClosestBaseLinkElement(OlmPhysicalEvent eventRef)
		{
			double lowestDist = double.MaxValue;
			BaseLinkElement result = null;
			foreach (BaseLinkElement baseLinkElement in this.linkElements.GetLinkElementsEnumerator())
			{
				if (Math.Abs(eventRef.PhysicalEvent.Position - baseLinkElement.Position) < lowestDist)
				{
					lowestDist = Math.Abs(eventRef.PhysicalEvent.Position - baseLinkElement.Position);
					result = baseLinkElement;
				}
			}

			return result;
		}

		/// <summary>
		/// Same search over top-level elements only, returning an index, or -1 for an empty table.
		/// </summary>
		private int FindClosestLinkElementIndex(OlmPhysicalEvent eventRef)
		{
			double lowestDist = double.MaxValue;
			int closestIdx = -1;
			for (int i = 0; i < this.linkElements.Count; i++)
			{
				LinkElement linkElement = this.linkElements[i];
				if (Math.Abs(eventRef.PhysicalEvent.Position - linkElement.Position) < lowestDist)
				{
					lowestDist = Math.Abs(eventRef.PhysicalEvent.Position - linkElement.Position);
					closestIdx = i;
				}
			}
			return closestIdx;
		}

		/// <summary>
		/// Index of the table event closest to the element, -1 for an empty table; CorrectIOR
		/// compares it with its own loop index to require a mutual match.
		/// </summary>
		private int FindClosestEventIndex(BaseLinkElement elementRef, OlmPhysicalEventCollection multiPulseEventTable)
		{
			double lowestDist = double.MaxValue;
			int closestIdx = -1;
			for (int i = 0; i < multiPulseEventTable.Count; i++)
			{
				OlmPhysicalEvent eventRef = multiPulseEventTable[i];
				if (Math.Abs(elementRef.Position - eventRef.PhysicalEvent.Position) < lowestDist)
				{
					lowestDist = Math.Abs(elementRef.Position - eventRef.PhysicalEvent.Position);
					closestIdx = i;
				}
			}
			return closestIdx;
		}

		#endregion Closest Finding

		#region Element Update

		/// <summary>
		/// Accepts when the element lies within ±0.25% of the event position, widened by the
		/// combined tolerance: an event at 10000 with tolerance 3 accepts elements from 9972 to
		/// 10028.
		/// </summary>
		private bool VerifyMatch(OlmPhysicalEvent olmPhysicalEvent, BaseLinkElement linkElement)
		{
			double combinedTolerance = MultiPulseEventMatching.GetCombinedPositionTolerance(olmPhysicalEvent, linkElement);
			double olmEventPosition = olmPhysicalEvent.PhysicalEvent.Position;
			double minPosition = olmEventPosition * 0.9975 - combinedTolerance;
			double maxPosition = olmEventPosition * 1.0025 + combinedTolerance;
			return linkElement.Position >= minPosition && linkElement.Position <= maxPosition;
		}

		/// <summary>
		/// Appends, without clearing, one element per event in table order. The first event never
		/// gets a section; later ones get a new section carrying only the length of the event's own
		/// previous section.
		/// </summary>
		public static void FillLinkElementsWithOlmPhysicalEvents(OlmPhysicalEventCollection olmPhysicalEvents, LinkElementCollection linkElements)
		{
			for (int i = 0; i < olmPhysicalEvents.Count; i++)
			{
				OlmPhysicalEvent olmPhySicalEvent = olmPhysicalEvents[i];
				LinkElement linkElement = new LinkElement();
				linkElement.PhysicalEvents.Add(olmPhySicalEvent);
				linkElement.Position = olmPhySicalEvent.PhysicalEvent.Position;
				linkElement.Status = OlmAnalysis.ConvertOtdrEventStatus(olmPhySicalEvent.PhysicalEvent.Status);
				linkElement.Type = OlmAnalysis.ConvertOtdrEventType(olmPhySicalEvent.PhysicalEvent.Type);

				if (i > 0 && olmPhySicalEvent.PreviousFiberSection != null)
				{
					OlmFiberSection fs = new OlmFiberSection();
					fs.Length = olmPhySicalEvent.PreviousFiberSection.Length;
					linkElement.PreviousFiberSection = fs;
				}
				linkElements.Add(linkElement);
			}
		}

		/// <summary>
		/// Clears and rebuilds the table from events starting at the first launch-level event,
		/// skipping Added ones, and stops after the first non-Added end-of-fiber event, which is
		/// included. A non-Added end-of-fiber event met before any launch-level event also stops
		/// the scan and leaves the table empty. The i &gt; 0 test uses the source index, so the
		/// first element gets a section when the launch-level event is not at index 0.
		/// </summary>
		public static void FillLinkTable(OlmPhysicalEventCollection olmPhysicalEvents, LinkElementCollection linkElements)
		{
			linkElements.Clear();
			bool first = false;
			for (int i = 0; i < olmPhysicalEvents.Count; i++)
			{
				OlmPhysicalEvent olmPhySicalEvent = olmPhysicalEvents[i];
				if ((olmPhySicalEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
				{
					first = true;
				}
				if ((olmPhySicalEvent.PhysicalEvent.Status & EventStatus.Added) != EventStatus.Added)
				{
					if (first)
					{
						LinkElement linkElement = new LinkElement();
						linkElement.PhysicalEvents.Add(olmPhySicalEvent);
						linkElement.Position = olmPhySicalEvent.PhysicalEvent.Position;
						linkElement.Status = OlmAnalysis.ConvertOtdrEventStatus(olmPhySicalEvent.PhysicalEvent.Status);
						linkElement.Type = OlmAnalysis.ConvertOtdrEventType(olmPhySicalEvent.PhysicalEvent.Type);

						if (i > 0 && olmPhySicalEvent.PreviousFiberSection != null)
						{
							OlmFiberSection fs = new OlmFiberSection();
							fs.Length = olmPhySicalEvent.PreviousFiberSection.Length;
							linkElement.PreviousFiberSection = fs;
						}
						linkElements.Add(linkElement);
					}

					if ((olmPhySicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Applies the type rule to every element, sub-link elements included.
		/// </summary>
		private void UpdateLinkElementType()
		{
			foreach (BaseLinkElement linkElementEnumerator in this.linkElements.GetLinkElementsEnumerator())
			{
				UpdateLinkElementType(linkElementEnumerator);
			}
		}

		internal static void UpdateLinkElementType(BaseLinkElement linkElement)
		{
			// A non-reflective element is a splice and a reflective one a connector; a pre-amp
			// attenuated event outranks a reflective one.
			LinkElementType linkElementType = LinkElementType.Splice;
			bool reflective = false;
			bool preAmpAttenuated = false;
			// Events of all wavelengths are pooled, so one reflective wavelength is enough to make
			// the element a connector.
			for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
			{
				EventType eventType = linkElement.PhysicalEvents[i].PhysicalEvent.Type;
				if ((eventType == EventType.Reflection || eventType == EventType.DeterminationTooCloseToNext))
				{
					reflective = true;
				}

				if (eventType == EventType.PreAmpAttenuatedEvent)
				{
					preAmpAttenuated = true;
				}
			}

			if (preAmpAttenuated)
			{
				linkElementType = LinkElementType.Attenuated;
			}
			else if (reflective)
			{
				linkElementType = LinkElementType.Connector;
			}

			linkElement.Type = linkElementType;
		}

		/// <summary>
		/// Resets every element's status to zero, then sets EndOfFiber on the last element in tree
		/// order that holds any end-of-fiber event.
		/// </summary>
		private void UpdateLinkElementStatus()
		{
			BaseLinkElement gainerOrFirstDetectableElement = null;
			BaseLinkElement reflectiveElement = null;
			BaseLinkElement eofElement = null;

			foreach (BaseLinkElement linkElement in this.linkElements.GetLinkElementsEnumerator())
			{
				LinkElementStatus linkElementStatus = 0;
				for (int i = 0; i < linkElement.PhysicalEvents.Count; i++)
				{
					EventStatus eventStatus = linkElement.PhysicalEvents[i].PhysicalEvent.Status;
					if ((eventStatus & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						eofElement = linkElement;
					}

					if ((eventStatus & EventStatus.IsFirstEvent) == EventStatus.IsFirstEvent)
					{
						reflectiveElement = linkElement;
					}

					if ((eventStatus & EventStatus.IsLastEvent) == EventStatus.IsLastEvent && gainerOrFirstDetectableElement == null)
					{
						gainerOrFirstDetectableElement = linkElement;
					}
				}

				linkElement.Status = linkElementStatus;
			}

			if (eofElement != null)
			{
				eofElement.Status |= LinkElementStatus.EndOfFiber;
			}

			if (gainerOrFirstDetectableElement != null)
			{
				gainerOrFirstDetectableElement.Status |= LinkElementStatus.None;
			}

			if (reflectiveElement != null)
			{
				reflectiveElement.Status |= LinkElementStatus.None;
			}
		}

		/// <summary>
		/// Filters the table like FillLinkTable, except that an end-of-fiber event before the first
		/// launch-level event does not stop the scan, then asks MultiPulseEventMatching for the
		/// element matching each remaining event. Result entry i belongs to filtered event i: a
		/// null entry creates a new element beside the closest one, a match either inserts the
		/// event at its wavelength or replaces the element's event of that wavelength.
		/// </summary>
		private void MatchAndBuildLinkElements(OlmPhysicalEventCollection multiPulseEventTable)
		{
			OlmPhysicalEventCollection subsetOfMultiPulseEventTable = new OlmPhysicalEventCollection();
			bool first = false;
			foreach (OlmPhysicalEvent olmPhysicalEvent in multiPulseEventTable)
			{
				first |= (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel;
				if (first && (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Added) != EventStatus.Added)
				{
					subsetOfMultiPulseEventTable.Add(olmPhysicalEvent);

					if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
					{
						break;
					}
				}
			}

			if (subsetOfMultiPulseEventTable.Count == 0)
			{
				return;
			}

			MultiPulseEventMatching multiPulseEventMatching = new MultiPulseEventMatching();
			LinkElementCollection matchingsElements = multiPulseEventMatching.IdentifyMatchingElements(this.linkElements, subsetOfMultiPulseEventTable);

			for (int i = 0; i < matchingsElements.Count; i++)
			{
				LinkElement linkElement = matchingsElements[i];
				OlmPhysicalEvent olmEvent = subsetOfMultiPulseEventTable[i];
				if (linkElement == null)
				{
					int linkElementIdx = this.FindClosestLinkElementIndex(olmEvent);
					this.AddElementFromEvent(olmEvent, linkElementIdx);
				}
				else
				{
					OlmPhysicalEvent olmEventPresent = linkElement.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
					if (olmEventPresent == null)
					{
						this.InsertOlmEventInElement(linkElement, olmEvent);
					}
					else
					{
						int eventIndex = linkElement.PhysicalEvents.IndexOf(olmEventPresent);
						linkElement.PhysicalEvents[eventIndex] = olmEvent;
					}
				}
			}
		}

		/// <summary>
		/// Inserts before the first event of larger wavelength, so equal wavelengths go after
		/// existing ones and ascending order is kept.
		/// </summary>
		private void InsertOlmEventInElement(BaseLinkElement element, OlmPhysicalEvent eventToInsert)
		{
			int i = 0;
			for (; i < element.PhysicalEvents.Count; i++)
			{
				if (element.PhysicalEvents[i].Wavelength > eventToInsert.Wavelength)
				{
					break;
				}
			}

			element.PhysicalEvents.Insert(i, eventToInsert);
		}

		private void UpdateElements()
		{
			for (int i = 0; i < this.linkElements.Count; i++)
			{
				this.UpdateElement(this.linkElements[i]);
			}
		}

		/// <summary>
		/// Moves the element to its best-tolerance event, then fills derived values per wavelength.
		/// Top-level placeholder events with NaN curve level and tolerance get a curve level from
		/// downstream backscatter. For grouped elements the event spans to the last sub-link
		/// element's end cursors, its loss is the first sub's estimated curve level minus the last
		/// sub's estimated end level, and its reflectance is the highest among the subs; sub events
		/// are read by the same index i, so subs must list wavelengths in the element's order.
		/// </summary>
		private void UpdateElement(LinkElement element)
		{
			element.Position = MultiWavelengthAnalysis.FindBestPosition(element);
			for (int i = 0; i < element.PhysicalEvents.Count; i++)
			{
				OlmPhysicalEvent olmEvent = element.PhysicalEvents[i];
				if (!BaseLinkElement.IsSub(element) && (Double.IsNaN(olmEvent.PhysicalEvent.CurveLevel) && Double.IsNaN(olmEvent.PositionTolerance)))
				{
					olmEvent.PhysicalEvent.CurveLevel = this.EvaluateCurveLevelOfUndetectedEvent(element, olmEvent.Wavelength);
				}

				// Skipped when there are no subs or the last sub has fewer than i + 1 events.
				if (element.SubLinkElements.Count > 0 && i < element.SubLinkElements[element.SubLinkElements.Count - 1].PhysicalEvents.Count)
				{
					olmEvent.PhysicalEvent.CursorB = element.SubLinkElements[element.SubLinkElements.Count - 1].PhysicalEvents[i].PhysicalEvent.CursorB;
					olmEvent.PhysicalEvent.SubCursorB = element.SubLinkElements[element.SubLinkElements.Count - 1].PhysicalEvents[i].PhysicalEvent.SubCursorB;
					olmEvent.PhysicalEvent.Length = olmEvent.PhysicalEvent.CursorB - olmEvent.PhysicalEvent.CursorA;

					MultiPulseEventAttribute firstSubMultiPulseEventAttribute = null;
					MultiPulseEventAttribute lastSubMultiPulseEventAttribute = null;
					foreach (SubLinkElement subElement in element.SubLinkElements)
					{
						if (subElement.PhysicalEvents[i].PhysicalEvent.Tag as MultiPulseEventAttribute != null)
						{
							if (firstSubMultiPulseEventAttribute == null)
							{
								firstSubMultiPulseEventAttribute = subElement.PhysicalEvents[i].PhysicalEvent.Tag as MultiPulseEventAttribute;
							}
							lastSubMultiPulseEventAttribute = subElement.PhysicalEvents[i].PhysicalEvent.Tag as MultiPulseEventAttribute;
						}
					}

					if (firstSubMultiPulseEventAttribute != null && lastSubMultiPulseEventAttribute != null)
					{
						// Levels 20 and 18.5 give a loss of 1.5; a NaN level on either side leaves
						// the existing loss in place.
						double eventLoss = firstSubMultiPulseEventAttribute.EstimatedCurveLevel - lastSubMultiPulseEventAttribute.EstimatedEndLevel;
						if (!Double.IsNaN(eventLoss))
						{
							olmEvent.PhysicalEvent.Loss = eventLoss;

							// A non-negative loss is flagged PEAK_POWER_TOO_LOW when the start
							// level is above the preceding saturation level or the end level is at
							// or below the end noise level.
							if (eventLoss >= 0 && (firstSubMultiPulseEventAttribute.EstimatedCurveLevel > firstSubMultiPulseEventAttribute.PreviousRbs.SaturationLevel
								|| lastSubMultiPulseEventAttribute.EstimatedEndLevel <= lastSubMultiPulseEventAttribute.EndNoiseLevel))
							{
								olmEvent.PhysicalEvent.Status |= EventStatus.PEAK_POWER_TOO_LOW;
							}
						}
					}

					// Starts at negative infinity so NaN reflectances, which never compare
					// greater, are passed over; if none is greater or the maximum is infinite the
					// result is NaN. The saturation flag follows the sub that supplied the
					// maximum.
					double maxReflectance = Double.NegativeInfinity;
					bool reflectanceSaturated = false;
					for (int j = 0; j < element.SubLinkElements.Count; j++)
					{
						double reflectance = element.SubLinkElements[j].PhysicalEvents[i].PhysicalEvent.Reflectance;
						bool reflectanceSaturatedTmp = (element.SubLinkElements[j].PhysicalEvents[i].PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
						if (reflectance > maxReflectance)
						{
							maxReflectance = reflectance;
							reflectanceSaturated = reflectanceSaturatedTmp;
						}
					}
					if (Double.IsInfinity(maxReflectance))
					{
						olmEvent.PhysicalEvent.Reflectance = Double.NaN;
					}
					else
					{
						olmEvent.PhysicalEvent.Reflectance = maxReflectance;
						if (reflectanceSaturated)
						{
							olmEvent.PhysicalEvent.Status |= EventStatus.Saturated;
						}
						else
						{
							olmEvent.PhysicalEvent.Status &= ~EventStatus.Saturated;
						}
					}
				}
			}
		}

		/// <summary>
		/// NaN when the sub-event has no MultiPulseEventAttribute tag.
		/// </summary>
		private double GetEstimatedCurveLevel(SubEvent subEvent)
		{
			MultiPulseEventAttribute attr = subEvent.Tag as MultiPulseEventAttribute;
			if (attr == null)
			{
				return Double.NaN;
			}
			else
			{
				return attr.EstimatedCurveLevel;
			}
		}

		/// <summary>
		/// Builds a sub-link element for one sub-event, holding a single event at the parent
		/// event's wavelength.
		/// </summary>
		private SubLinkElement CreateSubElementFromSubEvent(SubEvent subEvent, OlmPhysicalEvent olmEvent)
		{
			SubLinkElement sub = new SubLinkElement();
			sub.Position = subEvent.Position;
			sub.Status = OlmAnalysis.ConvertOtdrEventStatus(subEvent.Status);
			sub.Type = OlmAnalysis.ConvertOtdrEventType(subEvent.Type);

			OlmPhysicalEvent subOlmEvent = this.CreateOlmPhysicalEvent(subEvent, olmEvent);

			sub.PhysicalEvents.Add(subOlmEvent);

			return sub;
		}

		/// <summary>
		/// Builds a sub-link element around an existing event, taking its position, status and
		/// type.
		/// </summary>
		private SubLinkElement CreateSubElementFromEvent(OlmPhysicalEvent olmEvent)
		{
			SubLinkElement sub = new SubLinkElement();
			sub.Position = olmEvent.PhysicalEvent.Position;
			sub.Status = OlmAnalysis.ConvertOtdrEventStatus(olmEvent.PhysicalEvent.Status);
			sub.Type = OlmAnalysis.ConvertOtdrEventType(olmEvent.PhysicalEvent.Type);

			sub.PhysicalEvents.Add(olmEvent);

			return sub;
		}

		/// <summary>
		/// Wavelength and tolerance come from the parent event, measured values and tag from the
		/// sub-event. The span runs to the next sub-event's position, or to the parent's CursorB
		/// for the last one; Length is set to 0 rather than from the cursors, and peak reflection
		/// and local noise are NaN.
		/// </summary>
		private OlmPhysicalEvent CreateOlmPhysicalEvent(SubEvent subEvent, OlmPhysicalEvent olmEvent)
		{
			OlmPhysicalEvent olmPhysicalEvent = new OlmPhysicalEvent();
			olmPhysicalEvent.Wavelength = olmEvent.Wavelength;
			olmPhysicalEvent.PositionTolerance = olmEvent.PositionTolerance;
			olmPhysicalEvent.PhysicalEvent = new PhysicalEvent();
			olmPhysicalEvent.PhysicalEvent.Position = subEvent.Position;
			olmPhysicalEvent.PhysicalEvent.CursorA = subEvent.Position;
			olmPhysicalEvent.PhysicalEvent.CursorB = GetEndOfSubEventPosition(subEvent, olmEvent);
			olmPhysicalEvent.PhysicalEvent.Loss = subEvent.Loss;
			olmPhysicalEvent.PhysicalEvent.Reflectance = subEvent.Reflectance;
			olmPhysicalEvent.PhysicalEvent.CurveLevel = this.GetEstimatedCurveLevel(subEvent);
			olmPhysicalEvent.PhysicalEvent.Length = 0;
			olmPhysicalEvent.PhysicalEvent.PeakReflectionToRbs = Double.NaN;
			olmPhysicalEvent.PhysicalEvent.Status = subEvent.Status;
			olmPhysicalEvent.PhysicalEvent.Type = subEvent.Type;
			olmPhysicalEvent.PhysicalEvent.Tag = subEvent.Tag;
			olmPhysicalEvent.PhysicalEvent.LocalNoise = Double.NaN;
			return olmPhysicalEvent;
		}

		private double GetEndOfSubEventPosition(SubEvent subEvent, OlmPhysicalEvent olmEvent)
		{
			int subEventIdx = olmEvent.PhysicalEvent.SubEvents.IndexOf(subEvent);
			if (subEventIdx < (olmEvent.PhysicalEvent.SubEvents.Count - 1))
			{
				return olmEvent.PhysicalEvent.SubEvents[subEventIdx + 1].Position;
			}
			else
			{
				return olmEvent.PhysicalEvent.CursorB;
			}
		}

		/// <summary>
		/// Sub-link element with one NaN placeholder event at this position for each wavelength of
		/// the first element; GetWavelengthsUsedSoFar returns null for an empty table, so the table
		/// must not be empty.
		/// </summary>
		private SubLinkElement CreateEmptySubElement(double position)
		{
			SubLinkElement sub = new SubLinkElement();
			sub.Position = position;
			double[] wavelengths = this.GetWavelengthsUsedSoFar();
			for (int i = 0; i < wavelengths.Length; i++)
			{
				OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
				olmEvent.Wavelength = wavelengths[i];
				olmEvent.PhysicalEvent = new PhysicalEvent();
				olmEvent.PhysicalEvent.Position = position;
				olmEvent.PhysicalEvent.CursorA = position;
				olmEvent.PhysicalEvent.CursorB = position;
				olmEvent.PhysicalEvent.Loss = Double.NaN;
				olmEvent.PhysicalEvent.Reflectance = Double.NaN;
				olmEvent.PositionTolerance = Double.NaN;

				sub.PhysicalEvents.Add(olmEvent);
			}

			return sub;
		}
		
		/// <summary>
		/// Inserts before the first sub with a larger position, so equal positions go after
		/// existing subs; the sub is built from a new element through the SubLinkElement
		/// constructor.
		/// </summary>
		private void InsertSubElementFromOlmEvent(LinkElement element, OlmPhysicalEvent olmEvent)
		{
			int i = 0;
			for (; i < element.SubLinkElements.Count; i++)
			{
				if (element.SubLinkElements[i].Position > olmEvent.PhysicalEvent.Position)
				{
					break;
				}
			}

			LinkElement sub = this.InitializeNewElement(olmEvent);
			element.SubLinkElements.Insert(i, new SubLinkElement(sub));
		}

		#endregion Element Update
	}
}
