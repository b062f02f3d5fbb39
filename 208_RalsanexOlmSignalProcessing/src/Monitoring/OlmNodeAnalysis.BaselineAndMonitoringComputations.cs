using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm.SignalProcessing.Baseline;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Analysis;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Value;
using Ralsanex.Olm.SignalProcessing.Nulling;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
	public partial class OlmNodeAnalysis
	{
		#region vvvv Baseline computations vvvv

		private static void ComputeInjectionLoss(OlmMeasurement measure, double wavelength)
		{
			const double splitterRatio8dB = .7;
			const double equalizerRatio12dB = 1.3;

			double injectionLoss = 0.0;
			double injectionLossError = 0.0;

			double averagePower = 60;
			ValueAccuracy injectionLossAccuracy = ValueAccuracy.Normal;

			LinkResult result = measure.LinkResults.FindByWavelength(wavelength);

			// ===================== Find the proper analysis region =====================
			LinkElementPair fiberStart = measure.LinkElements.GetElementByEventStatus(EventStatus.HasLaunchLevelProblem);

			int linkIndex = ((System.Collections.ObjectModel.Collection<LinkElement>)measure.LinkElements).IndexOf(fiberStart.GroupElement);

			OlmPhysicalEvent startEvent = fiberStart.GroupElement.PhysicalEvents.FindByWavelength(wavelength);
			PhysicalEvent startOutputEvent = startEvent.PhysicalEvent;
			MultiPulseEventAttribute startOutputEventAttribute = startOutputEvent.Tag as MultiPulseEventAttribute;

			// A plain link element, or the first tap of its group, means the RD is at the start of
			// the link. In that case the loss is referenced to the group's curve level.
			bool isTheFirstRd = fiberStart.LinkElement is LinkElement || ((System.Collections.ObjectModel.Collection<SubLinkElement>)fiberStart.GroupElement.SubLinkElements)[0] == fiberStart.LinkElement;

			if (isTheFirstRd)				// This is the first element with a RD
			{
				//  -----  Compute the injection loss = 60 - Curve level + tap losses -----
				if (!fiberStart.IsGroup && fiberStart.GroupElement.Type == LinkElementType.Switch) injectionLoss += equalizerRatio12dB;				// Equalizer compensation

				for (int i = 0; i < fiberStart.GroupElement.SubLinkElements.Count; ++i)										// Scan the taps of the group
				{
					SubLinkElement element = fiberStart.GroupElement.SubLinkElements[i];
					if (element.Type == LinkElementType.Switch) injectionLoss += equalizerRatio12dB;						// Equalizer compensation
				}

				// Worked example: with a curve level of 20 and one 2xN switch tap, the loss is 60
				// - 20 + 1.3 = 41.3. The 60 dBm is the assumed average power.
				injectionLoss = averagePower - fiberStart.GroupElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.CurveLevel + injectionLoss;	// Compute injection loss

				// ^^^^^^^^^^^   Compute the injection loss @ 60 dBm - Curve level + tap losses   ^^^^^^^^^^^

				//  -----  Compute the injection loss uncertainty  -----
				if (startOutputEventAttribute != null)				// If OLM algorithm
				{
					if (startOutputEventAttribute.PreviousRbs.Lsa != null)		// If an abs backscatter level is available
					{
						RbsLsa absBackscatter = startOutputEventAttribute.PreviousRbs.Lsa;						// Get the backscatter
						injectionLossError = absBackscatter.GetProjectedLevelError(startOutputEvent.CursorA);	// Compute the uncertainty using the backscatter uncertainty

					}
				}

				// ^^^^^^^^^^^   Compute the injection loss uncertainty  ^^^^^^^^^^^

				//  -----  Compute the injection loss accuracy  -----
				result.TestInjectionLoss = injectionLoss;
				result.TestInjectionLossError = injectionLossError;
				result.TestInjectionLossAccuracy = injectionLossAccuracy;
				// ^^^^^^^^^^^ Compute the injection loss accuracy ^^^^^^^^^^^

			}
			else
			{

				// Verify if the channel is connected on the test equipment i.e. it cannot start on a coupler
				// However, it can be connected on an open line (unplugged)
				bool hasNextFiberSection = (linkIndex + 1 < ((System.Collections.ObjectModel.Collection<LinkElement>)measure.LinkElements).Count);

				// With no 1xN splitter in the link, the start is treated as being followed by a
				// line.
				bool isALineBefore = true;
				LinkElementPair previous1By16 = measure.LinkElements.GetElementByType(LinkElementType.Splitter);
				if (previous1By16.GroupElement != null)
				{
					// The 1xN splitter has to come after the start element; a splitter at or
					// before the start rules out measuring on the line.
					isALineBefore = ((System.Collections.ObjectModel.Collection<LinkElement>)measure.LinkElements).IndexOf(previous1By16.GroupElement) > linkIndex;
				}

				// We can take the injection loss since a line has been detected just after start event
				if (hasNextFiberSection && isALineBefore)
				{
					// The fitted loss at the start event comes first. After that come the
					// estimated end level, then the estimated curve level plus estimated loss. If
					// all are NaN, the loss stays at 0 before the taps are subtracted.
					if (!double.IsNaN(startOutputEvent.Loss))	// Give the priority to the fit
					{
						injectionLoss = averagePower - startOutputEvent.CurveLevel + startOutputEvent.Loss;
					}							
					else if (!double.IsNaN(startOutputEventAttribute.EstimatedEndLevel))
					{
						injectionLoss = averagePower - startOutputEventAttribute.EstimatedEndLevel;
					}
					else if (!double.IsNaN(startOutputEventAttribute.EstimatedCurveLevel) && !double.IsNaN(startOutputEventAttribute.EstimatedLoss))
					{
						injectionLoss = averagePower - startOutputEventAttribute.EstimatedCurveLevel + startOutputEventAttribute.EstimatedLoss;
					}

					// Injection level is the previous tap level
					// => substract the taps in the zero range loss
					double tapsLoss = 0.0;
					// Walks the group's taps backwards from the last one down to the start tap,
					// adding 0.7 for each NxN splitter. For example, two splitters in that range
					// subtract 1.4.
					for (int i = fiberStart.GroupElement.SubLinkElements.Count; i > 0; --i)
					{
						SubLinkElement subLinkElement = fiberStart.GroupElement.SubLinkElements[i - 1];
						if (subLinkElement.Type == LinkElementType.Splitter)
						{
							tapsLoss += splitterRatio8dB;
						}

						if (subLinkElement == fiberStart.LinkElement)
						{
							break;
						}
					}

					// Now, we have the level
					injectionLoss -= tapsLoss;

					// ----- Accuracy -----
					if (Double.IsNaN(startOutputEventAttribute.EstimatedEndLevel) || (startOutputEventAttribute.EstimatedEndLevel < startOutputEventAttribute.EndNoiseLevel + 3))						
					{
						injectionLossAccuracy = ValueAccuracy.Unknown;
					}

					if (startOutputEventAttribute != null)				// If OLM algorithm
					{
						if (startOutputEventAttribute.NextRbs.Lsa != null)		// If an abs backscatter level is available
						{
							RbsLsa absBackscatter = startOutputEventAttribute.NextRbs.Lsa;						// Get the backscatter
							// Here the uncertainty is projected on the backscatter after the
							// event, at cursor B. The first-RD branch uses the backscatter before
							// the event, at cursor A.
							injectionLossError = absBackscatter.GetProjectedLevelError(startOutputEvent.CursorB);	// Compute the uncertainty using the backscatter uncertainty
						}
					}

					result.TestInjectionLoss = injectionLoss;
					result.TestInjectionLossError = injectionLossError;
					result.TestInjectionLossAccuracy = injectionLossAccuracy;
				}
				else
				{
					// The next split is at the beginning of the line. This is not a valid location
					// to measure the path loss. Take the output of the equalizer.

					LinkElement element = fiberStart.GroupElement;
					// Without a fitted loss, the level read from the curve is still used, but it
					// is flagged with unknown accuracy.
					if (Double.IsNaN(startOutputEvent.Loss))	// Give the priority to the fit
					{
						injectionLossAccuracy = ValueAccuracy.Unknown;
					}
					
					for (int i = 0; i < element.SubLinkElements.Count; ++i)										// Scan the taps of the group
					{
						SubLinkElement tap = element.SubLinkElements[i];
						if (tap.Type == LinkElementType.Switch)
						injectionLoss += equalizerRatio12dB;						// Equalizer compensation
					}

					// Output level of the shortest tap on the splitter
					injectionLoss = averagePower - startOutputEvent.CurveLevel + injectionLoss;

					if (startOutputEventAttribute != null)				// If OLM algorithm
					{
						if (startOutputEventAttribute.NextRbs.Lsa != null)		// If an abs backscatter level is available
						{
							RbsLsa absBackscatter = startOutputEventAttribute.NextRbs.Lsa;						// Get the backscatter
							injectionLossError = absBackscatter.GetProjectedLevelError(startOutputEvent.CursorB);	// Compute the uncertainty using the backscatter uncertainty
						}
					}
					
					// Affect the injection loss
					result.TestInjectionLoss = injectionLoss;
					result.TestInjectionLossError = injectionLossError;
					result.TestInjectionLossAccuracy = injectionLossAccuracy;
				}
			}
		}

		/// <summary>
		/// Clears the 1xN splitter type from any group that contains the expected splitter as a
		/// tap, so the splitter is held by the tap and not by the group.
		/// </summary>
		private static void RemoveSplitterTypeOnGroup(OlmMeasurement measure)
		{
			BaseLinkElement expectedSplitter = GetSplitterFromMeasure(measure);

			foreach (LinkElement linkElement in measure.LinkElements)
			{
				if (BaseLinkElement.IsGroup(linkElement) && linkElement.SubLinkElements.Contains(expectedSplitter as SubLinkElement))
				{
					if (linkElement.Type == LinkElementType.Splitter)
					{ 
						// Change link element type
						linkElement.Type = LinkElementType.Unknown;					
						linkElement.SplitterRatio = 0;
						linkElement.TwoByNSplitter = false;
					}
				}
			}
		}

		/// <summary>
		/// Marks every element up to and including the one that holds the test-equipment marker as
		/// launch fiber. An element with no physical events is not retyped and does not stop the
		/// scan.
		/// </summary>
		private static void SetElementsIncludedInInjectionAsTestEquipment(OlmMeasurement measure)
		{
			BaseLinkElement startLinkElement = null;

			// Find the element where the start event is detected ...
			foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator())
			{
				foreach (OlmPhysicalEvent phyEvent in element.PhysicalEvents)
				{
					// ... and set them has "test equip" type
					element.Type = LinkElementType.TestEquipmentLaunchFiber;

					EventStatus status = phyEvent.PhysicalEvent.Status;

					if ((status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
					{
						startLinkElement = element;			// Come to the conclusion we did everything required
					}
				}

				// When we are here, the link element have been identified
				if (startLinkElement != null) return;

			} 
		}

		#endregion ^^^^ Baseline computations ^^^^

		#region vvvv Monitoring computations vvvv

		/// <summary>
		/// Flags as echoes the reflections lying beyond an RD at about the RD-to-line-start
		/// distance whose reflectance is at least 14 dB below the RD's, allowing for fibre
		/// attenuation. Echo elements are then removed.
		/// </summary>
		private static void IdentifyEchos(OlmMeasurement olmMes, double wavelength)
		{
			// // // // Echo detection thresholds // // // //
			const double minimumAmplitude = -14.0;					// dB, minimum reflectance threshold
			const double minimumAttenuation = 2.50E-04;				// dB/m, min attenuation for fiber based events (OLM card noise limited)
			// // // // Echo detection thresholds // // // //
     
			double startPos = double.NaN;
			double startPosTolerance = double.NaN;
    
			// Find the start of line event used for injection
			BaseLinkElement startFiber = GetSplitterFromMeasure(olmMes, true);	// Tries to find the splitter
			if (startFiber != null)
			{
				startPos = startFiber.Position;																		// [m] position of start of line (splitter)
				// Enforcing a minimum tolerance improves echo detection
				startPosTolerance = startFiber.PhysicalEvents.FindByWavelength(wavelength) == null ? 5.0 : Math.Max(5.0, startFiber.PhysicalEvents.FindByWavelength(wavelength).PositionTolerance);
			}
			else
			{
				return;
			}
    
			LinkElementCollection elementList = GetAllRDWithID(olmMes.LinkElements);
			foreach (LinkElement element in elementList)								// Does not modify the list, so as it is
			{
				OlmPhysicalEvent physicalEvent = element.PhysicalEvents.FindByWavelength(wavelength);	// Get the physical event related to the wavelength
				if (physicalEvent != null)
				{
					// Determine the distances of the detection region
					//   DxA = distance from the start of line to the RD, DxB = same distance with max uncertainty
					double echoRegionDxA = element.Position - physicalEvent.PositionTolerance - (startPos + startPosTolerance);		// [m] distance between start of line and RD position
					// DxA is the shortest possible RD-to-line-start distance and DxB the longest.
					// For example, an RD at 1000 ±5 and a start at 200 ±5 give 790 and 810.
					double echoRegionDxB = element.Position + physicalEvent.PositionTolerance - (startPos - startPosTolerance);		// [m] distance between start of line and max position of RD (max uncertainty)
				    
					// With those numbers the echo window runs from 1795 to 1815 m. A negative DxA
					// is clamped, so the window then starts just after the RD.
					double localEchoRegion = element.Position + physicalEvent.PositionTolerance + Math.Max(0.0, echoRegionDxA);		// [m] min position of echo detection
					double rightEchoRegion = element.Position + physicalEvent.PositionTolerance + echoRegionDxB;					// [m] max position of echo detection

					double absoluteRDBaseLevel = minimumAmplitude;							// [dB] min reflectance threshold
					foreach (LinkElement linkElement in olmMes.LinkElements)
					{
						OlmPhysicalEvent phyEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);			// Get the event at the required wavelength
						if (phyEvent != null)
						{
							// Check if event is in determined detection region
							bool isInDectectionRegion = (((linkElement.Position + phyEvent.PositionTolerance) > localEchoRegion) && ((linkElement.Position - phyEvent.PositionTolerance) < rightEchoRegion));

							// Relative value is < (RD reflectance + threshold - 2 * distance * min attenuation)
							bool hasLesserReflectance = phyEvent.PhysicalEvent.Reflectance < physicalEvent.PhysicalEvent.Reflectance + absoluteRDBaseLevel - 2.0 * echoRegionDxA * minimumAttenuation;

							if (isInDectectionRegion && hasLesserReflectance) phyEvent.PhysicalEvent.Status |= EventStatus.Echo;
						}
					}
				}
			}

			// The "coupler" might have been detected as a RD
			for (int i = olmMes.LinkElements.Count - 1; i > 1; --i)
			{
				LinkElement linkElement = olmMes.LinkElements[i];
				if (linkElement.PhysicalEvents.FindByWavelength(wavelength) != null && (linkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Status & EventStatus.Echo) == EventStatus.Echo)
				{
					olmMes.LinkElements.Remove(linkElement);
				}
			}
		}

		private static LinkElement AddUnexpectedElement(OlmMeasurement measure, double position)
		{		
			 // Finds the unexpected elements
			LinkElement unexpectedElement = new LinkElement();
			unexpectedElement.Position = position;

			// Determine the type
			BaseLinkElement insertedElement = InsertLinkElement(unexpectedElement, (LinkElementCollection)measure.LinkElements.Clone(), measure);

			// Creates the copy
			LinkElement newElement = new LinkElement(insertedElement);			
			newElement.Type = LinkElementType.Unexpected;			// Finish with changing type to unexpected element

			// Insert the unexpected element at the proper place, keeping the order defined by position
			
			LinkElement iter = measure.LinkElements[0];

			for (int i = 0; i < measure.LinkElements.Count; ++i)
			{
				// The element goes before the first element farther away, which keeps the list
				// sorted by position. Among equal positions, it is placed after the existing ones.
				if (measure.LinkElements[i].Position > position)
				{
					measure.LinkElements.Insert(i, newElement);
					return newElement;
				}
			}

			// Fall here is the measure ended in real fiber (beyond cards end)
			measure.LinkElements.Add(newElement);
			return newElement;
		}

		private static LinkElement AddOutOfRangeElement(OlmMeasurement measure, double position)
		{
			// Finds the out of range elements
			LinkElement outOfRangeElement = new LinkElement();
			outOfRangeElement.Position = position;
			
			// Determine the type
			BaseLinkElement insertedElement = InsertLinkElement(outOfRangeElement, (LinkElementCollection)measure.LinkElements.Clone(), measure);
			LinkElement newElement = new LinkElement(insertedElement);		// Create the link element
			newElement.Type = LinkElementType.OutOfRange;					// Finish with changing type to out of range element

			// Add a dummy HRD on it, with an unknown position
			newElement.Hrd = new Hrd();
			newElement.Hrd.Position = double.NaN;
			newElement.Hrd.MostValuable = true;

			// Insert the out of range element at the proper place, keeping the order defined by position

			LinkElement iter = measure.LinkElements[0];

			for (int i = 0; i < measure.LinkElements.Count; ++i)
			{
				if (measure.LinkElements[i].Position > position)
				{
					measure.LinkElements.Insert(i, newElement);
					return newElement;
				}
			}

			// Fall here is the measure ended in real fiber (beyond cards end)
			measure.LinkElements.Add(newElement);
			return newElement;
		}

		/// <summary>
		/// Gives the expected 1xN splitter a place on the link end. It either retypes a tap not
		/// seen in monitoring that comes after the last 2xN switch, or appends a zero-length
		/// splitter tap. Throws if the expected elements hold no 1xN splitter.
		/// </summary>
		private static void AddSplitterOnUnpluggedRoute(OlmMeasurement measure, LinkElement linkEndElement)
		{
			// Fix the link end element to become a splitter

			// Retrieve the splitter in the expected elements (constraint must have been checked)
			LinkElement expectedSplitterElement = null;

			for (int index = 0; index < measure.ExpectedLinkElements.Count; ++index)
			{
				LinkElement element = measure.ExpectedLinkElements[index];
				if (element.Type == LinkElementType.Splitter)
				{
					expectedSplitterElement = element;
					break;
				}
			}

			if (expectedSplitterElement == null)
			{
				throw new NodeBaselineException(LinkElementType.Splitter);
			}
	    
			// Now identify the tap that is un-connected
			// Builds a sublink element and appends it
			BaseLinkElement unpluggedTap = null;

			// A link with no taps gets one built from itself. It is then the last tap and receives
			// the appended splitter below.
			if (linkEndElement.SubLinkElements.Count == 0)
			{
				// This is a 1-link
				// Creates the sub-link
				SubLinkElement subLinkElement = new SubLinkElement(linkEndElement);		// Create the link element

				// Add the sub-link
				linkEndElement.SubLinkElements.Add(subLinkElement);
			}
			else
			{
				// Try to identify the undetected tap and the last switch in base line
				BaseLinkElement lastSwitch = null;

				for (int index = linkEndElement.SubLinkElements.Count - 1; index >= 0; --index)
				{
					SubLinkElement element = linkEndElement.SubLinkElements[index];
					if (element.Type == LinkElementType.Switch)
					{
						lastSwitch = element;
						break;
					}
				}

				// Then simply find a subLinkElement that has not been detected in monitoring
				bool dynamicTapsThresholdReached = false;							// Flag
				foreach (SubLinkElement tap in linkEndElement.SubLinkElements)
				{
					if (lastSwitch != null && !dynamicTapsThresholdReached)
					{
						// Taps up to and including the last switch are skipped. When there is no
						// switch, every tap is a candidate.
						dynamicTapsThresholdReached = (tap == lastSwitch);
					}
					else
					{
						// Note: the flag "not identified" only keeps the information that the event is not detected,
						// which happens either because it is undetected or because it was never part of monitoring.
						// Evaluate if tap is detected and available
						bool isTapDetected = false;
						foreach (OlmPhysicalEvent phyEvent in tap.PhysicalEvents)
						{
							// Check if tap is detected
							if ((phyEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
							{
								isTapDetected = true;
								break;
							}
						}

						// Test continuation
						if (!isTapDetected && tap.Type != LinkElementType.Switch && tap.Type != LinkElementType.Splitter)
						{
							unpluggedTap = tap;
							break;
						}
					}
				}
			}

			if (unpluggedTap != null)
			{
				// Modify the element properties
				unpluggedTap.Type = expectedSplitterElement.Type;
				unpluggedTap.CustomElementName = expectedSplitterElement.CustomElementName;
				unpluggedTap.SplitterRatio = expectedSplitterElement.SplitterRatio;
				unpluggedTap.Status |= LinkElementStatus.None;
				unpluggedTap.Status |= LinkElementStatus.None;
				unpluggedTap.Hidden = false;
			}
			else
			{
				// Insert a splitter with a length of 0, and no event to differentiate the last taps, but just to answer the client's question.

				BaseLinkElement tmpSubLinkElement = linkEndElement.SubLinkElements.Last();

				// Create the new tap on the output
				SubLinkElement subLinkElement = new SubLinkElement((BaseLinkElement)tmpSubLinkElement.CloneWithoutMeasure());
				subLinkElement.Type = expectedSplitterElement.Type;
				subLinkElement.CustomElementName = expectedSplitterElement.CustomElementName;
				subLinkElement.SplitterRatio = expectedSplitterElement.SplitterRatio;
				subLinkElement.Status |= LinkElementStatus.None;
				subLinkElement.Status |= LinkElementStatus.AddedByUser;
				subLinkElement.Hidden = false;

				if (subLinkElement.PreviousFiberSection == null)
				{
					OlmFiberSection fs = new OlmFiberSection();
					subLinkElement.PreviousFiberSection = fs;
				}
				// The inserted splitter has zero length, so it adds no distance after the last
				// tap.
				subLinkElement.PreviousFiberSection.Length = 0;

				// Update the events of the last tap
				foreach (OlmPhysicalEvent phyEvent in tmpSubLinkElement.PhysicalEvents)
				{
					if (phyEvent.PhysicalEvent != null)
					{
						phyEvent.PhysicalEvent.ClearLoss();
						phyEvent.PhysicalEvent.ClearReflectance();
					}

					if (phyEvent.PreviousFiberSection != null)
					{
						phyEvent.PreviousFiberSection.Loss = 0.0;
					}

					// Report RBS
					MultiPulseEventAttribute oldEv = phyEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
					MultiPulseEventAttribute newTmpEv = subLinkElement.PhysicalEvents.FindByWavelength(phyEvent.Wavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
					if (newTmpEv == null)
					{
						newTmpEv = new MultiPulseEventAttribute();
						subLinkElement.PhysicalEvents.FindByWavelength(phyEvent.Wavelength).PhysicalEvent.Tag = newTmpEv;
					}
					if (oldEv != null)
					{
						newTmpEv.NextRbs = oldEv.NextRbs;
						newTmpEv.PreviousRbs = new RbsAttribute();
						oldEv.NextRbs = new RbsAttribute();

						if (subLinkElement.PhysicalEvents.FindByWavelength(phyEvent.Wavelength).PreviousFiberSection != null)
						{
							subLinkElement.PhysicalEvents.FindByWavelength(phyEvent.Wavelength).PreviousFiberSection.Length = 0;
						}
					}
				}
	    
				// Only the new tap keeps the connectivity and traffic changes. Every other element
				// has those flags cleared.
				foreach (BaseLinkElement tmpElement in measure.LinkElements.GetLinkElementsEnumerator(false, true))							// Quit marking the connectivity and traffic as modified
				{
					tmpElement.Status &= ~LinkElementStatus.None;
					tmpElement.Status &= ~LinkElementStatus.None;
				}

				subLinkElement.Status |= LinkElementStatus.None;			// Mark the connectivity of the tap as modified, because originally, the last output tap did not exist
				subLinkElement.Status |= LinkElementStatus.None;

				// Add the sub-link 
				linkEndElement.SubLinkElements.Add(subLinkElement);
			}

			linkEndElement.Status &= ~LinkElementStatus.None;
		}

		private static void IdentifyEndOfMonitoring(OlmMeasurement measure, double snr)
		{
			double endOfFiberPosition = 0.0;		// default value, use good one when found
			double endOfFiberPositionError = 0.0;	// default value, use good one when found
			double noiseThreshold = 60;				// dBm, default value, use good one when found
			SinglePulseTrace refTrace = null;
			double[] baseSamples = null;

			foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
			{
				// Evaluate only the traces used for the final analysis and not traces used in HRD or test spans detection
				if (OlmMeasurement.IsTraceFinalAnalysis(trace) && !OlmMeasurement.IsTraceHrdDetection(trace) && !OlmMeasurement.IsTraceUpcDetection(trace) && !OlmMeasurement.IsTraceOntDetection(trace) )
				{
					// Find out the longest trace [from all wavelengths]: the highest position where the level is above noise + snr
					// Get the samples
					if (trace.Samples == null || trace.Samples.Length == 0) ConstructLogSamples(measure.SinglePulseTraces);						// Re-construct the samples
					double[] traceSamples = trace.Samples;

					// Compute a median filter of the samples to remove the noise
					double[] traceMedianSamples = new double[traceSamples.Length];
					// Median window in samples: pulse over sampling period, at least 1, then
					// widened five times and capped at the trace length. For example, a pulse of
					// 100 over a period of 8 gives floor 12, so a window of 60 samples.
					int medianNbSamples = (int)Math.Floor(trace.Pulse / trace.SamplingPeriod);
					medianNbSamples = Math.Max(1, medianNbSamples);
					medianNbSamples = Math.Min(5 * medianNbSamples, trace.Samples.Length);
					DspTools.FastMedianSliding(traceSamples, 0, traceSamples.Length - 1, medianNbSamples, traceMedianSamples);
	                
					// Determine threshold for the detection of the beginning of the end of fiber transition here
					double foundNoiseThreshold = trace.RmsNoise + snr;			// [dBm]

					// Find the position where the noise is reached
					int sampleAtNoisePosition;
					for (sampleAtNoisePosition = 0; sampleAtNoisePosition < traceSamples.Length; sampleAtNoisePosition++)
					{
						if (traceSamples[sampleAtNoisePosition] <= foundNoiseThreshold)
						{
							// Steps back to the last sample above the threshold. If the very first
							// sample is already at or under the threshold, the index becomes -1
							// and the position derived from it can be negative; that case is
							// handled further down.
							sampleAtNoisePosition--;			// Keep the last sample above the threshold
							break;
						}
					}

					double endOfRegionPosition = trace.ConvertSampleIndexToPosition(sampleAtNoisePosition);

					// Keep the farthest position over all traces
					if (endOfRegionPosition > endOfFiberPosition)
					{
						endOfFiberPosition = endOfRegionPosition;
						// Report the position tolerance to create the event at this position
						endOfFiberPositionError = trace.PulseWidth * 2;
						refTrace = trace;
						noiseThreshold = foundNoiseThreshold;
						baseSamples = traceMedianSamples;
					}
					// A negative end position still sets the tolerance, so the event match below
					// has a non-zero tolerance even when no trace made the end position move past
					// 0.
					if (endOfRegionPosition < 0)
					{
						endOfFiberPositionError = trace.PulseWidth * 2;
					}
				}
			}

			// First find the event
			LinkElement linkElement = null;

			LinkElement end1f = GetEndOfF1(measure.LinkElements, true);						// Force also the link end element to exist
			// Only the first physical event of the element is compared with the end position found
			// on the traces.
			if (MultiPulseEventMatching.CheckEventPositionMatch(end1f.PhysicalEvents[0], endOfFiberPosition, endOfFiberPositionError))
			{
				linkElement = end1f;
			}

			if (linkElement == null)
			{
				for (int index = 0; index < measure.LinkElements.Count; ++index)
				{
					LinkElement element = measure.LinkElements[index];

					// The scan never goes past the end of F1: reaching it stops the search and
					// snaps the end of monitoring onto it.
					bool isGroup = element == end1f;						// Force to lay on an element in the measure

					if (isGroup) { linkElement = element; break; }

					if (MultiPulseEventMatching.CheckEventPositionMatch(element.PhysicalEvents[0], endOfFiberPosition, endOfFiberPositionError))
					{
						linkElement = element;
						break;
					}
					
					// The first element beyond the trace end is taken only if its curve level is
					// within 2 dB of the noise threshold or higher; otherwise the trace position
					// is kept and a new element is inserted.
					if (element.Position > endOfFiberPosition)
					{
						// If close to the expected value, snaps to this element anyway
						if (element.PhysicalEvents[0].PhysicalEvent.CurveLevel > noiseThreshold - 2)
						{
							linkElement = element;
							break;
						}
						else
						{
							break;			// Keeps the position found with the trace
						}
					}
				}
			}

			// In this case, we need to insert an element
			if (linkElement == null)
			{
				LinkElement eofElement = new LinkElement();
				eofElement.Position = endOfFiberPosition;

				BaseLinkElement insertedElement = InsertLinkElement(eofElement, measure.LinkElements, measure);

				foreach (OlmPhysicalEvent phyEvent in insertedElement.PhysicalEvents)
				{
					phyEvent.PositionTolerance = endOfFiberPositionError;
					phyEvent.PhysicalEvent.Type = EventType.Last;
				}

				// Update type
				insertedElement.Type = LinkElementType.OutOfRange;
			}
			else
			{
				bool thisIsTheF1 = linkElement == end1f;			// Single bool to read easier
				// Uses the median-filtered samples of the trace that gave the farthest end, so a
				// noise spike on a single sample does not decide the result.
				double refNoise = baseSamples[refTrace.ConvertPositionToSampleIndex(linkElement.Position)];
				// The 4 dB margin is above the noise threshold of the chosen trace; only an
				// element whose level is not above it is retyped as the end of monitoring.
				bool isNoiseHigh = refNoise > noiseThreshold + 4;	// Bumps noise threshold up
				if (!thisIsTheF1 && !isNoiseHigh)
				{
					// The best way to do, would be to really define the end of the measurement
					// And not simply the end of f1
					foreach (OlmPhysicalEvent phyEvent in linkElement.PhysicalEvents)
					{
						phyEvent.PhysicalEvent.Type = EventType.Last;
					}

					// Update link element type
					linkElement.Type = LinkElementType.OutOfRange;
				}
			}

			// Now since we have inserted a OOR in the F1, we need to remove the one already inserted by OTDR algorithms
			 // Flag to know we found the first OOR
			bool firstOORFoundMoreToCome = false;
			// Only the first out-of-range element is kept. Later ones without an ID are removed.
			// Elements with an ID are always kept.
			for (int i = 0; i < measure.LinkElements.Count; ++i)
			{
				LinkElement element = measure.LinkElements[i];
				if (element.Type == LinkElementType.OutOfRange && string.IsNullOrEmpty(element.ID) && firstOORFoundMoreToCome)
				{
					// This out of range is not mandatory, we wipe it
					measure.LinkElements.Remove(element);
					// Step back so the element that moved into this index after the removal is
					// checked as well.
					i--;
				}
				if (element.Type == LinkElementType.OutOfRange)
					firstOORFoundMoreToCome = true;			// Just in case there is a second OOR being actually nothing but garbage data, we remove it during next iteration
				
			}
		}

		/// <summary>
		/// Return a fast monitoring stemming from the fast monitoring traces
		/// </summary>
		/// <param name="measure"></param>
		/// <param name="baseline"></param>
		/// <param name="nulling"></param>
		/// <returns></returns>
		public static OlmMeasurement ReturnFastMonitor(OlmMeasurement measure, OlmMeasurement baseline, OlmMeasurement nulling)
		{
			// 1. Clear the original measure, but keeping the following objects
			// [issue 37950] must keep the HRD traces!
			string[] traceFilters = { OlmMeasurement.TraceOtdrConnectorLossAttribute, OlmMeasurement.TraceHrdDetectionAttribute, OlmMeasurement.TraceHrdDesaturationAttribute};

			//     a. The OTDR connector traces for next analysis
			SinglePulseTraceCollection keptTraces = new SinglePulseTraceCollection();

			string opeMode = OlmMeasurement.GetOptimodeParameter(measure.MeasurementType, "OperationType", "");

			double wavelength = GetWavelength(measure.SinglePulseTraces);
			// [Issue 30958] Special case when hrd are active on fast monitoring => should only redo the hrd
			foreach (SinglePulseTrace trace in measure.SinglePulseTraces)
			{
				if (trace.DoesTraceContainsAttributes(traceFilters, false))
				{
					keptTraces.Add(trace);
				}
			}

			if (string.Equals(opeMode, "AdHocRD", StringComparison.OrdinalIgnoreCase))
			{
				ComputeHrdDeviations(measure, wavelength);
				return measure;
			}

			foreach (SinglePulseTrace trace in keptTraces)
			{
				trace.RawSamples = null;
				trace.EventTable.Clear();
			}

			// 2. Clear the output measure and keep only the links elements
			measure.LinkElements.Clear();
			measure.SinglePulseTraces.Clear();
			measure.LinkResults.Clear();

			// 3. Compute the HRD detection
			// 	Build the nulling
			OlmMeasurement nullingClone = null;
			if (nulling != null)
			{
				nullingClone = (OlmMeasurement)nulling.Clone();
			}

			// 	Build the baseline
			OlmMeasurement baselineClone = null;
			if (baseline != null)
			{
				baselineClone = (OlmMeasurement)baseline.Clone();
			}

			NodeAnalyseHrdSurveillance(measure, keptTraces, baselineClone, nullingClone);
			
			return measure;
		}

		private static void IdentifyColocSplitter(OlmMeasurement measure, double wavelength, LinkElement expectedSplitter)
		{
			if (expectedSplitter == null)
			{
				return;						// Shouldn't happen, but hey, whatever
			}

			// As a first guess, the coloc position is the last switch position, possibly with some adjustment based on
			// the expected topology.
			double colocPosition = GetLastSwitchPosition(measure);
			// Defaults to 15 m. The expected NxN splitter section length replaces it, limited to 0
			// to 200 m; if there are several, the last one wins.
			double splitterLength = 15.0; // m, by default we consider the overlap region is small.
    
			for (int index = 0; index < measure.ExpectedLinkElements.Count; ++index)
			{
				LinkElement element = measure.ExpectedLinkElements[index];
				if (element.Type == LinkElementType.Splitter && element.PreviousFiberSection != null && !double.IsNaN(element.PreviousFiberSection.Length))
				{
					// Update the splitter length based on expected topology
					splitterLength = element.PreviousFiberSection.Length;
					splitterLength = Math.Max(0.0, splitterLength);
					splitterLength = Math.Min(200.0, splitterLength);    
				}
			}
    
			// Additional margin [m] after the expected end of the splitter
			double splitterPositionMargin = 115.0;
    
			// The expected end of the splitter is computed as its expected start + the length, plus a margin
			double expectedEndOfSplitter = colocPosition + splitterLength + splitterPositionMargin;
    
			// Get the switch just before the splitter. Coloc splitter is necessarily a RD so therefore it requires
			// a switch just upstream.
			BaseLinkElement lastSwitch = null;
			// Start of the splitter region, 2 m before its expected end, but never before the last
			// switch.
			double expectedColoStartPosition = Math.Max(colocPosition, colocPosition + splitterLength - 2.0);
    
			foreach (BaseLinkElement element in measure.LinkElements.GetLinkElementsEnumerator(false, true))
			{
				if (element.Position > expectedColoStartPosition)
				{
					break;											// We have traversed the last candidate at this point
				}
				lastSwitch = element;
			}
    
			// Find the link off this switch
			LinkElement sourceLinkElement = null;
			foreach (LinkElement linkElement in measure.LinkElements)
			{
				// This is the link that is the last element at or before the region start, or that
				// contains it as a tap.
				if (linkElement == lastSwitch || linkElement.SubLinkElements.Contains(lastSwitch as SubLinkElement))
				{
					sourceLinkElement = linkElement;
					break;
				}
			}

			// Pre-compute the expected coloc splitter loss
			double expectedColoSplitterLoss = 2.8000000000000003 * Math.Log((double)expectedSplitter.SplitterRatio) / Math.Log(2);
			expectedColoSplitterLoss -= 5 * Math.Log10((double)expectedSplitter.SplitterRatio);	// For down-divider
			double expectedColoStartFiberLoss = 0.0;

			LinkElementCollection preLinkCollection = new LinkElementCollection();
			preLinkCollection.Add(sourceLinkElement);
    
			// Expected loss up to the splitter: 1.0 for each switch, 0.3 for each default element
			// and 0.6 for each NxN splitter in the source link.
			foreach (BaseLinkElement element in preLinkCollection.GetLinkElementsEnumerator(false, true))
			{
				switch (element.Type)
				{
					case LinkElementType.Switch:
						expectedColoStartFiberLoss += 1.0;
						break;
					case LinkElementType.Unknown:
						expectedColoStartFiberLoss += 0.3;
						break;
					case LinkElementType.Splitter:
						expectedColoStartFiberLoss += 0.6;
						break;
				}
			}
    
			// Find the splitter (if found via one or the other event type).
			LinkElement detectedColoSplitter = null;
			double colocEventLoss = sourceLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Loss;
			if (!double.IsNaN(colocEventLoss))
			{
				if (colocEventLoss > expectedColoSplitterLoss + expectedColoStartFiberLoss)
				{
					detectedColoSplitter = sourceLinkElement; // Detected via loss
				}
			}

			// Find a detection of a RD in the expected splitter region
			double searchFromPosition = expectedColoStartPosition;
			foreach (LinkElement element in measure.LinkElements)										// Could be an entire group too. If this is not "splitter", then nothing happens
			{
              MultiPulseEventAttribute ev = element.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent.Tag as MultiPulseEventAttribute;
				if (element.Position >= searchFromPosition && element.Position < expectedEndOfSplitter)
				{
					// A detection inside the region wins over the loss-based one if its loss, plus
					// two error margins, exceeds the splitter loss, or if the backscatter after it
					// is in noise.
					if (ev.EstimatedLoss + 2 * ev.LossError > expectedColoSplitterLoss || ev.NextRbs.IsInNoise)
					{
						detectedColoSplitter = element;		// Detected via RD
						break;
					}
				}
			}

			// Change the type
			if (detectedColoSplitter != null)
			{
				// The event found is either based on the loss, or the fact the device is a RD
				BaseLinkElement baseElement = detectedColoSplitter;
				LinkElement groupElement = baseElement as LinkElement;

				// Select the elements on which to work because sometimes we have a group
				if ((!BaseLinkElement.IsGroup(baseElement) && baseElement.Type == LinkElementType.Switch) ||
				(BaseLinkElement.IsGroup(baseElement) && groupElement.SubLinkElements.Last().Type == LinkElementType.Switch) ||
				(!BaseLinkElement.IsGroup(baseElement) && baseElement.Type == LinkElementType.Splitter) ||
				(BaseLinkElement.IsGroup(baseElement) && groupElement.SubLinkElements.Last().Type == LinkElementType.Splitter))
				{
					// LEAF
					SelectSubInGroupToModify(detectedColoSplitter, measure, null);
				}

				// In a group, the last tap before the expected end takes the splitter identity. If
				// no tap is before the end, the group's last tap is used.
				if (BaseLinkElement.IsGroup(baseElement))
				{
					baseElement = groupElement.SubLinkElements.Last();
					foreach (SubLinkElement element in groupElement.SubLinkElements)
					{
						if (element.Position < expectedEndOfSplitter)
						{
							baseElement = element;				// Last tap before the expected end of the splitter
						}
					}
				}

				baseElement.Type = expectedSplitter.Type;										// Identifies the new element
				baseElement.SplitterRatio = expectedSplitter.SplitterRatio;
				baseElement.Status |= LinkElementStatus.None;							// insure that this element is marked as modified (for ListView only)
				baseElement.CustomElementName = expectedSplitter.CustomElementName;
				baseElement.ID = expectedSplitter.ID;
				baseElement.Component = expectedSplitter.Component;
				baseElement.TwoByNSplitter = expectedSplitter.TwoByNSplitter;
				baseElement.Hidden = false;

				detectedColoSplitter.Status |= LinkElementStatus.None;			// Mark the connectivity as modified
          }
          else
          {
            // Insert an out of route fiber which we assume to be the topological splitter
            // which was not detected in the monitoring
            AddSplitterOnUnpluggedRoute(measure, sourceLinkElement);
          }
      }
		#endregion ^^^^ Monitoring computations ^^^^
	}
}
