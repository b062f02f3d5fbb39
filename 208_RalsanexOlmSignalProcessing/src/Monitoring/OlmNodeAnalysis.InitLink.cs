/*
 * Runs a node analysis of newly acquired single-pulse traces for one wavelength. It works in one
 * of three modes: an initial run when the baseline holds no final-analysis trace, a recover run,
 * or a monitor run compared against inputBaseline and optionally inputNulling. Control passes
 * through input checks, trace and expected-element preparation, one OlmAnalysis.Analyse pass on
 * measure, and then, for non-initial runs, matching baseline and nulling elements into measure. It
 * then covers HRD detection for point-to-multipoint links, grouping, injection loss, reflectance,
 * link results, deviations, HRD statuses and finally the line object. There is no return value;
 * all results are written into measure, and in monitor mode inputBaseline is rebuilt and regrouped
 * in place as well.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos.Physics;
using Ralsanex.Kernos.Optical;
namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	#region NodeAnalysis
	/// <summary>
	/// Class used for running TruNodeAnalyse and 3dTruNodeAnalyse through C# code
	/// </summary>
	public partial class OlmNodeAnalysis
	{
		/// <summary>
		/// Works only through side effects on its arguments. singlePulseTraces and measure are
		/// dereferenced unconditionally, so neither may be null. inputBaseline and inputNulling may
		/// be null only in the modes whose checks below allow it.
		/// </summary>
		public static void NodeAnalyseInitLink(OlmMeasurement measure, SinglePulseTraceCollection singlePulseTraces, OlmMeasurement inputBaseline,
												   OlmMeasurement inputNulling, FullAnalysisType analysisType)
		{

			// The run counts as initial unless the baseline holds at least one trace accepted by
			// IsTraceFinalAnalysis. A null baseline, a baseline without traces, or one with only
			// non-final traces all leave isInit true.
			bool isInit = true;
			if (inputBaseline != null && inputBaseline.SinglePulseTraces != null)
			{
				foreach (SinglePulseTrace pulseTrace in inputBaseline.SinglePulseTraces)
				{
					if (OlmMeasurement.IsTraceFinalAnalysis(pulseTrace))
					{
						isInit = false;
						break;
					}
				}
			}

			// Filled only for non-initial runs from ResetZeroPosition on the baseline and nulling.
			// Near the end it is one of the conditions that makes SetZeroPosition run on measure.
			bool previouslyMonitoredBaselineRestored = false;
			if (!isInit)
			{
				previouslyMonitoredBaselineRestored = ResetZeroPosition(inputBaseline, inputNulling);
			}
			
			// Point-to-multipoint status is decided once here and steers the splitter, HRD,
			// link-report and FM rating branches below.
			bool isP2MP = DetermineIfP2MP(measure, inputBaseline, isInit);

			// Monitor mode needs a baseline that already went through a final analysis; otherwise
			// UnableToMeasureException stops the run before any trace is added to measure.
			if (analysisType == FullAnalysisType.Monitor && isInit)
			{
				//THROW WARNING: MONITORING ANALYSIS NOT ALLOWED W/O INPUT BASELINE
				throw new Ralsanex.Otdr.SignalProcessing.UnableToMeasureException("Monitoring analysis not allowed without inputBaseline");
			}

            // Besides being final, a monitor baseline must carry a Line whose RbsTracesStatus is
            // OK.
            if (analysisType == FullAnalysisType.Monitor && inputBaseline != null)
            {
                if (inputBaseline.Line == null ||
                    inputBaseline.Line.RbsTracesStatus != RbsTraceStatus.OK)
                {
                    //THROW WARNING: MONITORING ANALYSIS NOT ALLOWED W/O INPUT BASELINE
                    throw new Ralsanex.Otdr.SignalProcessing.UnableToMeasureException("Monitoring analysis not allowed: inputBaseline RbsStatus is inadequate");
                }
            }
            
            // Recover rejects only a baseline that is present but has no Line; a null baseline
            // passes this check.
            if (analysisType == FullAnalysisType.Recover && inputBaseline != null && inputBaseline.Line == null)
            {
                //THROW WARNING: BASELINE RECOVERY NOT ALLOWED
                throw new Ralsanex.Otdr.SignalProcessing.UnableToMeasureException("Recover Baseline not allowed: inputBaseline RbsStatus is inadequate");
            }

            // Trace IDs for cloning are added in every mode except monitor.
            if (analysisType != FullAnalysisType.Monitor)
            {
                AddTraceIdForCloning(singlePulseTraces);
            }

            // Log samples are built for the new traces; for non-initial runs the baseline's
            // multi-pulse attributes are rebuilt before its own log samples are built.
            ConstructLogSamples(singlePulseTraces);
			if (!isInit)
			{
				OlmAnalysis.BuildMultiPulseEventAttributes(inputBaseline);
				ConstructLogSamples(inputBaseline.SinglePulseTraces);

				// The Temporary flag is cleared on all baseline elements, so any Temporary flag
				// found on baseline elements in the later monitor-mode status cleanup was set
				// during this run.
				foreach (LinkElement e in inputBaseline.LinkElements)
				{
					e.Status &= ~LinkElementStatus.Temporary;
				}
			}
			
			double wavelength = GetWavelength(singlePulseTraces);
			// The pruning or clearing below applies to measure.ExpectedLinkElements only until
			// Analyse has run; this clone is put back right after.
			LinkElementCollection vLinkElementSave =  (LinkElementCollection) measure.ExpectedLinkElements.Clone();
			
			// Traces are reordered only when the custom SOR pulse table's first row has both a
			// positive pulse and a positive acquisition time.
			if (measure.CustomSorPulseTable.Count > 0 &&
				measure.CustomSorPulseTable[0].Pulse > 0 &&
				measure.CustomSorPulseTable[0].AcquisitionTime > TimeSpan.FromSeconds(0))
			{
				ReorderTraces(singlePulseTraces);
			}

			bool isColocatedSplitter = IsColocatedSplitter(measure);
			// In initial and recover runs only the first expected splitter survives, and with a
			// colocated splitter every expected splitter is removed.
			if (isInit || analysisType == FullAnalysisType.Recover)
			{
				//find if there is more than one splitter in the expected elements
				//Eliminates F1 splitters
				int vSplitterFound = 0; 
				// Example: [Connector, Splitter A, Splitter B, Splitter C] without a colocated
				// splitter keeps A and removes B and C. The i-- keeps the index on the element
				// that moved into the removed slot.
				for (int i = 0; i < measure.ExpectedLinkElements.Count; i++)
				{
					LinkElement element = measure.ExpectedLinkElements[i];
					if (element.Type == LinkElementType.Splitter)
					{
						vSplitterFound++;
						if (vSplitterFound > 1 || isColocatedSplitter)
						{
							measure.ExpectedLinkElements.RemoveAt(i);
							i--;
						}
					}
				}
			}
			else 
			{
				// All other runs let Analyse work without any expected elements.
				measure.ExpectedLinkElements.Clear();
			}
			
			// Snapshot of the baseline elements taken before matching alters them; in monitor mode
			// it is the grouping reference for the rebuilt baseline elements.
			LinkElementCollection baselineLinkElements = null;
			if (inputBaseline != null && inputBaseline.LinkElements != null)
			   baselineLinkElements= ((LinkElementCollection) inputBaseline.LinkElements.Clone());
		

			for (int i = 0; i < singlePulseTraces.Count; i++) 
			{
				measure.SinglePulseTraces.Add(singlePulseTraces[i]);
			}

			// In non-initial, non-recover runs the optical switches are taken off measure while
			// Analyse runs and restored from this clone afterwards.
			OpticalSwitchCollection saveSwitches = (OpticalSwitchCollection) measure.OpticalSwitches.Clone();
			if (!isInit && analysisType != FullAnalysisType.Recover)
			{
				measure.OpticalSwitches.Clear();
			}

			OlmAnalysis analysis = new OlmAnalysis();
			analysis.IsPointToMultipointAnalysis = isP2MP;
			analysis.OlmMeasurement = measure;
			analysis.CurrentWavelength = wavelength;		
			analysis.CombineSwitchSubElements = true;
			analysis.Analyse(singlePulseTraces, true);
			// After the analysis, measure's zero position is reset without a nulling reference.
			ResetZeroPosition(measure, null);

			if (!isInit && analysisType != FullAnalysisType.Recover)
			{
				measure.OpticalSwitches = saveSwitches;
			}

			
			// Restores the unpruned expected list on measure before the TAM and primary splitter
			// lookups.
			measure.ExpectedLinkElements = vLinkElementSave;
			LinkElement expectedTam = GetExpectedTam(measure);
			LinkElement expectedPrimarySplitter = GetExpectedPrimarySplitter(measure);
			
			// Initial and recover runs identify the colocated splitter for P2MP, then add a
			// splitter on the group element found by LinkStart | LinkEnd status if measure still
			// has none. TAM identification runs only when an expected TAM exists, and the
			// injection element is found without a baseline.
			if (isInit || analysisType == FullAnalysisType.Recover)
			{
				//NodeAnalyse: Detect TAM, Coloc Primary Splitter, Pigtail R+B, Primary Reflector
				if (isP2MP)
				{
					if (isColocatedSplitter)
					{
						IdentifyColocSplitter(measure, wavelength, expectedPrimarySplitter);
					}

					BaseLinkElement splitter = GetSplitterFromMeasure(measure, true);
					if (splitter == null)
					{
						LinkElementPair group = measure.LinkElements.GetElementByStatus(LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd);
						AddSplitterOnUnpluggedRoute(measure, group.GroupElement);
					}
				}
				
				LinkElement tam = GetExpectedTam(measure);
				if (tam != null) 
					IdentifyTamElement(measure);
					
				IdentifyInjectionLinkElement(measure, null, wavelength);
			}
			

			// True for every run that is neither initial nor recover, including monitor.
			bool isSubseqAnalysis = !isInit && !(analysisType == FullAnalysisType.Recover);
			bool isMultiHrdDetection = false;
			if (isSubseqAnalysis)
			{
				// The baseline is adjusted for dilatation against measure, flattened, stripped of
				// colocated elements and matched into measure. It is flattened again after
				// matching so flatElements reflects the matched baseline.
				AdjustInputBaselineForDilatation(inputBaseline, measure, analysisType == FullAnalysisType.Monitor);
				LinkElementCollection flatElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(inputBaseline, true);
				RemoveColocatedElements(flatElements);
				MatchElements(flatElements, measure, true, true, analysisType == FullAnalysisType.Monitor, false);
				flatElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(inputBaseline, true);
				TagNewElements(measure);
                LinkElementCollection flatNullingElements = null;
                // Nulling counts as multi-HRD detection as soon as one trace is neither HRD
                // detection nor HRD desaturation and its template comment holds neither the
                // connector-loss attribute nor "HrdRangeDetection". Only then is a clone of the
                // nulling adjusted, flattened and matched, leaving inputNulling itself unadjusted
                // here.
                if (inputNulling != null)
                {
                    foreach (SinglePulseTrace trace in inputNulling.SinglePulseTraces)
                    {
                        string connectorLossAttribute = OlmMeasurement.TraceOtdrConnectorLossAttribute;
                        if (!OlmMeasurement.IsTraceHrdDetection(trace) && !OlmMeasurement.IsTraceHrdDesaturation(trace) && !trace.TemplateComment.Contains(connectorLossAttribute) && !trace.TemplateComment.Contains("HrdRangeDetection"))
                        {
                            isMultiHrdDetection = true;
                            break;
                        }
                    }

                    if (isMultiHrdDetection)
                    {
                        OlmMeasurement measureClone = (OlmMeasurement)inputNulling.Clone();
                        AdjustInputBaselineForDilatation(measureClone, measure, analysisType == FullAnalysisType.Monitor);
                        flatNullingElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measureClone, true);
                        RemoveColocatedElements(flatNullingElements);
                        MatchElements(flatNullingElements, measure, false, true, analysisType == FullAnalysisType.Monitor, true);
                        flatNullingElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measureClone, true);
                    }
                }

                // Monitor mode assigns element IDs and maximizes F2 reflectance discrimination. It
                // resets the end-of-fiber type on the last flattened baseline element and, unless
                // it is a splitter, on measure's last element. Baseline events with no match are
                // then inserted into measure.
                if (analysisType == FullAnalysisType.Monitor)
				{
					AddLinkElementIDs(measure, false);
					MaximizeReflectanceDiscriminationForF2(measure);
					ResetEndOfFiberElementType(flatElements.Last());
					if (measure.LinkElements.Last().Type != LinkElementType.Splitter)
					{
						ResetEndOfFiberElementType(measure.LinkElements.Last());
					}

					InsertUnmatchedRefEvents(flatElements, measure);	

                    // With multi-HRD detection, matched nulling elements that carry no Hrd are
                    // inserted into measure as reference events too.
                    LinkElementCollection temporary = new LinkElementCollection();
                    if (isMultiHrdDetection)
                    {
                        foreach (LinkElement element in flatNullingElements)
                        {
                            if (element.Hrd == null)
                            {
                                temporary.Add(element);
                            }
                        }
                        InsertUnmatchedRefEvents(temporary, measure);
                    }

					// The baseline list is replaced by its flattened form and measure's IDs are
					// reassigned. Measure's unmatched events are then inserted into the baseline,
					// the reverse direction of the step above.
					inputBaseline.LinkElements  = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(inputBaseline, true);
					AddLinkElementIDs(measure, false);
					InsertUnmatchedRefEvents(measure.LinkElements, inputBaseline, true);
					
					// If measure has a test injection element, the first baseline element sharing
					// any of its associated IDs receives the same type, so both sides mark the
					// same injection point.
					LinkElementPair injElementPair = measure.LinkElements.GetElementByType(LinkElementType.TestInjectionElement);
					if (injElementPair.GroupElement != null)
					{
						List<string> ids = injElementPair.GroupElement.GetAllAssociatedIds();
						LinkElementCollection savedElements = GetAllLinkElementsAssociatedWithIdList(ids, inputBaseline.LinkElements);
						if (savedElements.Count > 0)
						{
							savedElements[0].Type = LinkElementType.TestInjectionElement;
						}
					}

					// The baseline goes through the same F1 grouping and loss cleanup that measure
					// receives later. It is then regrouped after the snapshot taken before
					// matching.
					GroupUnqualifiedF1Events(inputBaseline);
					LinkElement savedEof = GetEndOfF1(inputBaseline.LinkElements, true);
					GroupF1ElementsToMaximizeLossPrecision(inputBaseline.LinkElements, savedEof);
					ClearSubLosses(inputBaseline);
					ClearUnderEstimatedSplitterLosses(inputBaseline);
					GroupElementsBasedOnReference(inputBaseline.LinkElements, baselineLinkElements);
	
					// Clear measurement loss for future events in the saved measure that are not present in the new measure.
					LinkElement vLastOldElt = null;
					// vLastOldElt ends as the last baseline element that is LinkEnd or a test
					// injection element. Example: with [A, Inj, B with Hrd, C], losses are cleared
					// on Inj and C but not on B.
					foreach (LinkElement element in inputBaseline.LinkElements)
					{
						if ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd
							|| element.Type == LinkElementType.TestInjectionElement)
						{
							vLastOldElt = element;
						}
					}
					if (vLastOldElt != null)
					{
						int vOldIndex = inputBaseline.LinkElements.IndexOf(vLastOldElt);
						for (int ii = vOldIndex ; ii < inputBaseline.LinkElements.Count; ii++ )
						{
							LinkElement element = inputBaseline.LinkElements[ii];
							if (element.Hrd == null)
							{
								foreach (OlmPhysicalEvent physEvent in element.PhysicalEvents)
								{
                                    physEvent.PhysicalEvent.ClearLoss();
								}	
							}
						}
					}
					
					// After the insertions, measure's last element is forced to LinkEnd and the
					// end-of-fiber type.
					LinkElement lastElement = measure.LinkElements.Last();
					lastElement.Status |= LinkElementStatus.LinkEnd;
					SetEndOfFiberElementType(lastElement);

                    // Baseline elements flagged Temporary lose LinkStart and LinkEnd.
                    foreach (BaseLinkElement element in inputBaseline.LinkElements.GetLinkElementsEnumerator())
                    {
                        if ((element.Status & LinkElementStatus.Temporary) == LinkElementStatus.Temporary)
                        {
                            element.Status &= ~LinkElementStatus.LinkStart;
                            element.Status &= ~LinkElementStatus.LinkEnd;
                            element.Status &= ~LinkElementStatus.None;
                        }
                    }

					// Baseline link results are recomputed with the baseline's stored injection
					// loss and error. FindByWavelength is dereferenced directly, so the baseline
					// must hold a result for this wavelength.
					ComputeLinkResults(inputBaseline,
									   wavelength, 
									   inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLoss, 
									   inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLossError,
									   null);
				}
				else
				{
					// Non-monitor subsequent runs first clear the Temporary flag on every element
					// of measure.
					foreach (LinkElement element in measure.LinkElements)
					{
						element.Status &= ~LinkElementStatus.Temporary;
					}

					// lastSavedElt starts at flatElements[0], and each candidate's first physical
					// event is read, so both must exist. Baseline reflectors with an ID and
					// installer-added events are copied into measure when none of their associated
					// IDs appear there.
					LinkElement lastSavedElt = flatElements[0];
					foreach (LinkElement element in flatElements)
					{
						bool isInstallerInserted = (element.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added;
						if (!string.IsNullOrEmpty(element.ID) && element.Type == LinkElementType.Reflector || isInstallerInserted) 
						{
                            List<string> ids = element.GetAllAssociatedIds();
							LinkElementCollection savedElts = GetAllLinkElementsAssociatedWithIdList(ids, measure.LinkElements);
							if (savedElts.Count < 1)
							{
								// An installer-added non-reflector is skipped when it lies within
								// 0.1 of the previous candidate. Example: a previous candidate at
								// 1200.00 and an element at 1200.05 differ by 0.05, so no copy is
								// inserted.
								if (!isInstallerInserted || element.Type == LinkElementType.Reflector || !(Math.Abs(element.Position - lastSavedElt.Position) < 0.1))
								{
									LinkElement newelement = new LinkElement(element);
									newelement.Changed = false;
									ValidateInsertionPosition(newelement, measure);
									InsertLinkElement(newelement, measure.LinkElements, measure);
								}
							}
							lastSavedElt = element;
						}
					}

					// If measure has no splitter but the baseline does, a copy is inserted with
					// its loss cleared. The copy takes over the LinkStart and LinkEnd flags from
					// the elements ahead of it in measure.
					BaseLinkElement measSplitter = GetSplitterFromMeasure(measure, true);
					BaseLinkElement savedSplitter = GetSplitterFromMeasure(inputBaseline, true);
					if (measSplitter == null && savedSplitter != null)
					{
						LinkElement newelement = new LinkElement(savedSplitter);
						ValidateInsertionPosition(newelement, measure);
						measSplitter = InsertLinkElement(newelement, measure.LinkElements, measure);

						OlmAnalysis.ClearLoss(measSplitter);
						foreach (LinkElement element in measure.LinkElements)
						{
							if (element == measSplitter)
								break;

							if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
							{
								measSplitter.Status |= LinkElementStatus.LinkStart;
								element.Status &= ~LinkElementStatus.LinkStart;
							}

							if ((element.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
							{
								measSplitter.Status |= LinkElementStatus.LinkEnd;
								element.Status &= ~LinkElementStatus.LinkEnd;
							}
						}
					}

					// The splitter loss is kept only if it exceeds 5·log10(ratio) − 0.75 and the
					// RBS residual check passes. Example: ratio 32 gives about 7.53 − 0.75 = 6.78,
					// so a HighestLoss of 6.5 is cleared.
					if (measSplitter != null && !Double.IsNaN(measSplitter.HighestLoss))
					{
						bool isLossValid = measSplitter.HighestLoss > (5 * Math.Log10(measSplitter.SplitterRatio) - 0.75);
						bool abnormalRbs = false;
						foreach (OlmPhysicalEvent physEvent in measSplitter.PhysicalEvents)
						{
							MultiPulseEventAttribute multiAttribute = physEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
							// resError adds the absolute projected level error of the preceding
							// RBS fit at its end and of the following fit at its start. Example:
							// 0.2 + 0.15 = 0.35 exceeds 0.3.
							double resError = 0;

							if (multiAttribute != null && multiAttribute.PreviousRbs != null && multiAttribute.PreviousRbs.Lsa != null)
							{
								RbsLsa lsa = multiAttribute.PreviousRbs.Lsa;
								resError += Math.Abs(lsa.GetProjectedLevelError(lsa.EndPosition));
							}
							
							if (multiAttribute != null && multiAttribute.NextRbs != null && multiAttribute.NextRbs.Lsa != null)
							{
								RbsLsa lsa = multiAttribute.NextRbs.Lsa;
								resError += Math.Abs(lsa.GetProjectedLevelError(lsa.StartPosition));
							}
							
							abnormalRbs = resError > 0.3;
						}

						if (!isLossValid || abnormalRbs)
						{
							OlmAnalysis.ClearLoss(measSplitter);
						}
					}

					AddLinkElementIDs(measure, false);
				}
			}
			else
			{
				// Initial and recover runs only flatten measure's elements at this point.
				measure.LinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
			}

			// Initial runs auto-detect HRDs with an argument of 5.0. Recover runs detect against
			// the RDs with ID in the baseline's expected elements, other non-monitor runs against
			// the nulling's. Monitor runs detect none here.
			if (isP2MP)
			{
				if (isInit)
				{
					AutoDetectHrds(measure, 5.0);
				}
				else if (analysisType != FullAnalysisType.Monitor)
				{
					if (analysisType == FullAnalysisType.Recover)
					{
						LinkElementCollection expectedRds = GetAllRDWithID(inputBaseline.ExpectedLinkElements);
						OlmAnalysis.BuildMultiPulseEventAttributes(inputBaseline);
						DetectHrds(measure, expectedRds, inputBaseline, analysisType);
					}
					else
					{
						LinkElementCollection expectedRds = GetAllRDWithID(inputNulling.ExpectedLinkElements);
						OlmAnalysis.BuildMultiPulseEventAttributes(inputNulling);
						DetectHrds(measure, expectedRds, inputNulling, analysisType);
					}
				}
				
			}	

			// F1 events are grouped before and again after the final flattening. For subsequent
			// runs, injection and TAM identification against the baseline happen in between.
			GroupUnqualifiedF1Events(measure);

			if (isSubseqAnalysis)
			{
				IdentifyInjectionLinkElement(measure, inputBaseline, wavelength);

				LinkElement savedTam = GetExpectedTam(measure);
				if (savedTam != null) 
					IdentifyTamElement(measure);
			}


			measure.LinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(measure, true);
			GroupUnqualifiedF1Events(measure);

			// In monitor mode measure is regrouped after the baseline, and with multi-HRD
			// detection also after the nulling.
			if (analysisType == FullAnalysisType.Monitor)
			{	
				GroupElementsBasedOnReference(measure.LinkElements, inputBaseline.LinkElements);

                if (isMultiHrdDetection)
                {
                    GroupElementsBasedOnReference(measure.LinkElements, inputNulling.LinkElements);
                }
			}

			bool foundSplitfeederSplitter = false;
			// Walking backwards changes nothing until the last element that is a splitter, a test
			// injection element or flagged LinkStart or LinkEnd. Each element ahead of it whose
			// last physical event has HasLaunchLevelProblem then loses LinkStart, LinkEnd and that
			// flag.
			for (int i = measure.LinkElements.Count - 1; i >= 0; i--)
			{
				LinkElement gasket = measure.LinkElements[i];
				if (!foundSplitfeederSplitter)
				{
					if (gasket.Type == LinkElementType.Splitter || gasket.Type == LinkElementType.TestInjectionElement || (gasket.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) != 0)
					{
						foundSplitfeederSplitter = true;
						continue;
					}
				}

				//Due to changes in acquisition / measurement process some old Node could have LinkEnd event that shouldn't be detected
				bool lnke = false;
				foreach (OlmPhysicalEvent oPE in gasket.PhysicalEvents)
				{
					lnke = (oPE.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
				}
					
				if (foundSplitfeederSplitter && lnke)
				{
					gasket.Status &= ~(LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd);
					foreach (OlmPhysicalEvent oPE in gasket.PhysicalEvents)
					{
						oPE.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
					}
				 }
			 }

			// F1 elements up to the end of F1 are grouped for loss precision, then sub-losses and
			// underestimated splitter losses are cleared.
			LinkElement vEndOfF1 = GetEndOfF1(measure.LinkElements, true);
			GroupF1ElementsToMaximizeLossPrecision(measure.LinkElements, vEndOfF1);
			ClearSubLosses(measure);
			ClearUnderEstimatedSplitterLosses(measure);
			RemoveSplitterTypeOnGroup(measure);//reset secondary splitter group type for event type display to be appropriate

			// Finds the first enumerated element with a physical event flagged Added; the loop
			// after it looks for the top-level element holding it as a sub-element.
			BaseLinkElement savedLastInjElement = null;
			foreach (BaseLinkElement gasket in measure.LinkElements.GetLinkElementsEnumerator(false))
			{
				foreach (OlmPhysicalEvent oPE in gasket.PhysicalEvents)
				{
					if ((oPE.PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added)
					{
						savedLastInjElement = gasket;
						break;
					}
				}
				if (savedLastInjElement != null)
					break;
			}

			foreach (LinkElement element in measure.LinkElements)
			{
				foreach (SubLinkElement subLink in element.SubLinkElements)
				{
					if (subLink == savedLastInjElement)
					{
						element.Status |= LinkElementStatus.None;
						break;
					}
				}
			}

			// Mirrors the regrouping of measure after the baseline by regrouping the baseline
			// after measure.
			if (analysisType == FullAnalysisType.Monitor)
			{
				GroupElementsBasedOnReference(inputBaseline.LinkElements, measure.LinkElements);
			}

			// Multi-pulse attributes are stored and injection loss computed, so injectionloss and
			// injectionerror read measure's fresh values for this wavelength.
			OlmAnalysis.StoreMultiPulseAttributeInData(measure);
			ComputeInjectionLoss(measure, wavelength);

			if (analysisType == FullAnalysisType.Monitor)
			{
				TagGroupsOfNewElementsAsNew(measure.LinkElements);
				TagGroupsOfNewElementsAsNew(inputBaseline.LinkElements);
			}

			// Process Link Results before computing 3D deviation ratio, in order to have available injection loss & error
			// as input of special Monitoring F1 ratio correction
			double injectionloss = measure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;
			double injectionerror = measure.LinkResults.FindByWavelength(wavelength).TestInjectionLossError;

			if (analysisType == FullAnalysisType.Monitor)
			{
				// Don't trust reflectance measured in F1 for derived events (not a measured event) as F1 being the anti-reflection...
				// Also don't trust reflectance if not in a measurement window in all traces...
				CleanUnreliableReflectancesF1(inputBaseline);
				CleanUnreliableReflectancesF1(measure);
				
				// Force reflectances in F1 for measurement events that should be considered for comparisons...
				ForceReflectancesF1(measure, inputBaseline);
				ForceReflectancesF1(inputBaseline, measure);
				
				// Now delete measurements done in a measurement window in only 1 trace...
				// Eg: 3D trace might have shorter length OR RBS result might be shorter than the trace...
				AdjustTracesUsedForReflectanceComparison(measure, inputBaseline, false);
				AdjustTracesUsedForReflectanceComparison(inputBaseline, measure, false);
				
				// Clear results computed yet in Link Results to adapt them to the monitoring injection loss..
				// we want Sbs & Nsub to be computed with the baseline injection loss
				// We don't want to alter the current measurement injection loss we want to recompute nsub based on the baseline one...
				double monitoringInjLoss = inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLoss;

				// Baseline F2 reflectances use the baseline's injection loss, and that loss and
				// its error replace measure's values for the rest of the run.
				ComputeF2ReflectancesRelativeToInjection(inputBaseline, monitoringInjLoss, wavelength);
				injectionloss = monitoringInjLoss;
				injectionerror = inputBaseline.LinkResults.FindByWavelength(wavelength).TestInjectionLossError;

				// Ok thi is ugly and brutal.. but better to clean it than to leave reflectance > -20db in link results
				// Either we compute them with baseline injloss in link results or measure injloss in link results.
				measure.LinkResults.FindByWavelength(wavelength).TestInjectionLoss = Double.NaN;
				measure.LinkResults.FindByWavelength(wavelength).TestInjectionLossError = 0;
				measure.LinkResults.FindByWavelength(wavelength).TestInjectionLossAccuracy = ValueAccuracy.Normal;
			}

			// Measure's F2 reflectances use its own injection loss, except in monitor mode where
			// the baseline's is used.
			ComputeF2ReflectancesRelativeToInjection(measure, injectionloss, wavelength);
			
			SetPrimarySplitterProperties(measure, isInit);

			OlmAnalysis.StoreMultiPulseAttributeInData(measure);
			AdjustLinkEndAndEofStatuses(measure.LinkElements);
			RemoveLinkEndStatuses(measure);
			AdjustOutOfRangeType(measure);

			if (analysisType == FullAnalysisType.Monitor)
			{
				// Only monitor mode passes the baseline into ComputeLinkResults as a reference.
				ComputeLinkResults(measure, wavelength, injectionloss, injectionerror, inputBaseline);
			}
			else
			{
				ComputeLinkResults(measure, wavelength, injectionloss, injectionerror, null);
			}

			// Fiber section lengths and element IDs are fixed before group IDs are adjusted;
			// monitor mode also adjusts the baseline's group IDs.
			ReajustFiberSectionLength(measure);
			AddLinkElementIDs(measure, false);

			AdjustIdsOfGroupElements(measure.LinkElements);

			if (analysisType == FullAnalysisType.Monitor)
			{
				AdjustIdsOfGroupElements(inputBaseline.LinkElements);
			}

			// RD reference loss and loss budget are set in non-monitor runs, and the initial RD
			// loss only in initial runs.
			if (analysisType != FullAnalysisType.Monitor)
			{
				SetRdReferenceLoss(measure);
				SetRdLossBudget(measure, measure, wavelength);
				if (isInit)
				{
					SetRdInitialLoss(measure);
				}
			}

			// Echoes are identified only in initial runs.
			if (isInit)
			{
				IdentifyEchos(measure, wavelength);
			}

			//TruNodeAnalyse: flag events as Destructive Access if AT IS NOT PRESENT
			if (analysisType != FullAnalysisType.Monitor && !isP2MP)
			{
				foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
				{
					if ((element.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
					{
						element.Status |= LinkElementStatus.None;
					}
				}
			}
			
			#region raw deviation management
			
			// These IDs stay empty when no LinkStart element or test injection element is found,
			// and are passed to CopyApplicableRawDeviations. The LinkStart ID comes from measure
			// in non-monitor runs and from the baseline in monitor runs.
			string idOfInjElementG5 = string.Empty;
			string idOfInjElementBase = string.Empty;

			if (analysisType != FullAnalysisType.Monitor)
			{
				// Without a reference, raw deviations are zeroed, and each link result gets a new
				// deviation with zero loss and zero injection loss.
				SetRawDeviationsToZero(measure.LinkElements);
				
				foreach (LinkResult result in measure.LinkResults)
				{
					result.Deviation = new LinkResultDeviation();
					result.Deviation.Loss = 0;
					result.Deviation.InjectionLoss = 0;
				}

				LinkElementPair injElement = measure.LinkElements.GetElementByStatus(LinkElementStatus.LinkStart);
				if (injElement.LinkElement != null)
				{
					idOfInjElementG5 = injElement.LinkElement.ID;
				}
				
				LinkElementPair injSplitter = measure.LinkElements.GetElementByType(LinkElementType.TestInjectionElement);
				if (injSplitter.LinkElement != null)
				{
					idOfInjElementBase = injSplitter.LinkElement.ID;
				}
			}
			else
			{
            	// Monitor runs compute deviations of measure against the baseline.
            	ComputeDeviations(measure, inputBaseline, wavelength);
            	
            	LinkElementPair injElement = inputBaseline.LinkElements.GetElementByStatus(LinkElementStatus.LinkStart);
				if (injElement.LinkElement != null)
				{
					idOfInjElementG5 = injElement.LinkElement.ID;
				}
				
				LinkElementPair injSplitter = measure.LinkElements.GetElementByType(LinkElementType.TestInjectionElement);
				if (injSplitter.LinkElement != null)
				{
					idOfInjElementBase = injSplitter.LinkElement.ID;
				}
			}
			
			List<string> idsOfNewF1EventG5 = new List<string>();
            // With multi-HRD detection, collects the IDs of measure elements that are Temporary,
            // have no Hrd and whose ID exists in the nulling.
            if (isMultiHrdDetection)
			{
				//Bug #29013A - Extra event detected by G6 on single onboarding but not on G5 (Diffs were all identified on event type 1; As a result of this new multi HRD detection method some of those do not represent the same event.)
				//If an event detected by G5 does NOT exist in F0, then copy deviations from corresponding event in F2, if any.
				foreach (BaseLinkElement vBase in measure.LinkElements.GetLinkElementsEnumerator()) 
				{
					OlmPhysicalEvent vEvent = vBase.PhysicalEvents.FindByWavelength(wavelength);
					LinkElementPair pairG5Element = inputNulling.LinkElements.GetElementById(vBase.ID);
					if (pairG5Element.LinkElement != null && vBase.Hrd == null && (vBase.Status & LinkElementStatus.Temporary) == LinkElementStatus.Temporary)
					{
						idsOfNewF1EventG5.Add(pairG5Element.LinkElement.ID);
					}
				}
			}

            CopyApplicableRawDeviations(measure.LinkElements, idOfInjElementG5, idOfInjElementBase, isP2MP, idsOfNewF1EventG5);
            #endregion

			// IDs are added to link reports before inapplicable reports are removed.
			AddIdLinkReports(measure);
			RemoveInaplicableLinkReports(measure);
			
			if (isP2MP)
			{
				// Monitor runs with a nulling correct dilatation against it and add its expected
				// HRDs. Other runs with a nulling mark each expected RD New or Removed and then
				// add them. RDs come from the nulling in initial runs or without a baseline, and
				// from the baseline otherwise.
				if (analysisType == FullAnalysisType.Monitor && inputNulling != null)
				{
					CorrectDilatation(measure, inputNulling, false);
					AddHrdsToMeasure(inputNulling.ExpectedLinkElements, measure);
				}
				else if (inputNulling != null)
				{
					LinkElementCollection expectedRds = null;
					if (analysisType == FullAnalysisType.Init || inputBaseline == null)
					{
						expectedRds = GetAllRDWithID(inputNulling.ExpectedLinkElements);
					}
					else
					{
						expectedRds = GetAllRDWithID(inputBaseline.ExpectedLinkElements);
					}
					
					foreach (LinkElement element in expectedRds)
					{
						List<string> ids = element.GetAllAssociatedIds();
						LinkElementCollection savedElts = GetAllLinkElementsAssociatedWithIdList(ids, measure.LinkElements);
						if (savedElts.Count > 0)
						{
							// Each expected RD is marked New when any of its associated IDs
							// turns up in the measurement, and Removed otherwise. Every RD
							// returned here must have an Hrd.
							element.Hrd.Status = HrdStatus.New;
						}
						else
						{
							element.Hrd.Status = HrdStatus.Removed;
						}
					}

					// HRD list can not be copied from baseline or nulling, since this
					// list is only current for the analysis. So, restore expected Rds.
					AddHrdsToMeasure(expectedRds, measure);
				}

				// Every P2MP run finally adds the HRDs found in measure's own link elements.
				AddHrdsToMeasure(measure.LinkElements, measure);
			}

			// An empty RD list leaves lastExpectedRd null for FillLineObject. Each RD's
			// MostValuable flag is true except in monitor mode.
			LinkElementCollection expectedRdsforFM = GetAllRDWithID(measure.LinkElements);
			LinkElement lastExpectedRd = null;
			if (expectedRdsforFM.Count > 0)
			{
				lastExpectedRd = expectedRdsforFM.Last();
			}

			foreach (LinkElement element in expectedRdsforFM)
			{
				element.Hrd.MostValuable = !(analysisType == FullAnalysisType.Monitor);
			}

			// The FM advisor rating is computed only for links that are not point-to-multipoint.
			if (!isP2MP)
			{
				ComputeAdvisorRatingForFms(measure, wavelength);
			}
			
			// The zero position is set to 0 for initial and recover runs, and when the earlier
			// baseline reset reported a restore.
			if (isInit || previouslyMonitoredBaselineRestored || analysisType == FullAnalysisType.Recover)
			{
				SetZeroPosition(measure, null, 0);
			}
			
			// FillLineObject receives false in monitor mode and true otherwise, together with the
			// last RD found.
			if (analysisType == FullAnalysisType.Monitor)
			{
				FillLineObject(measure, null, wavelength, false, lastExpectedRd);
			}
			else //FullAnalysisType.Init or FullAnalysisType.Recover
			{
				FillLineObject(measure, null, wavelength, true, lastExpectedRd);	
			}

		}		
	}
	#endregion
}
