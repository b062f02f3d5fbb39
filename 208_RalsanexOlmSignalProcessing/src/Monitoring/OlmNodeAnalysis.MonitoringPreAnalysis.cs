using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	/// <summary>
	/// Traces recalculation for monitoring special cases
	/// </summary>
	public partial class OlmNodeAnalysis
	{
		#region Monitoring specific pre-analysis (Baseline modifications, trace recalculation, etc...)

		private static void ClearThresholdsNotApplicableToAdHocRD(OlmMeasurement measure)
		{
			measure.Thresholds.MaximumLinkLength.Applicable = false;
			measure.Thresholds.MinimumLinkLength.Applicable = false;
			if (measure.Thresholds.Monitoring != null)
			{
				if (measure.Thresholds.Monitoring.InjectionDeviation != null)
				{
					measure.Thresholds.Monitoring.InjectionDeviation.Applicable = false;
				}
				if (measure.Thresholds.Monitoring.LinkLossDeviation != null)
				{
					measure.Thresholds.Monitoring.LinkLossDeviation.Applicable = false;
				}
				if (measure.Thresholds.Monitoring.ReflectanceDeviation != null)
				{
					measure.Thresholds.Monitoring.ReflectanceDeviation.Applicable = false;
				}
				if (measure.Thresholds.Monitoring.LossDeviation != null)
				{
					measure.Thresholds.Monitoring.LossDeviation.Applicable = false;
				}
			}
			foreach (BasicThreshold t in measure.Thresholds.Otdr)
			{
				if (t.ConnectorLoss != null)
				{
					t.ConnectorLoss.Applicable = false;
				}
				if (t.CumulatedLoss != null)
				{
					t.CumulatedLoss.Applicable = false;
				}
				if (t.FiberSectionAttenuation != null)
				{
					t.FiberSectionAttenuation.Applicable = false;
				}
				if (t.FirstConnectorLoss != null)
				{
					t.FirstConnectorLoss.Applicable = false;
				}
				if (t.FirstConnectorReflectance != null)
				{
					t.FirstConnectorReflectance.Applicable = false;
				}
				if (t.MaximumSpanLength != null)
				{
					t.MaximumSpanLength.Applicable = false;
				}
				if (t.Reflectance != null)
				{
					t.Reflectance.Applicable = false;
				}
				if (t.SpanAverageLoss != null)
				{
					t.SpanAverageLoss.Applicable = false;
				}
				if (t.SpanLength != null)
				{
					t.SpanLength.Applicable = false;
				}
				if (t.SpanOrl != null)
				{
					t.SpanOrl.Applicable = false;
				}
				if (t.SplitterReflectance != null)
				{
					t.SplitterReflectance.Applicable = false;
				}
				if (t.UnbalancedSplitterReflectance != null)
				{
					t.UnbalancedSplitterReflectance.Applicable = false;
				}
			}
		}

		private static bool DetermineIfP2MP(OlmMeasurement measure, OlmMeasurement inputBaseline, bool firstBaseline)
		{
			bool p2mp = false;
			if (!firstBaseline)
			{
				// check for node Link elements on the baseline measure to determine p2mp
				if (inputBaseline.LinkElements == null || inputBaseline.LinkElements.Count < 1)
				{
					throw new Exception("The input baseline of an active route must contain linkElements");
				}
				// Check if active route P2MP. By design, the input baseline contains only one node LinkElements element, so we just look for the splitter
				if (GetSplitterFromMeasure(inputBaseline) != null)
				{
					p2mp = true;
				}
			}
			else
			{
				// check for node Link elements on the measure to determine p2mp
				// Check if this route should be P2MP. By design, the measure contains only one node LinkElements element, so we just look for the splitter
				if (GetExpectedPrimarySplitter(measure) != null)
				{
					p2mp = true;
				}
			}
			return p2mp;
		}


		/// <summary>
		/// Construct samples for all traces of a measure
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static void ConstructLogSamples(SinglePulseTraceCollection singlePulseTraces)
		{

			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				// The first AcquisitionData is the main acq data
				if (trace.Samples == null)
				{
					OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
				}
			}
		}

		private static void AddTraceIdForCloning(SinglePulseTraceCollection singlePulseTraces)
		{
			for (int i = 0; i < singlePulseTraces.Count; i++)
			{
				SinglePulseTrace spt = singlePulseTraces[i];
				string traceIdForCloning = OlmMeasurement.GetAttributeValue(spt.TemplateComment, OlmMeasurement.TraceIdForCloning);

				// Don't put an attribute id for clone on HRD Desat/detection
				bool isHrd = !string.IsNullOrEmpty(OlmMeasurement.GetAttributeValue(spt.TemplateComment, OlmMeasurement.TraceHrdDesaturationAttribute));
				if (string.IsNullOrEmpty(traceIdForCloning) && !(isHrd))
				{
					spt.TemplateComment = OlmMeasurement.SetAttributeValue(spt.TemplateComment, OlmMeasurement.TraceIdForCloning, i.ToString());
				}
			}
		}

		private static void ReorderTraces(SinglePulseTraceCollection traces)
		{
			string[] filter = new string[] { OlmMeasurement.GoldenTrace };
			SinglePulseTraceCollection goldenTraceCollection = new SinglePulseTraceCollection();
			// Goldens are collected back to front, so goldenTraceCollection holds them in reverse
			// of their original order; each later golden is then placed relative to the traces
			// already reinserted.
			for (int i = traces.Count - 1; i >= 0; i--) // We need to iterate in reverse order to preserve golden trace ordering
			{
				SinglePulseTrace trace = traces[i];
				if (trace.DoesTraceContainsAttributes(filter, false))
				{
					goldenTraceCollection.Add(trace);
					traces.Remove(trace);
				}
			}

			// Dead zones of the remaining traces are cached in a list kept index-aligned with
			// traces; every Insert into traces must be mirrored into kept or later lookups read
			// the wrong trace's value.
			List<double> kept = new List<double>(traces.Count);
			for (int i = 0; i < traces.Count; i++)
			{
				kept.Add(EvaluateTraceDeadzone(traces[i]));
			}
			foreach (SinglePulseTrace golden in goldenTraceCollection)
			{
				// Scanning from the end finds the last final-analysis trace whose dead zone is
				// shorter than the golden's, and the golden goes right after it. If none matches,
				// the i == 0 branch puts the golden first. With an empty traces list the golden is
				// simply appended.
				if (traces.Count == 0)
				{
					traces.Add(golden);
					kept.Add(EvaluateTraceDeadzone(golden));
					continue;
				}
				for (int i = traces.Count - 1; i >= 0; i--) // We need to iterate in reverse order because we add traces
				{
					SinglePulseTrace currentTrace = traces[i];
					double currentDeadZone = kept[i];
					double goldenDeadZone = EvaluateTraceDeadzone(golden);
					if (OlmMeasurement.IsTraceFinalAnalysis(currentTrace) && currentDeadZone < goldenDeadZone)
					{
						traces.Insert(i + 1, golden);
						kept.Insert(i + 1, goldenDeadZone);
						break;
					}
					if (i == 0)
					{
						traces.Insert(0, golden);
						kept.Insert(0, goldenDeadZone);
					}
				}
			}
		}

		/// <summary>
		/// Dead-zone estimate in distance: the pulse width plus the time a first-order response
		/// with the acquisition bandwidth needs to fall by surveyAt + 3 dB. The time constant is
		/// 1/(2*pi*bandwidth); constantPart is the dB change over one nanosecond, so the ratio
		/// gives a number of nanoseconds that is scaled to seconds.
		/// </summary>
		private static double EvaluateTraceDeadzone(SinglePulseTrace trace)
		{
			double surveyAt = 5.0;
			double timeConstant = 1 / (2.0 * Math.PI * trace.AcquisitionDataAtInjection.Bandwidth);
			double constantPart = 10.0 * 0.5 * Math.Log10(Math.Exp(-1.0e-9 / timeConstant));
			// constantPart is negative, so the leading minus makes time positive. For example, if
			// constantPart is -0.5 dB per ns, (5 + 3) / 0.5 = 16 ns before the pulse width is
			// added.
			double time = -(Math.Abs(surveyAt) + 3.0) / constantPart * 1.0e-9 /*us to s*/;
			time += trace.AcquisitionDataAtInjection.NominalPulseWidth;

			return trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(time);
		}



		private static double GetWavelength(SinglePulseTraceCollection singlePulseTraces)
		{
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (OlmMeasurement.IsTraceFinalAnalysis(trace))
				{
					return trace.Wavelength;
				}
			}
			return double.NaN;
		}

		/// <summary>
		/// Returns all HRDs in a linkElement collection
		/// (sublinkElements of a linkElement are not taken into account)
		/// </summary>
		/// <param name="linkElements"></param>
		public static LinkElementCollection GetAllRDWithID(LinkElementCollection linkElements)
		{
			LinkElementCollection HrdOnlyCollection = LinkElementCollectionTools.GetAllElementWithHrd(linkElements, null, true);

			for (int i = HrdOnlyCollection.Count - 1; i >= 0; i--)
			{
				LinkElement item = HrdOnlyCollection[i];
				if (string.IsNullOrEmpty(item.Hrd.ID))
				{
					HrdOnlyCollection.RemoveAt(i);
				}
			}

			return HrdOnlyCollection;
		}

		private static void RemoveColocatedElements(LinkElementCollection linkElements)
		{
			int switchIndex = GetLastSwitchIndex(linkElements);
			// Only elements at or after the last switch are compared. Each removal steps i back
			// one, so the element that slid into place is compared again against its new
			// neighbour.
			for (int i = switchIndex; i < linkElements.Count - 1; i++)
			{
				// If two link elements are at the same position, we remove the last one
				if (linkElements[i].Position == linkElements[i + 1].Position
					|| linkElements[i + 1].Status.HasFlag(LinkElementStatus.AddedByUser)) // We want to remove the HRD that Link Engine inserts
				{
					if (linkElements[i].Type == LinkElementType.ClosingEvent)
					{
						linkElements.RemoveAt(i);
						i--;

					}
					else
					{
						// If there is a Jumper Lead or a splitter at the same position, we keep it by removing one of the colocated link element
						bool keep = false;
						// keep becomes true if any physical event of the next element carries the
						// MonitoringSourceDetectedReflectance flag.
						for (int hrdIndex = 0; hrdIndex < linkElements[i + 1].PhysicalEvents.Count; hrdIndex++)
						{
							keep |= linkElements[i + 1].PhysicalEvents[hrdIndex].PhysicalEvent.Status.HasFlag(EventStatus.HasLaunchLevelProblem);
						}
						// If the next element is not a splitter, not a closing event and not
						// flagged by keep, both elements stay and the scan moves on.
						if (linkElements[i + 1].Type == LinkElementType.Splitter
							|| linkElements[i + 1].Type == LinkElementType.ClosingEvent
							|| keep) // The link element that is deleted is the HRD that Link Engine inserts.
						{
							linkElements.RemoveAt(i + 1);
							i--;

						}
					}
				}
			}
		}

		private static void RemoveCorrespondingHrd(LinkElement item, LinkElementCollection linkElements, double thresholdDistance)
		{
			// If a HRD is added, we check that the same identified HRD isn't already present. Remove the old one
			for (int j = linkElements.Count - 1; j > -1; j--)
			{
				// A match on either the ID or the position removes an element. Position matches
				// within thresholdDistance, 0.300 in AddHrdsToMeasure. Looping backwards keeps
				// RemoveAt from skipping entries.
				if (linkElements[j].ID.Equals(item.ID) || Math.Abs(linkElements[j].Position - item.Position) < thresholdDistance)
				{
					linkElements.RemoveAt(j);
				}
			}
		}

		private static void AddHrdsToMeasure(LinkElementCollection linkElementsToAdd, OlmMeasurement targetMeasure)
		{
			// Only want to add Hrd that contains Id.
			LinkElementCollection IdedHrds = GetAllRDWithID(linkElementsToAdd);
			foreach (LinkElement item in IdedHrds)
			{
				// The existing copy is removed before the clone is added, so a given ID or
				// position appears only once in ExpectedLinkElements.
				RemoveCorrespondingHrd(item, targetMeasure.ExpectedLinkElements, 0.300);
				targetMeasure.ExpectedLinkElements.Add((LinkElement)item.Clone());
			}
		}


		/// <summary>
		/// Tag new and updated link elements
		/// </summary>
		/// <param name="measure"></param>
		private static void TagNewElements(OlmMeasurement measure)
		{
			// Remove tags before processing
			foreach (LinkElement item in measure.LinkElements)
			{
				item.Status &= ~LinkElementStatus.AddedByUser;
			}

			// Analyze link elements and add tag
			foreach (LinkElement item in measure.LinkElements)
			{
				// We tag as new any ID-less link element
				if (string.IsNullOrEmpty(item.ID))
				{
					item.Status |= LinkElementStatus.AddedByUser;
				}
			}
		}

		private static void AddLinkElementIDs(OlmMeasurement measure, bool overwriteCurrentIDs)
		{
			AddLinkElementIDs(measure, overwriteCurrentIDs, null, measure.LinkElements);
		}

		private static void AddLinkElementIDs(OlmMeasurement measure, bool overwriteCurrentIDs, string id, LinkElementCollection linkElementsForValidation)
		{
			foreach (BaseLinkElement item in measure.LinkElements.GetLinkElementsEnumerator())
			{
				// Only IDs equal to string.Empty are replaced here. A null ID would instead hit
				// item.ID.Equals inside IsLinkElementIdAvailable.
				if (overwriteCurrentIDs || item.ID == string.Empty)
				{
					AddSingleLinkElementId(item, linkElementsForValidation, id);
				}
			}
		}

		private static void AddSingleLinkElementId(BaseLinkElement element, LinkElementCollection linkElementsForValidation, string id)
		{
			AddSingleLinkElementId(element, linkElementsForValidation, id, false);
		}

		private static void AddSingleLinkElementId(BaseLinkElement element, LinkElementCollection linkElementsForValidation, string id, bool useGroupIDIdentifier)
		{
			// 1. use id
			if (string.IsNullOrEmpty(id) || (!IsLinkElementIdAvailable(id, linkElementsForValidation) && !useGroupIDIdentifier))
			{
				// Position is truncated, not rounded, to two decimals and formatted with the
				// invariant culture. For example, position 1234.5678 gives "le1234.56".
				id = "le" + String.Format(CultureInfo.InvariantCulture, "{0:0.00}", (Math.Truncate((element.Position * 100)) / 100));
			}

			// 2. If id not available, try to add a number suffix, starting at 2:
			if (IsLinkElementIdAvailable(id, linkElementsForValidation))
			{
				element.ID = id;
				return;
			}
			int maxCycle = 1000;
			// The suffixes tried are "-2" through "-999". If all of them are taken, element.ID is
			// left unchanged.
			for (int cycle = 2; cycle < maxCycle; cycle++)
			{
				string newTestName = id + "-" + cycle.ToString();

				// 3. if id is available, allow it and return:
				if (IsLinkElementIdAvailable(newTestName, linkElementsForValidation))
				{
					element.ID = newTestName;
					return;
				}
			}
		}

		private static bool IsColocatedSplitter(OlmMeasurement measure)
		{
			LinkElement splitter = GetExpectedPrimarySplitter(measure);
			if (splitter != null && splitter.PreviousFiberSection != null
				&& !double.IsNaN(splitter.PreviousFiberSection.Length) && splitter.PreviousFiberSection.Length < 100) // Measurements at 50m and 20m were made using a small launch cable. Allow 100% uncertainty.
			{
				return true;
			}

			return false;
		}

		private static bool ExistRemoteSwitch(OlmMeasurement measure)
		{
			foreach (OpticalSwitch singleSwitch in measure.OpticalSwitches)
			{
				// 9150 with remote switch can be detected in OpticalSwitches
				// the remote switch must also be at least 100m away from the OLM positions to be analysed
				if (singleSwitch.ProductName != null 
					&& singleSwitch.ProductName.Contains("OTAU-9150")
					&& singleSwitch.MeasuredPosition - measure.LinkElements[0].Position > 100)
				{
					return true;
				}
			}

			return false;
		}
		private static bool IsLinkElementIdAvailable(string id, LinkElementCollection linkElements)
		{
			bool isAvailable = true;
			foreach (BaseLinkElement item in linkElements.GetLinkElementsEnumerator())
			{
				if (item.ID.Equals(id))
				{
					isAvailable = false;
					break;
				}
			}

			return isAvailable;
		}

		private static void RemoveIdsAfterSplitter(LinkElementCollection linkElements)
		{
			bool isSplitter = false;
			foreach (BaseLinkElement item in linkElements.GetLinkElementsEnumerator())
			{
				// Once the first splitter is seen, every later element in the enumeration has its
				// ID cleared. The splitter itself keeps its ID.
				if (!isSplitter)
				{
					isSplitter = item.Type == LinkElementType.Splitter;
				}
				else
				{
					item.ID = string.Empty;
				}
			}
		}


		private static void SetPrimarySplitterProperties(OlmMeasurement measurement, bool firstBaseline)
		{
			BaseLinkElement splitter = GetSplitterFromMeasure(measurement);
			LinkElement expectedSplitter = GetExpectedPrimarySplitter(measurement);

			if (splitter != null && expectedSplitter != null)
			{
				splitter.TwoByNSplitter = expectedSplitter.TwoByNSplitter;
				splitter.Ratio = expectedSplitter.Ratio;
				splitter.CustomElementName = expectedSplitter.CustomElementName;
				splitter.Component = expectedSplitter.Component;
				splitter.SplitterRatio = expectedSplitter.SplitterRatio;
				if (firstBaseline)	
				{
					// Only this case is useful, because we took it from the Expected previously. In other case, we'll keep the expected splitter id
					splitter.ID = expectedSplitter.ID;
				}
			}
		}


		/// <summary>
		/// Get ovsky splitter from the link Elements (ovsky could be in substructure)
		/// </summary>
		/// <param name="measurement"></param>
		private static BaseLinkElement GetSplitterFromMeasure(OlmMeasurement measurement)
		{
			return GetSplitterFromMeasure(measurement, false);
		}

		private static BaseLinkElement GetSplitterFromMeasure(OlmMeasurement referenceMes, bool getFirstSplitter)
		{
			BaseLinkElement splitter = null;

			// check for node Link elements on the measure to determine p2mp
			// Check if this route should be P2MP. By design, the measure contains only one node LinkElements element, so we just look for the splitter
			LinkElement lastLe = null;
			// Without getFirstSplitter, the last splitter in the enumeration wins. lastLe is
			// assigned here but never read.
			foreach (BaseLinkElement le in referenceMes.LinkElements.GetLinkElementsEnumerator(false))
			{
				if (le is LinkElement)
				{
					// We are only interested in the last element, which may or may not be a node element
					lastLe = le as LinkElement;
				}
				if (le.Type == LinkElementType.Splitter)
				{
					splitter = le;
					// getFirstSplitter stops the scan at the first splitter found.
					if (getFirstSplitter)
						break;
				}
			}

			return splitter;
		}


		private static bool IsOrContainsSplitter(LinkElement linkElement)
		{
			if (linkElement.Type == LinkElementType.Splitter)
			{
				return true;
			}

			// Maybe the splitter is in the substructure
			if (linkElement.SubLinkElements.Count > 0)
			{
				foreach (SubLinkElement item in linkElement.SubLinkElements)
				{
					if (item.Type == LinkElementType.Splitter)
					{
						return true;
					}
				}
			}
			return false;
		}

		private static SinglePulseTraceCollection SetNullingTracesAsFinal(SinglePulseTraceCollection singlePulseTraces)
		{
			string loss = OlmMeasurement.TraceOtdrConnectorLossAttribute;
			SinglePulseTraceCollection finalAnalysisTraces = new SinglePulseTraceCollection();
			// The current final-analysis traces are returned so that ResetFinalTracesStatus can
			// restore them later. HRD detection, HRD desaturation and connector-loss traces are
			// marked final in their place.
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				// Get the original final trace, and save it
				if (OlmMeasurement.IsTraceFinalAnalysis(trace))
				{
					finalAnalysisTraces.Add(trace);
					OlmMeasurement.SetTraceFinalAnalysis(trace, false);
				}

				if (OlmMeasurement.IsTraceHrdDetection(trace) || OlmMeasurement.IsTraceHrdDesaturation(trace) || trace.TemplateComment.Contains(loss))
				{
					OlmMeasurement.SetTraceFinalAnalysis(trace, true);
				}
			}
			return finalAnalysisTraces;
		}

		private static void ResetFinalTracesStatus(SinglePulseTraceCollection singlePulseTraces, SinglePulseTraceCollection finalAnalysisTraces)
		{
			string loss = OlmMeasurement.TraceOtdrConnectorLossAttribute;
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				// Unset Hrd as final
				if (OlmMeasurement.IsTraceHrdDetection(trace) || OlmMeasurement.IsTraceHrdDesaturation(trace) || trace.TemplateComment.Contains(loss))
				{
					OlmMeasurement.SetTraceFinalAnalysis(trace, false);
				}

				// Reset original final
				if (finalAnalysisTraces.Contains(trace))
				{
					OlmMeasurement.SetTraceFinalAnalysis(trace, true);
				}
			}
		}

		private static void ReinsertSplitter(OlmMeasurement nullingMes, OlmMeasurement olmMes)
		{
			BaseLinkElement nullingSplitter = GetSplitterFromMeasure(nullingMes, true);

			// Get wavelength
			double wavelength = 1650e-9;
			SinglePulseTrace hrdTrace = null;
			foreach (SinglePulseTrace trace in nullingMes.SinglePulseTraces)
			{
				if (OlmMeasurement.IsTraceFinalAnalysis(trace))
				{
					wavelength = trace.Wavelength;
				}

				if (OlmMeasurement.IsTraceHrdDetection(trace))
				{
					hrdTrace = trace;
				}
			}


			// A splitter is copied from olmMes only when the nulling measure has none. IDs are
			// then filled for the elements left without one.
			if (nullingSplitter == null)
			{
				BaseLinkElement olmSplitter = GetSplitterFromMeasure(olmMes, true);

				if (olmSplitter == null)
				{
					return;
				}

				// Insert
				InsertLinkElement(new LinkElement(olmSplitter), nullingMes.LinkElements, nullingMes);


				// Reset descendant ids
				AddLinkElementIDs(nullingMes, false);
				AdjustTracesUsedForReflectanceComparison(nullingMes, nullingMes);

				// Fix measured peak and tolerance
				LinkResult nullingResult = nullingMes.LinkResults.FindByWavelength(wavelength);
				double connectorLoss = nullingResult != null ? nullingResult.TestInjectionLoss : double.NaN;
				if (double.IsNaN(connectorLoss))
				{
					// We need to set a value ... Too bad
					connectorLoss = 0;
				}

				AdjustHrdPeaksPositionAndTolerance(nullingMes, wavelength);
				// The splitter peak in hrd detection is not adjusted ... so we'll fix it ourselves
				AdjustReflectancesF2(nullingMes, connectorLoss, hrdTrace);
			}
		}

		private static void FillLineObject(OlmMeasurement measure, OlmMeasurement inputBaseline, double wavelength, bool usedAsReference, LinkElement hrd)
		{
			measure.EnsureLineIsCreated();

			measure.Line.F1Loss = double.NaN;
			// The baseline's loss at this wavelength is preferred. The measure's own link result
			// is used only when the baseline or its result is missing, and the method throws when
			// that is missing too.
			if (inputBaseline != null && inputBaseline.LinkResults.FindByWavelength(wavelength) != null)
			{
				measure.Line.F1Loss = inputBaseline.LinkResults.FindByWavelength(wavelength).Loss;
			}
			else
			{
				LinkResult res = measure.LinkResults.FindByWavelength(wavelength);
				if (res == null)
				{
					throw new Exception("Line object cannot be filled with F1 loss ... no linkResult available");
				}
				measure.Line.F1Loss = res.Loss;
			}


			if (usedAsReference)
			{
				measure.Line.RbsTracesStatus = RbsTraceStatus.OK;
				measure.Line.UsedAsReference = true;
			}

			measure.Line.SplitterPosition = double.NaN;
			BaseLinkElement splitter = GetSplitterFromMeasure(measure);
			if (splitter != null)
			{
				measure.Line.SplitterPosition = splitter.Position;
			}

			measure.Line.HrdDistanceToSplitter = double.NaN;
			if (hrd != null)
			{
				// When the measure has no splitter, SplitterPosition stays NaN, so this distance
				// is NaN as well.
				measure.Line.HrdDistanceToSplitter = hrd.Position - measure.Line.SplitterPosition;
			}
		}

		private static List<string> GetAllIdsAssocitedWithLinkElement(LinkElement linkElement)
		{
			List<string> list = new List<string>();
			list.Add(linkElement.ID);
			if (linkElement.SubLinkElements.Count > 0)
			{
				for (int i = 0; i < linkElement.SubLinkElements.Count; i++)
				{
					if (!list.Contains(linkElement.SubLinkElements[i].ID))
					{
						list.Add(linkElement.SubLinkElements[i].ID);
					}
				}
			}

			return list;
		}

		private static LinkElementCollection GetAllNewLinkElementsBefore(LinkElement linkElement, LinkElementCollection linkElementCollection)
		{
			LinkElementCollection beforeLinkElements = new LinkElementCollection();
			// The loop walks back from the element just before linkElement and stops at the first
			// element that is not AddedRd, or at one that holds any non-AddedRd sub-element. Index
			// 0 is never visited. If linkElement is absent, IndexOf returns -1 and the loop does
			// not run.
			for (int i = linkElementCollection.IndexOf(linkElement) - 1; i > 0; i--)
			{
				bool contain = false;
				LinkElement currentEvent = linkElementCollection[i];
				if (!currentEvent.Status.HasFlag(LinkElementStatus.AddedByUser))
				{
					contain = true;
				}
				else
				{
					foreach (SubLinkElement item in currentEvent.SubLinkElements)
					{
						if (!item.Status.HasFlag(LinkElementStatus.AddedByUser))
						{
							contain = true;
							break;
						}
					}
				}

				if (contain)
				{
					break;
				}
				else
				{
					beforeLinkElements.Add(currentEvent);
				}
			}

			// OrderBy returns a new sequence that is discarded, so the returned collection stays
			// in reverse scan order.
			beforeLinkElements.OrderBy(link => link.Position);
			return beforeLinkElements;
		}

		private static double SumLossesFromPreviousNewElements(LinkElement linkElement, LinkElementCollection linkElementCollection, double wavelength)
		{
			double loss = 0.0;
			LinkElementCollection previousLinkElementsCollection = GetAllNewLinkElementsBefore(linkElement, linkElementCollection);
			foreach (LinkElement subElement in previousLinkElementsCollection)
			{
				OlmPhysicalEvent eventAtTargerWavelength = subElement.PhysicalEvents.FindByWavelength(wavelength);
				if (eventAtTargerWavelength != null)
				{
					// Each event's loss is added together with the loss of the fiber section
					// before it, when that section exists.
					loss += eventAtTargerWavelength.PhysicalEvent.Loss;
					// If there is a fiber section, process it
					if (eventAtTargerWavelength.PreviousFiberSection != null)
					{
						loss += eventAtTargerWavelength.PreviousFiberSection.Loss;
					}
				}
			}

			return loss;
		}

		private static LinkElement GetPreviousElementForFiberSectionLoss(LinkElement linkElement, LinkElementCollection linkElementCollection)
		{
			// By principle, the previous element must not be a new element. Look for the previous, existing element (this is necessary to workaround
			// errors made by the OTDR when it doesn't remove spurious sections)
			int index = linkElementCollection.IndexOf(linkElement);

			if (index < 0)
			{
				throw new Exception("Previous fiber section loss computation failed");
			}

			// This is the first element ... it has no previousFiberSection
			if (index == 0)
			{
				return null;
			}

			// If every earlier element is AddedRd, the element at index 0 is returned anyway.
			LinkElement result = linkElementCollection[index - 1];
			for (int i = index - 1; i >= 0; i--)
			{
				result = linkElementCollection[i];
				if (!result.Status.HasFlag(LinkElementStatus.AddedByUser))
				{
					break;
				}
			}

			return result;
		}

		private static void SetNewHrdAsMostValuable(LinkElementCollection measureHrds)
		{
			if (measureHrds.Count > 0)
			{
				// Bottom element (Ids are ordered in descending position order)
				measureHrds[0].Hrd.MostValuable = true;
			}
		}

		private static void TagGroupsOfNewElementsAsNew(LinkElementCollection linkElements)
		{
			foreach (LinkElement item in linkElements)
			{
				if (item.SubLinkElements.Count > 0)
				{
					bool isGroupOfNew = true;
					foreach (SubLinkElement subItem in item.SubLinkElements)
					{
						// A group is tagged new only when every sub-element is AddedRd. Elements
						// with no sub-elements are skipped.
						isGroupOfNew &= (subItem.Status.HasFlag(LinkElementStatus.AddedByUser));
					}

					if (isGroupOfNew)
					{
						item.Status |= LinkElementStatus.AddedByUser;
					}
				}
			}
		}


		/// <summary>
		/// Completely clear events in substructure. We only keep the F1's one.
		/// </summary>
		/// <param name="measure"></param>
		private static void ClearSubLosses(OlmMeasurement measure)
		{
			foreach (LinkElement linkElement in measure.LinkElements)
			{
				foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
				{
					foreach (OlmPhysicalEvent physicalEvent in subLinkElement.PhysicalEvents)
					{
						physicalEvent.PhysicalEvent.ClearLoss();
					}
				}
			}
		}

		private static void ClearUnderEstimatedSplitterLosses(OlmMeasurement measure)
		{
			foreach (LinkElement linkElement in measure.LinkElements)
			{
				if (IsOrContainsSplitter(linkElement))
				{
					foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
					{
						if (physicalEvent.PhysicalEvent.Status.HasFlag(EventStatus.UnderEstimatedLoss))
						{
							physicalEvent.PhysicalEvent.ClearLoss();
							// The flag is cleared together with the loss, so a later pass does not
							// treat the event again.
							physicalEvent.PhysicalEvent.Status &= ~EventStatus.UnderEstimatedLoss;
						}
					}
				}
			}
		}

		private static string GetRdIdFromCustomIds(OlmMeasurement installMes)
		{
			string id = "New RD";
			if (!string.IsNullOrEmpty(installMes.PortId))		// Checking PreviousInstallation and InitialInstallation
			{
				id = installMes.PortId;
				return id;
			}

			foreach (CustomID cid in installMes.CustomIDList)
			{
				// The name match ignores case through ToUpper and accepts both "PORTID" and "PORT
				// ID". The first matching custom ID wins, and "New RD" is returned when nothing
				// matches.
				string name = cid.Name.ToUpper();
				if (name.Contains("PORTID") || name.Contains("PORT ID"))
				{
					return cid.Value;
				}
			}

			return id;
		}

		private static List<string> GetAllIds(LinkElementCollection linkElements)
		{
			List<string> ids = new List<string>();
			foreach (BaseLinkElement item in linkElements.GetLinkElementsEnumerator())
			{
				if (!string.IsNullOrEmpty(item.ID) && !ids.Contains(item.ID))
				{
					ids.Add(item.ID);
				}
			}

			return ids;
		}

		private static LinkElementCollection GetFlatF1ElementCollection(OlmMeasurement measure)
		{
			LinkElementCollection allNodes = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
			LinkElementCollection F1Nodes = new LinkElementCollection();
			// The flattened list is kept up to and including the first splitter. With no splitter,
			// every element is kept.
			for (int i = 0; i < allNodes.Count; i++)
			{
				LinkElement item = allNodes[i];
				F1Nodes.Add(item);
				if (item.Type == LinkElementType.Splitter)
				{
					break;
				}
			}

			return F1Nodes;
		}

		private static LinkElementCollection GetFlatF2ElementCollection(OlmMeasurement measure)
		{
			LinkElementCollection allNodes = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
			LinkElementCollection F1Nodes = new LinkElementCollection();
			for (int i = 0; i < allNodes.Count; i++)
			{
				LinkElement item = allNodes[i];
				// Despite the variable name, this collects every splitter in the flattened list.
				if (item.Type == LinkElementType.Splitter)
				{
					F1Nodes.Add(item);
				}
			}

			return F1Nodes;
		}
		#endregion Monitoring specific pre-analysis (Baseline modifications, trace recalculation, etc...)
	}
}
