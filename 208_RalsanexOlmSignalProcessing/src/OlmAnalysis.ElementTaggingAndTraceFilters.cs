using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Kernos.Optical;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.SignalProcessing
{
	/// <summary>
	/// OlmAnalysis implements the techniques used to detect and compute the loss and reflectance
	/// event values from the otdr single pulse traces.
	/// </summary>
	public partial class OlmAnalysis
	{
		#region ApplyUserIOR

		/// <summary>
		/// Apply user IOR if any.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="olmMeasurement"></param>
		internal static void ApplyUserIOR(SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement)
		{
			// 1550 nm is the default reference wavelength. It is replaced by the user's wavelength
			// when OTDR parameters were specified for this fiber code.
			double wavelength = 1550e-9;
			FiberCode fiberCode = OlmAnalysis.GetFiberCode(singlePulseTraces);
			OtdrParameters specifiedOtdrParameters = new OtdrParameters();
			specifiedOtdrParameters.Wavelength = wavelength;
			specifiedOtdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(specifiedOtdrParameters.Wavelength, fiberCode));
			double specifiedOtdrIor = specifiedOtdrParameters.PhysicalFiberCharacteristics[0].Ior;
			OtdrParameters currentOtdrParameters = OlmAnalysis.GetSpecifiedOtdrParameters(olmMeasurement, fiberCode);
			if (currentOtdrParameters != null)
			{
				// user has applied OTDR parameters for the fiber code.
				wavelength = currentOtdrParameters.Wavelength;
				// Only the first physical characteristics entry is read, so the user's parameters
				// must hold at least one entry.
				specifiedOtdrIor = currentOtdrParameters.PhysicalFiberCharacteristics[0].Ior;
				specifiedOtdrParameters = currentOtdrParameters;
			}
			// This is the fallback IOR when no trace is at the chosen wavelength. It throws if the
			// collection is empty, so the caller must pass at least one trace.
			double traceIor = singlePulseTraces[0].FirstPhysicalFiberCharacteristics.Ior;
			bool iorFound = false;
			for (int i = 0; i < singlePulseTraces.Count; i++)
			{
				// The first trace whose wavelength matches wins. Later traces at the same
				// wavelength are ignored.
				if (CompareWavelength(singlePulseTraces[i].Wavelength, wavelength))
				{
					traceIor = singlePulseTraces[i].FirstPhysicalFiberCharacteristics.Ior;
					iorFound = true;
					break;
				}
			}
			// Reached only when no trace matches the chosen wavelength. In that case traceIor
			// still holds the IOR of the first trace, not one measured at the chosen wavelength.
			if (!iorFound)
			{
				PhysicalFiberCharacteristics physicalFiberCharacteristics = new PhysicalFiberCharacteristics(wavelength, fiberCode);
				// With Pulse Width 300ns, IOR difference between 1550 and 1625 is less than
				// 0.001. Field testing & analysis clearly show that no Standard IOR is ever
				// used to evaluate distances, even in Auto config mode which is the only one
				// that does not require user input for parameters. Current (Auto and Manual)
				// modes use the IOR specified by the user and extrapolate to wavelengths for
				// which no IOR was specified. The current implementation does exactly
				// this, with the exception of 1550 and 1625 wavelengths, despite 1550 and 1625
				// being pretty much safe in the case of high bend fibers due to their higher
				// IORs with respect to 1310. The fact that D735 uses 1310 for its dark pulse
				// and is not compatible with multimode, as well as latest measurements from
				// D155 which also uses 1310, do not allow us to include 1310 as it would
				// require a workaround which the lab does not seem to be convinced to do at
				// this point. At the end of the day, there is no 1550 standard IOR in any of
				// the FTA instruments, none is used when analysing Auto measurements if no 1550
				// pulse is captured, which is the case most of the time. A Standard IOR is
				// required when the user wants to see distance to faults from Auto
				// measurements. This could be implemented as a user preference coding the 1550
				// 1.4681 value and using it for display only rather than analysis. 
				// 1310 IOR value = 1.4671
				// 1550 IOR value = 1.4681
				// 1625 IOR value = 1.4686
				double coefDenominator = physicalFiberCharacteristics.Ior / specifiedOtdrIor;
				// Rescales the trace IOR by the ratio between the specified IOR and the standard
				// IOR at the chosen wavelength. For example, with a standard IOR of 1.4681, a
				// specified IOR of 1.4700 and a trace IOR of 1.4671, the denominator is about
				// 0.99871 and the result is about 1.4690.
				specifiedOtdrIor = traceIor / coefDenominator;
			}
			// The specified IOR and the trace IOR are passed together so the measurement can be
			// rescaled from one to the other.
			OlmAnalysis.ChangeIor(olmMeasurement, specifiedOtdrIor, traceIor);
		}

		#endregion //ApplyUserIOR

		#region FilterResults

		/// <summary>
		/// Processing steps that could be applied to results indicating an overall
		/// improvement in results after a measurement is completed.
		/// </summary>
		/// <param name="finalAnalysis"></param>
		private void FilterResults(bool finalAnalysis)
		{
			LinkElementCollection tempLinkElements = olmMeasurement.LinkElements;
		}
		#endregion //FilterResults

		#region UpdateGroupType

		/// <summary>
		/// On some OLM or cable groups the group type may have changed by the merging
		/// of inner sub link elements, so the concatenation of inner group types
		/// should not be considered as it was.
		/// </summary>
		protected void UpdateGroupType()
		{
			foreach (LinkElement linkElement in olmMeasurement.LinkElements)
			{
				if (linkElement.IsGroup())
				{
					GroupElementManager.UpdateGroupType(linkElement);
				}
			}
		}

		#endregion //UpdateGroupType

		#region TagNotOnLinkElements

		/// <summary>
		/// On certain cases, link lements such as Tx fiber may not be on the fiber section,
		/// however either OLM events or other link elements are. In this case the status
		/// should appropriately identify those non-existent link elements.
		/// </summary>
		internal void TagNotOnLinkElements()
		{
			TagNotOnLinkElements(olmMeasurement);
		}

		/// <summary>
		/// On certain cases, link lements such as Tx fiber may not be on the fiber section,
		/// however either OLM events or other link elements are. In this case the status
		/// should appropriately identify those non-existent link elements.
		/// </summary>
		internal static void TagNotOnLinkElements(OlmMeasurement olmMeasurement)
		{
			TagNotOnLinkElements(olmMeasurement, olmMeasurement.LinkElements);
		}

		/// <summary>
		/// On certain cases, link lements such as Tx fiber may not be on the fiber section,
		/// however either OLM events or other link elements are. In this case the status
		/// should appropriately identify those non-existent link elements.
		/// </summary>
		internal static void TagNotOnLinkElements(OlmMeasurement olmMeasurement, LinkElementCollection linkElements)
		{
			if (linkElements == null || linkElements.Count == 0)
			{
				return;
			}

			BaseLinkElement aboveThresholdElement = null;
			LinkElement belowThresholdElement = null;
			BaseLinkElement faultElement = null;
			BaseLinkElement distalEndOfTestCord = null;
			LinkElement groupAfterTestCordDistalEnd = null;
			BaseLinkElement endOfFiberElement = null;

			// This is a single forward pass, so every decision depends on element order. Elements
			// before the first origin element, and every element from the first non-group fault
			// onward, get NotOnLink.
			foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
			{
				// Clear status used by analysis file
				linkElement.Status &= ~LinkElementStatus.NotOnLink;

				if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
				{
					aboveThresholdElement = linkElement;

					// Exclude sub elements.
					if (!linkElement.IsSub())
					{
						// A sub element can still update aboveThresholdElement, but
						// belowThresholdElement keeps the last top-level origin element.
						belowThresholdElement = linkElement as LinkElement;
					}
				}

				if (aboveThresholdElement == null)
				{
					linkElement.Status |= LinkElementStatus.NotOnLink;
				}

				// Cut what was after the fault because we needed it for fault location, but
				// now we should return to normal.
				if ((linkElement.Status & LinkElementStatus.Fault) == LinkElementStatus.Fault && faultElement == null && !linkElement.IsGroup())
				{
					// Only the first non-group fault is kept. A fault on a group element does not
					// start the NotOnLink tagging.
					faultElement = linkElement;
				}

				if (faultElement != null)
				{
					linkElement.Status |= LinkElementStatus.NotOnLink;
				}

				if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
				{
					// A group with LinkEnd overwrites any earlier one, so the last such group is
					// kept. For non-group elements, only the first LinkEnd is kept.
					if (linkElement.IsGroup())
					{
						groupAfterTestCordDistalEnd = linkElement as LinkElement;
					}
					else if (endOfFiberElement == null)
					{
						endOfFiberElement = linkElement;
					}
				}
				if (linkElement.Type == LinkElementType.InterConnection && !linkElement.IsGroup())
				{
					// The last non-group interconnection is kept and is tagged NotOnLink after the
					// loop.
					distalEndOfTestCord = linkElement;
				}
			}

			if (endOfFiberElement != null)
			{
				endOfFiberElement.Status |= LinkElementStatus.NotOnLink;
			}

			if (groupAfterTestCordDistalEnd != null)
			{
				bool allNotOnLink = true;
				// A faulted group that contains a splitter sub element stays on the link. Every
				// other LinkEnd group is tagged NotOnLink.
				if ((groupAfterTestCordDistalEnd.Status & LinkElementStatus.Fault) == LinkElementStatus.Fault)
				{
					foreach (SubLinkElement subLinkElement in groupAfterTestCordDistalEnd.SubLinkElements)
					{
						if (IsSplitterType(subLinkElement))
						{
							allNotOnLink = false;
							break;
						}
					}
				}
				if (allNotOnLink)
				{
					groupAfterTestCordDistalEnd.Status |= LinkElementStatus.NotOnLink;
				}
			}

			// For some very unique cases (cascades), make sure that when multimode module tests cord is being used that no
			// singlemode splices get translated as present on the link.
			if (IsMultiModeMeasurement(olmMeasurement) && OlmAnalysis.GetFiberCode(olmMeasurement) != OlmAnalysis.GetModuleFiberCode(olmMeasurement) && CheckPhysicalEventStatus(belowThresholdElement, Ralsanex.Otdr.EventStatus.HasLaunchLevelProblem))
			{
				// 2x because belowThreshold is in the collection of linkElements.
				aboveThresholdElement.Status |= LinkElementStatus.NotOnLink;
				// This dereferences aboveThresholdElement and belowThresholdElement. The condition
				// relies on CheckPhysicalEventStatus returning false when belowThresholdElement is
				// null.
				belowThresholdElement.Status |= LinkElementStatus.NotOnLink;
			}

			// Group elements status should be set equal to connected linkElement after tagging
			// not on link below threshold because effective lead in fiber determines not on
			// link state. Otherwise will break Cable testing.
			if (olmMeasurement.EffectiveReceiveFiberLength != 0 && faultElement != null && !faultElement.IsGroup())
			{
				// This runs after the NotOnLink tagging above, so the untagging of the fault group
				// wins. It applies only when a fault element exists and the effective receive
				// fiber length is nonzero.
				UntagGroupElements(faultElement, LinkElementStatus.NotOnLink);
			}

			// This runs last, so the interconnection stays tagged NotOnLink even if the untag step
			// above touched it.
			if (distalEndOfTestCord != null)
			{
				distalEndOfTestCord.Status |= LinkElementStatus.NotOnLink;
			}
		}

		/// <summary>
		/// Tag group elements with flag
		/// </summary>
		/// <param name="baseElement"></param>
		/// <param name="status"></param>
		private void TagGroupElements(BaseLinkElement baseElement, LinkElementStatus status)
		{
			if (baseElement != null)
			{
				baseElement.Status |= status;
				LinkElement linkElement = baseElement as LinkElement;
				if (linkElement != null)
				{
					foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
					{
						subLinkElement.Status |= status;
					}
				}
			}
		}

		/// <summary>
		/// Untag group elements with flag
		/// </summary>
		/// <param name="baseElement"></param>
		/// <param name="status"></param>
		private static void UntagGroupElements(BaseLinkElement baseElement, LinkElementStatus status)
		{
			if (baseElement != null)
			{
				baseElement.Status &= ~status;
				LinkElement linkElement = baseElement as LinkElement;
				if (linkElement != null)
				{
					foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
					{
						subLinkElement.Status &= ~status;
					}
				}
			}
		}

		#endregion 

		#region AdjustLinkElementPositions

		/// <summary>
		/// Move link elements from a relative to absolute position that starts from the
		/// beginning of the test cord. Automatically chance the relative fault elements
		/// that are used internally by the analysis to be in absolute position.
		/// </summary>
		internal void AdjustLinkElementPositions()
		{
			LinkElementCollection linkElements = olmMeasurement.LinkElements;
			// Set positions such that the origin elements are at Zero.
			LinkElementPair linkStartPair = LinkElementCollectionTools.GetLinkStartElement(this.OlmMeasurement.LinkElements);
			double linkStartPosition = 0;
			// If there is no link start element, the offset is 0 and positions stay as they are.
			if (linkStartPair.LinkElement != null)
			{
				linkStartPosition = linkStartPair.LinkElement.Position;
			}

			// Link reports on elements and on the measurement are shifted by the same offset, so
			// they stay aligned with element positions.
			foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
			{
				element.Position -= linkStartPosition;

				foreach (LinkReport linkReport in element.LinkReports)
				{
					linkReport.Position -= linkStartPosition;
				}
			}
			foreach (LinkReport linkReport in olmMeasurement.LinkReports)
			{
				linkReport.Position -= linkStartPosition;
			}
		}

		internal static void OffsetLinkElementPosition(LinkElementCollection linkElements, double offset)
		{
			foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
			{
				element.Position -= offset;

				foreach (LinkReport linkReport in element.LinkReports)
				{
					linkReport.Position -= offset;
				}
			}
		}

		public static void ResetLinkElementsToAbsolutePosition(LinkElementCollection linkElements)
		{
			LinkElementPair pairFirst = LinkElementCollectionTools.GetOtdrConnectorElement(linkElements);
			// The offset is the OTDR connector's position, which becomes position zero. A missing
			// connector element throws here.
			double offset = pairFirst.LinkElement.Position;
			OffsetLinkElementPosition(linkElements, offset);
		}

		#endregion //AdjustLinkElementPositions

		#region ApplyTemplateElementIdentification
		/// <summary>
		/// Template element identification.
		/// </summary>
		/// <param name="OlmMeasurement"></param>
		internal void ApplyTemplateElementIdentification(OlmMeasurement OlmMeasurement)
		{
			this.olmMeasurement = OlmMeasurement;
			// Runs with final set to true. Splitters are identified before couplers.
			this.ApplyTemplateElementIdentification(true);
		}

		/// <summary>
		/// Template element identification.
		/// </summary>
		/// <remarks>Code moved out of CleanFinalResults because need to be applied before
		/// the associated link elements are tagged NOT_ON_LINK</remarks>
		private void ApplyTemplateElementIdentification(bool finalAnalysis)
		{
			// This must run before elements are tagged NotOnLink, as the remarks note.
			TemplateMatching templateMatching = new TemplateMatching();
			templateMatching.OlmMeasurement = this.olmMeasurement;
			templateMatching.Final = finalAnalysis;
			templateMatching.IdentifySplitter();
			templateMatching.IdentifyCouplers();
		}
		#endregion //ApplyTemplateElementIdentification

		#region CleanFinalResults

		/// <summary>
		/// Clean unnecessary results in the link elements
		/// </summary>
		/// <param name="linkElements">collection of linkElements</param>
		internal static void CleanFinalResults(LinkElementCollection linkElements, bool allowLossOnEndOfFiber)
		{
			// Once a LinkEnd splitter is seen, this flag stays false for the rest of the pass.
			// After that, no later LinkEnd element has its loss cleared.
			bool endOfFiber = true;

			foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
			{
				// Clear reflectance info from some events.
				if (linkElement.Type == LinkElementType.BeginningOfFiber || linkElement.Type == LinkElementType.EndOfFiber)
				{
					foreach (OlmPhysicalEvent OlmPhysicalEvent in linkElement.PhysicalEvents)
					{
						// Clear the reflectance value in section marging event after the analysis.
						OlmPhysicalEvent.PhysicalEvent.ClearReflectance();
					}
				}

				// End of fiber element could change to not on link below threshold after
				// classification
				if (((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd) && !allowLossOnEndOfFiber)
				{
					// A splitter at the link end keeps its loss, because its loss is a real result
					// and not an end-of-fiber artefact.
					if (IsSplitterType(linkElement))
					{
						endOfFiber = false;
					}
					if (endOfFiber)
					{
						foreach (OlmPhysicalEvent OlmPhysicalEvent in linkElement.PhysicalEvents)
						{
							// Clear loss value on LinkElements on endoffiber event after the analysis.
							OlmPhysicalEvent.PhysicalEvent.ClearLoss();
						}
					}
				}
			}
		}
		#endregion //CleanFinalResults

		#region ApplyMultiwavelengthAnalysis

		/// <summary>
		/// Multi wavelength analysis.
		/// </summary>
		/// <param name="olmMeasurement"></param>
		internal EndOfLinkCollection ApplyMultiwavelengthAnalysis(OlmMeasurement olmMeasurement, LinkElementCollection linkElements)
		{
			this.olmMeasurement = olmMeasurement;
			EndOfLinkCollection linkResults = this.ApplyMultiWavelengthAnalysis(linkElements);
			return linkResults;
		}

		/// <summary>
		/// Multiwavelength analysis is used to correct everything that has to do with fiber
		/// attenuation. Changes are made by modifications of the loss and attenuation
		/// factors, while the single pulse traces keep the measured values unchanged for
		/// record.
		/// </summary>
		protected EndOfLinkCollection ApplyMultiWavelengthAnalysis(LinkElementCollection linkElements)
		{
			MultiWavelengthAnalysis multiWavelengthAnalysis = new MultiWavelengthAnalysis();
			multiWavelengthAnalysis.LinkElements = linkElements;
			// The analysis works on a clone, so the stored end-of-link collection is left
			// unchanged. The analysed copy is returned.
			multiWavelengthAnalysis.EndOfLinks = (EndOfLinkCollection)this.endOfLinks.Clone();
			multiWavelengthAnalysis.OlmMeasurement = this.olmMeasurement;
			double tmpWavelength;
			FiberCode tmpFiberCode = OlmAnalysis.GetFiberCode(allWavelengthsSinglePulseTraces);
			OtdrParameters tmpOtdrParameters = OlmAnalysis.GetSpecifiedOtdrParameters(olmMeasurement, tmpFiberCode);
			if (tmpOtdrParameters != null)
			{
				tmpWavelength = tmpOtdrParameters.Wavelength;
			}
			else
			{
				// Falls back to 1550 nm, the same default ApplyUserIOR uses, when no user
				// parameters exist for the fiber code.
				tmpWavelength = 1550e-9;
			}
			multiWavelengthAnalysis.Analyse(this.multiPulseAnalysisCollection, tmpWavelength, this.allWavelengthsSinglePulseTraces);
			this.iorAppliedCollection = multiWavelengthAnalysis.IorAppliedCollection;

			return multiWavelengthAnalysis.EndOfLinks;
		}
		#endregion //ApplyMultiwavelengthAnalysis

		#region GroupLinkElements

		/// <summary>
		/// Group link elements would perform operations such as Autolaunch
		/// Receive identification and cascaded splitter identification.
		/// </summary>
		protected void GroupLinkElements(LinkElementCollection linkElements)
		{
			// Skipped for cable templates, so their grouping and sub-link losses stay as built.
			if (!this.cableTemplate)
			{
				// Group analysis to clean unqualified results.
				GroupElementManager groupElementManager = new GroupElementManager(linkElements);
				groupElementManager.GroupUnqualifiedEvents();
				CleanSubLinkLossFromSubEvents(linkElements);
			}
		}

		/// <summary>
		/// Clean sublink loss from subevents. ETS view displays correctly cascade loss in
		/// the link without considering gain because it inspects subevents. ORL colors are
		/// not correct after cleaning sublink loss because the reflectance value is still
		/// significative.
		/// </summary>
		/// <param name="linkElements"></param>
		private void CleanSubLinkLossFromSubEvents(LinkElementCollection linkElements)
		{
			// Update some calculation for display such as cascaded gain.
			foreach (LinkElement linkElement in linkElements)
			{
				foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
				{
					foreach (OlmPhysicalEvent OlmPhysicalEvent in subLinkElement.PhysicalEvents)
					{
						// Clear loss especially for cascaded splitter when applying lossThreshold filter in event list.
						if (OlmPhysicalEvent.PhysicalEvent.SubEvents.Count > 0)
						{
							OlmPhysicalEvent.PhysicalEvent.ClearLoss();
						}
					}
				}
			}
		}

		#endregion //GroupLinkElements

		#region CleanTestCord

		/// <summary>
		/// If there is no external fiber attached to the test cord, then it appears that
		/// there are not at least 2 connectors, such that the test cord splices appear in
		/// the link fiber and are reported as packet or cheater if the setting is enable in
		/// report settings. This method has for unique purpose to not report those 2
		/// splices if the test cord is not connected to a fiber uunder test. User would be
		/// expecting an IL & ORL value for just one connector as the test cord is generally
		/// connected to an EOL module, not to another test cord. This means that the
		/// reading is however not complete, since the fiber laying on the other side of the
		/// EOL module may introduce reflections that come back into the system, but they are
		/// so marginal for FTTx that we should not worry about this. This method is not to be
		/// processed if there is an external fiber attached to the test cord.
		/// </summary>
		/// <param name="startElement"></param>
		/// <param name="endElement"></param>
		private void CleanTestCord(LinkElementPair startElement, LinkElementPair endElement)
		{
			LinkElementCollection linkElements = olmMeasurement.LinkElements;
			LinkElement parentElement = null;
			bool startFound = false;
			// Elements carrying any of these flags are never hidden, whatever their loss.
			LinkElementStatus statusToTest = LinkElementStatus.None | LinkElementStatus.LinkStart | LinkElementStatus.Fault | LinkElementStatus.LinkEnd | LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd;
			foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
			{
				if (element.IsGroup())
				{
					// Sub elements that follow a group compare against that group's event. A
					// top-level non-group element resets the parent.
					parentElement = element as LinkElement;
				}
				else
				{
					if (!element.IsSub())
					{
						parentElement = null;
					}
					if (!startFound)
					{
						// Hiding starts after the start element, not at it. The scan stops at the
						// end element without touching it, and if the end element is never met,
						// hiding runs to the end of the list.
						if (element == startElement.LinkElement)
						{
							startFound = true;
						}
					}
					else
					{
						if (element == endElement.LinkElement)
						{
							return;
						}
						if (element.Type != LinkElementType.HiddenResults && !IsSplitterType(element) && (element.Status & statusToTest) == 0)
						{
							bool isSignificativeEvent = false;
							foreach (OlmPhysicalEvent OlmPhysicalEvent in element.PhysicalEvents)
							{
								if (parentElement != null)
								{
									// This assumes the parent has an event at every wavelength of
									// the sub element, since a missing one would be dereferenced.
									isSignificativeEvent |= IsSignificativeEvent(OlmPhysicalEvent.PhysicalEvent, parentElement.PhysicalEvents.FindByWavelength(OlmPhysicalEvent.Wavelength).PhysicalEvent);
								}
								else
								{
									isSignificativeEvent |= IsSignificativeEvent(OlmPhysicalEvent.PhysicalEvent, null);
								}
							}
							if (!isSignificativeEvent)
							{
								element.Hidden = true;
							}
						}
					}
				}
			}
		}

		private bool IsSignificativeEvent(PhysicalEvent physicalEvent, PhysicalEvent parentEvent)
		{
			double loss = physicalEvent.Loss;

			if (Double.IsNaN(loss))
			{
				// When the loss is NaN, the Tag is cast to MultiPulseEventAttribute, so such
				// events must carry one. The estimated loss is capped by the parent's loss.
				MultiPulseEventAttribute multiPulseEventAttribute = ((MultiPulseEventAttribute)(physicalEvent.Tag));
				loss = multiPulseEventAttribute.EstimatedLoss;
				if (parentEvent != null)
				{
					loss = Ralsanex.Otdr.SignalProcessing.DspTools.Min(loss, parentEvent.Loss);
				}
				if (Double.IsNaN(loss))
				{
					// An event with no usable loss estimate counts as significant, so it is never
					// hidden.
					return true;
				}
			}

			// Only non-reflective or very weak events can be insignificant. For example, -80 dB
			// with 0.05 dB loss is hidden, while -60 dB or a 0.1 dB loss is kept.
			if (Double.IsNaN(physicalEvent.Reflectance) || physicalEvent.Reflectance < -74)
			{
				if (loss < 0.095)
				{
					return false;
				}
			}
			return true;
		}

		#endregion //CleanTestCord

		#region AnalyseConnectivity

		/// <summary>
		/// Frequency at which the software decides to look for faults is reduced as a
		/// consequence of using automatically longer pulse widths to look past EOL modules.
		/// From various tests at different pulse widths, an EOL module with a beat length
		/// about 1575 with a ramp-up of 804 was seen at 2m for IMAC-LMC modules, without
		/// sending 1625 and 1650 nm pulses. An example for EOL module that has disconnection
		/// after the module input can be seen in FTB-5100 at 3 meters from EOL module, a
		/// beat length about 2023 with a ramp-up of 1024. For 400ns, a ramp-up by itself may
		/// be detected without 500ns pulses being sent, the beat distance seen with this
		/// pulse and 1625 would be about 1580 and 1650 about 1583. There may be cases where
		/// the EOL is such that results with 1650 nm show it more clearly than 1625, so this
		/// could also be checked. There were cases when faults could be seen with 1650 nm
		/// but not with 1625 nm on EOL modules such as ILX-LMC. D815's work with 1650 nm
		/// pulse is done at settings of 1 meter resolution, 300 ns pulse width, 3 minutes
		/// averaging time. The reason why we chose 400ns to detect a ramp-up is that with
		/// 300ns, the bump is not sufficient for software to detect it, but as pulse width
		/// increases the bumps get bigger. Point is that 400 ns can be sent with the
		/// possibility to see a ramp up with no need to send 500ns nor 600ns which reduces
		/// our need to search for faults placed after the EOL module by seeing next to
		/// nothing around the 300ns and 800ns trace. The combination of a module detection
		/// at 400ns and a fault at 1625 or 1650 should be sent to indicate Link Open to the
		/// user.
		/// test sequence 300ns, 400ns, 500ns, 600ns, 800ns, 1625, 1650
		/// </summary>
		/// <param name="allWavelengthsSinglePulseTraces"></param>
		public void AnalyseConnectivity(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
		{
			OlmPerformanceCounterCategory.Current.AnalysisBegin();
			try
			{
				// Only connection validation traces are analysed, and the field keeps this
				// filtered set for later steps.
				allWavelengthsSinglePulseTraces = FilterConnectionValidationSinglePulseTraces(allWavelengthsSinglePulseTraces);
				this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;
				SinglePulseTraceCollection singlePulseTraces = OlmAnalysis.FilterSinglePulseTraces(allWavelengthsSinglePulseTraces, this.currentWavelength);
				// Remains nothing to analyze so return.
				if (singlePulseTraces.Count == 0)
				{
					return;
				}
				LinkElementCollection linkElements = this.BuildLinkElements(singlePulseTraces);
				olmMeasurement.LinkElements = linkElements;
				// The EOF and LinkEnd flags are stripped before group update and tagging so they
				// can be reassigned cleanly.
				RemoveLinkEndAndEofStatus(linkElements);
				UpdateGroupType();
				TagNotOnLinkElements();
				// PhysicalFiberCharacteristics will be null if the TextWriter does not include SetParameter section.
				// Divide by 0 exception at subsequent call to physicalFiberCharacteristcs.FiberLength from temporaryFaultElement.
				PhysicalFiberCharacteristics physicalFiberCharacteristics = null;
				// A fallback is built from the fiber code because later fault-length computation
				// divides by values from these characteristics.
				if (singlePulseTraces[0].PhysicalFiberCharacteristics.Count > 0)
				{
					physicalFiberCharacteristics = singlePulseTraces[0].PhysicalFiberCharacteristics[0];
				}
				else
				{
					FiberCode tmpFiberCode = OlmAnalysis.GetFiberCode(singlePulseTraces);
					physicalFiberCharacteristics = new PhysicalFiberCharacteristics(this.CurrentWavelength, tmpFiberCode);
				}
				ApplyUserRbs(allWavelengthsSinglePulseTraces);
				OlmDiagnosis olmDiagnosis = new OlmDiagnosis(this.OlmMeasurement);
				olmDiagnosis.CheckConnectivity(false);
				olmDiagnosis.CheckLaunchAndReceiveFiber(false);
				this.StoreMultiPulseAttributeInData();
				// Runs last, after diagnosis, so all checks use positions relative to the OTDR
				// rather than the link start.
				this.AdjustLinkElementPositions();
			}
			finally
			{
				// The end counter is paired with the begin counter even on the early return or an
				// exception.
				OlmPerformanceCounterCategory.Current.AnalysisEnd();
			}
		}
		#endregion //AnalyseConnectivity

		#region RemoveLinkEndAndEofStatus

		/// <summary>
		/// During an analysis sequence, the EOF/LINK_END status may need to be
		/// shifted around in a link element. Due to this, appropriate calls should
		/// be stripped of the eof/link end flags before reapplying it.
		/// </summary>
		/// <param name="linkElements"></param>
		/// <remarks>Use masked removal to preserve other flags.</remarks>
		private void RemoveLinkEndAndEofStatus(LinkElementCollection linkElements)
		{
			foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
			{
				linkElement.Status = linkElement.Status & ~(LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd);
			}
		}
		#endregion //RemoveLinkEndAndEofStatus

		#region Collection Filters

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// specified wavelength.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="wavelength"></param>
		public static SinglePulseTraceCollection FilterSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				// Exact double equality is used, so the wavelength must be the same value stored
				// on the trace, not a computed one.
				if (trace.SelectedWavelength == wavelength)
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// specified wavelength, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="wavelength"></param>
		public static SinglePulseTraceCollection FilterAbsoluteStitchSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (trace.SelectedWavelength == wavelength && OlmMeasurement.IsTraceAbsoluteStitchGain(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// specified wavelength, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="wavelength"></param>
		public static SinglePulseTraceCollection FilterFinalAnalysisSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (trace.SelectedWavelength == wavelength && OlmMeasurement.IsTraceFinalAnalysis(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are 
		/// for final analysis, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static SinglePulseTraceCollection FilterFinalAnalysisSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (OlmMeasurement.IsTraceFinalAnalysis(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// specified wavelength, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="wavelength"></param>
		public static SinglePulseTraceCollection FilterEarlyAnalysisSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (trace.SelectedWavelength == wavelength && OlmMeasurement.IsTraceEarlyAnalysis(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// for pre analysis, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static SinglePulseTraceCollection FilterEarlyAnalysisSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (OlmMeasurement.IsTraceEarlyAnalysis(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are of the
		/// specified wavelength, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="wavelength"></param>
		public static SinglePulseTraceCollection FilterConnectionValidationSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (trace.SelectedWavelength == wavelength && OlmMeasurement.IsTraceConnectionValidation(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are
		/// for connection validation, and the comment contains
		/// the analysis setting as a string.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static SinglePulseTraceCollection FilterConnectionValidationSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				if (OlmMeasurement.IsTraceConnectionValidation(trace))
				{
					filteredTraces.Add(trace);
				}
			}
			return filteredTraces;
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are
		/// switch detection traces of the first stage.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static SinglePulseTraceCollection FilterSwitchDetectionSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces)
		{
			return FilterSwitchDetectionSinglePulseTraces(singlePulseTraces, 0);
		}

		/// <summary>
		/// Filter the collection such that all the remaining traces are switch
		/// detection traces of the required stage, or of any stage if it is negative.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="requiredSwitchStage"></param>
		public static SinglePulseTraceCollection FilterSwitchDetectionSinglePulseTraces(SinglePulseTraceCollection singlePulseTraces, int requiredSwitchStage)
		{
			SinglePulseTraceCollection filteredTraces = new SinglePulseTraceCollection();
			foreach (SinglePulseTrace trace in singlePulseTraces)
			{
				string value = OlmMeasurement.GetAttributeValue(trace.TemplateComment, OlmMeasurement.OpenedSwitchDetectionStage);
				if (value != null) // some switch tests
				{
					// Throws if the stage attribute is not an integer. Traces with no stage
					// attribute are always excluded.
					int currentSwitchStage = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
					if (requiredSwitchStage < 0 || currentSwitchStage == requiredSwitchStage)
					{
						filteredTraces.Add(trace);
					}
				}
			}
			return filteredTraces;
		}
		#endregion //Collection Filters

		#region ClearOtdrEvents

		/// <summary>
		/// Clear event information for all the traces in the list. Eventually a
		/// shortcut may have to be taken because this could take some time.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		public static void ClearOtdrEvents(SinglePulseTraceCollection singlePulseTraces)
		{
			foreach (Ralsanex.Otdr.SinglePulseTrace singlePulseTrace in singlePulseTraces)
			{
				singlePulseTrace.EventTable.Clear();
			}
		}
		#endregion  //ClearOtdrEvents

		#region PatchOlmAnalysisData

		/// <summary>
		/// Used for testing purpose.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		/// <param name="multipulseCollection"></param>
		/// <param name="multiWavelengthAnalysis"></param>
		/// <param name="endOfLinks"></param>
		internal void PatchOlmAnalysisData(SinglePulseTraceCollection singlePulseTraces, MultiPulseAnalysisCollection multipulseCollection, MultiWavelengthAnalysis multiWavelengthAnalysis, EndOfLinkCollection endOfLinks)
		{
			this.allWavelengthsSinglePulseTraces = singlePulseTraces;
			this.multiPulseAnalysisCollection = multipulseCollection;
			this.multiWavelengthAnalysis = multiWavelengthAnalysis;
			this.endOfLinks = endOfLinks;
			if (singlePulseTraces.Count > 0)
			{
				// The current wavelength is taken from the last trace in the collection.
				this.CurrentWavelength = singlePulseTraces[singlePulseTraces.Count - 1].Wavelength;
			}
		}
		#endregion

		#region GenerateLinkLossProfile
		/// <summary>
		/// Generate data used to display link loss profile for an OLM measurement.
		/// </summary>
		/// <returns></returns>
		public SyntheticTraceCollection GenerateLinkLossProfile()
		{
			SyntheticTraceCollection syntheticTraceCollection = new SyntheticTraceCollection();

			List<double> availableWavelengths = LinkAnalysis.GetAnalysedWavelengths(olmMeasurement.LinkElements);
			foreach (double wavelength in availableWavelengths)
			{
				syntheticTraceCollection.Add(GenerateLinkLossProfile(wavelength));
			}
			return syntheticTraceCollection;
		}

		/// <summary>
		/// Generate data used to report the link loss profile for an OLM measurement.
		/// </summary>
		/// <param name="wavelength"></param>
		/// <returns></returns>
		private SyntheticTrace GenerateLinkLossProfile(double wavelength)
		{
			SyntheticTrace trace = new SyntheticTrace();
			trace.Wavelength = wavelength;

			// Because the maximum starts at MaxValue, this first loop cannot lower it. The value
			// is reset to MinValue per element below.
			double maxSublossValue = double.MaxValue;
			foreach (LinkResult linkResult in olmMeasurement.LinkResults)
			{
				if (!double.IsNaN(linkResult.Loss))
				{
					maxSublossValue = Math.Max(linkResult.Loss, maxSublossValue);
				}
			}

			bool linkStarted = this.CheckLinkStartExistence();
			//If it could not be found, set the flag to true automatically.
			bool linkElementParsingFlag = !linkStarted;

			List<double> usedWavelenths = LinkAnalysis.GetUsedWavelengths(this.olmMeasurement.SinglePulseTraces);

			if (usedWavelenths.Count == 0)
			{
				return null;
			}

			double[] updatedLoss = new double[usedWavelenths.Count];
			double accumulatedLoss = 0;
			List<double> yValues = new List<double>();
			List<double> xValues = new List<double>();
			foreach (LinkElement linkElement in this.olmMeasurement.LinkElements)
			{
				bool isStartElement = ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);
				linkElementParsingFlag |= isStartElement;

				if (linkElementParsingFlag)
				{
					// The index assumes events are ordered like the used wavelengths and that
					// there are no more of them than used wavelengths.
					int usedWavelenghIndex = 0;
					maxSublossValue = double.MinValue;
					foreach (OlmPhysicalEvent OlmPhysicalEvent in linkElement.PhysicalEvents)
					{
						// previous event reflectance is needed for splice profile.
						if (!isStartElement && OlmPhysicalEvent.PreviousFiberSection != null && !double.IsNaN(OlmPhysicalEvent.PreviousFiberSection.Loss))
						{
							updatedLoss[usedWavelenghIndex] += OlmPhysicalEvent.PreviousFiberSection.Loss;
						}
						double physicalEventLoss = OlmPhysicalEvent.PhysicalEvent.Loss;
						if (double.IsNaN(physicalEventLoss))
						{
							physicalEventLoss = 0;
						}
						updatedLoss[usedWavelenghIndex] += physicalEventLoss;
						maxSublossValue = Math.Max(maxSublossValue, updatedLoss[usedWavelenghIndex]);
						++usedWavelenghIndex;
						if (Math.Abs(OlmPhysicalEvent.Wavelength - wavelength) < 1E-9)
						{
							// previous event reflectance is needed for splice profile.
							if (!isStartElement && OlmPhysicalEvent.PreviousFiberSection != null && !double.IsNaN(OlmPhysicalEvent.PreviousFiberSection.Loss))
							{
								accumulatedLoss += OlmPhysicalEvent.PreviousFiberSection.Loss;
							}
							// Each element adds two points at the same position, before and after
							// its loss, which draws a vertical step. A NaN loss leaves a gap in
							// the line.
							xValues.Add(linkElement.Position);
							yValues.Add(accumulatedLoss);
							if (double.IsNaN(OlmPhysicalEvent.PhysicalEvent.Loss))
							{
								xValues.Add(linkElement.Position);
								yValues.Add(Double.NaN);
							}
							else
							{
								xValues.Add(linkElement.Position);
								yValues.Add(accumulatedLoss + physicalEventLoss);
							}
							accumulatedLoss += physicalEventLoss;
						}
					}
					// Plotting stops at the first fault element, after that element's points are
					// added.
					bool isEndElement = ((linkElement.Status & LinkElementStatus.Fault) == LinkElementStatus.Fault);
					if (isEndElement)
					{
						break;
					}
				}
			}

			// Graph should be ceiling by the closest 5dB rather to the power of 2.
			maxSublossValue = Math.Ceiling(maxSublossValue / 5) * 5;
			trace.XValues = xValues.ToArray();
			trace.YValues = yValues.ToArray();

			if (trace.XValues.Length > 0)
			{
				trace.XMin = 0;
				// Adds 5% margin, then rounds up to 0.1. For example, a last point at 12.3 gives
				// 12.915, which becomes 13.0.
				trace.XMax = Math.Ceiling(trace.XValues[trace.XValues.Length - 1] * 1.05 * 10) / 10;
				// increase Y axis min/max
				trace.YMin = 0;
				trace.YMax = maxSublossValue;
			}

			return trace;
		}
		#endregion

		#region GenerateReflectanceProfile
		/// <summary>
		/// Generate data used to display reflectance profile for an OLM measurement.
		/// </summary>
		/// <returns></returns>
		public SyntheticTraceCollection GenerateReflectanceProfile()
		{
			SyntheticTraceCollection syntheticTraceCollection = new SyntheticTraceCollection();

			List<double> availableWavelengths = LinkAnalysis.GetAnalysedWavelengths(olmMeasurement.LinkElements);
			foreach (double wavelength in availableWavelengths)
			{
				syntheticTraceCollection.Add(GenerateReflectanceProfile(wavelength));
			}
			return syntheticTraceCollection;
		}

		/// <summary>
		/// Generate data used to display reflectance profile for an OLM measurement.
		/// </summary>
		/// <param name="wavelength"></param>
		/// <returns></returns>
		private SyntheticTrace GenerateReflectanceProfile(double wavelength)
		{
			SyntheticTrace trace = new SyntheticTrace();
			trace.Wavelength = wavelength;
			bool linkStarted = this.CheckLinkStartExistence();
			//If it could not be found, set the flag to true automatically.
			bool linkElementParsingFlag = !linkStarted;

			List<double> yValues = new List<double>();
			List<double> xValues = new List<double>();

			foreach (LinkElement linkElement in olmMeasurement.LinkElements)
			{
				bool isStartElement = ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);

				linkElementParsingFlag |= isStartElement;

				if (linkElementParsingFlag)
				{
					// This assumes every parsed element has an event at this wavelength.
					OlmPhysicalEvent narrowRBSPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
					xValues.Add(linkElement.Position);
					if (Double.IsNaN(narrowRBSPhysicalEvent.PhysicalEvent.Reflectance))
					{
						// A NaN reflectance is drawn at -100, the bottom of the fixed axis.
						yValues.Add(-100);
					}
					else
					{
						yValues.Add(narrowRBSPhysicalEvent.PhysicalEvent.Reflectance);
					}

					bool isEndElement = ((linkElement.Status & LinkElementStatus.Fault) == LinkElementStatus.Fault);
					if (isEndElement)
					{
						break;
					}
				}
			}
			trace.XValues = xValues.ToArray();
			trace.YValues = yValues.ToArray();

			if (trace.XValues.Length > 0)
			{
				trace.XMin = 0;
				trace.XMax = Math.Ceiling(trace.XValues[trace.XValues.Length - 1] * 1.05 * 10) / 10;
				// increase Y axis min/max
				trace.YMin = -100;
				trace.YMax = 0;
			}
			return trace;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Check if the origin element exists in the link elements.
		/// </summary>
		/// <returns></returns>
		private bool CheckLinkStartExistence()
		{
			foreach (BaseLinkElement olmElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
			{
				if ((olmElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
				{
					return true;
				}
			}
			return false;
		}

		#endregion Helpers
	}
}
