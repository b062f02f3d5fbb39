using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Data;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Otdr.Value;
using Math = System.Math;

namespace Ralsanex.Olm.SignalProcessing
{
	#region Class LoopbackLinkAnalysis

	/// <summary>
	/// The LoopbackLinkAnalysis class methods process loop links to a far end single pulse measurement.
	/// </summary>
	public class LoopbackLinkAnalysis
	{
		#region Private Fields

		private OlmMeasurement    loopbackMeasurement;
		private OlmMeasurementCollection extractedOlmMeasurements;
		private bool              clearLoopStatusOnAnalysis;

		#endregion

        #region Constructors

		/// <summary>
		/// Create a LoopbackLinkAnalysis object
		/// </summary>
		public LoopbackLinkAnalysis() : base()
		{
			extractedOlmMeasurements = new OlmMeasurementCollection();
			clearLoopStatusOnAnalysis = false;
		}

		/// <summary>
		/// Create a LoopbackLinkAnalysis object
		/// </summary>
		/// <param name="olmMeasurement">The OLM loopback measurement to process</param>
		/// <exception cref="System.ArgumentNullException">Raised when the olmMeasurement parameter is null.</exception>
		public LoopbackLinkAnalysis(OlmMeasurement olmMeasurement) : this()
		{
            if (olmMeasurement == null)
            {
                throw new ArgumentNullException("measurement");
            }

			loopbackMeasurement = olmMeasurement;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Get or set the measurement to be split in two parts.
		/// </summary>
		public OlmMeasurement OlmMeasurement 
		{
			get { return loopbackMeasurement; }
			set { loopbackMeasurement = value; }
		}

		/// <summary>
		/// Get the extracted measurements resulting from the call to the <see cref="SplitLoopbackMeasurement()">SplitLoopbackMeasurement()</see> method.
		/// </summary>
		/// <remarks>
		/// Attribute is never <code>null</code>.
		/// </remarks>
		public OlmMeasurementCollection ExtractedOlmMeasurements
		{
			get { return extractedOlmMeasurements; }
		}

		/// <summary>
		/// Get or set a flag to indicate that loopback status should be cleared when processing
		/// the measurement. By default, this flag is <code>false</code>.
		/// </summary>
		public bool ClearLoopStatusOnAnalysis
		{
			get { return clearLoopStatusOnAnalysis; }
			set { clearLoopStatusOnAnalysis = value; }
		}

		#endregion

		#region Public Methods
		
		/// <summary>
		/// Check whether loopback processing is allowed for the <see cref="OlmMeasurement">measurement</see> associated with the LoopbackLinkAnalysis instance
		/// </summary>
		/// <remarks>
		/// Stuructural elements in the link must be identified for the test to pass.
		/// </remarks>
		/// <returns><code>true</code> if loopback processing is allowed from the tested measurement</returns>
		/// <exception cref="System.ArgumentNullException">If the OlmMeasurement is null</exception>
		public bool IsAllowed()
		{
      if (loopbackMeasurement == null)
			{
				throw new ArgumentNullException("OlmMeasurement");
			}

			// A loop-back cannot be processed twice
			if (loopbackMeasurement.LoopbackExtract) return false;

			// Topology (ring or tree) measurements cannot be split
			if (loopbackMeasurement.Topology != null) return false;

			// Measurements with splitters cannot be processed
			foreach (LinkElement element in loopbackMeasurement.LinkElements)
			{
				if (OlmAnalysis.IsSplitterType(element))
				{
					return false;
				}
			}

			// Measurements with expected splitters cannot be processed
			foreach (LinkElement element in loopbackMeasurement.ExpectedLinkElements)
			{
				if (element.Type == LinkElementType.ReflectiveElementReference)
				{
					return false;
				}
			}

			// Projected measurements are rejected
			if (Double.IsNaN(loopbackMeasurement.LinkLength) ||
				loopbackMeasurement.LinkLengthAccuracy != ValueAccuracy.Normal)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Check whether a link element can be set as a loop or buffer start
		/// </summary>
		/// <param name="linkElement">The link element to evaluage</param>
		/// <returns><code>true</code> if the link element can be set as a loop start
		///		<code>false</code> otherwise.</returns>
		public bool CanSetElementAsLoopStart(BaseLinkElement linkElement)
		{
			if (!CanSetElementAsLoopStartOrEnd(linkElement))
			{
				return false;
			}

			// Flag for loop end cannot be more than linkElement
			LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements,
				LinkElementStatus.LoopEnd);
			if (linkElementPair.LinkElement != null)
			{
				int loopEndRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElementPair.LinkElement, loopbackMeasurement.LinkElements);
				int linkElementRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElement,
					loopbackMeasurement.LinkElements);
				if (loopEndRankIndex < linkElementRankIndex)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check whether a link element can be set as a loop or buffer end
		/// </summary>
		/// <param name="linkElement">The link element to evaluage</param>
		/// <returns><code>true</code> if the link element can be set as a loop end
		///		<code>false</code> otherwise.</returns>
	    public bool CanSetElementAsLoopEnd(BaseLinkElement linkElement)
		{
			if (!CanSetElementAsLoopStartOrEnd(linkElement))
			{
				return false;
			}

			// Flag for loop start cannot be less than linkElement
			LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements,
				LinkElementStatus.LoopStart);
			if (linkElementPair.LinkElement != null)
			{
				int loopStartRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElementPair.LinkElement,
					loopbackMeasurement.LinkElements);
				int linkElementRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElement,
					loopbackMeasurement.LinkElements);
				if (loopStartRankIndex > linkElementRankIndex)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Set a link element as a loop or buffer start
		/// </summary>
		/// <param name="linkElement">The link element to set</param>
		/// <exception cref="System.ArgumentException">Raised if the link element can't be set as a loop or buffer start</exception>
		public void SetElementAsLoopStart(BaseLinkElement linkElement)
		{
			if (!CanSetElementAsLoopStart(linkElement))
			{
				throw new ArgumentException("Element cannot be set as a loop start");
			}

			// Clear any other loop flag
			OlmAnalysis.ClearStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopStart, EventStatus.None);
			linkElement.Status |= LinkElementStatus.LoopStart;
		}

		/// <summary>
		/// Set a link element as a loop or buffer end
		/// </summary>
		/// <param name="linkElement">The link element to set</param>
		/// <exception cref="System.ArgumentException">Raised if the link element can't be set as a loop end</exception>
	    public void SetElementAsLoopEnd(BaseLinkElement linkElement)
		{
            if (!CanSetElementAsLoopEnd(linkElement))
            {
                throw new ArgumentException("Element cannot be set as a loop end");
            }

            // Clear any other loop flag
            OlmAnalysis.ClearStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopEnd, EventStatus.None);
            linkElement.Status |= LinkElementStatus.LoopEnd;
        }

		/// <summary>
		/// Clear the loop start and loop end flags of the link elements
		/// </summary>
		/// <remarks>Loop flags are not reset on sub-devices</remarks>
		/// <param name="linkElements">The link elements where unflag should occur.</param>
		public static void ClearLoop(LinkElementCollection linkElements)
		{
			foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
			{
				// Only top-level elements reached by this enumerator are cleared; sub-devices keep
				// their loop flags.
				linkElement.Status &= ~(LinkElementStatus.LoopStart | LinkElementStatus.LoopEnd);
			}
		}

		/// <summary>
		/// Remove elements identified as a loop
		/// </summary>
		/// <remarks>Use this function for measurements that can possibly include a loop
		/// but have no thoretical loop length available, and that were not identified by the
		/// automated analysis, specifically with "unmatched" traces.</remarks>
		/// <exception cref="ArgumentNullException">Raised if the OLM measurement is null</exception>
		public void RemoveLoopElements()
		{
			if (loopbackMeasurement == null)
			{
				throw new ArgumentNullException("OlmMeasurement");
			}

			OlmAnalysis.BuildMultiPulseEventAttributes(loopbackMeasurement);

			// Remove any element having a LoopStart or LoopEnd status
			LinkElementCollection linkElements = loopbackMeasurement.LinkElements;
			// Each pass clears the flags of the element found, so the loop ends when none are
			// left; elements are removed only when matching and not a link start or end.
			while (true)
			{
				LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementByStatus(linkElements,
					LinkElementStatus.LoopStart | LinkElementStatus.LoopEnd);
				if (linkElementPair.LinkElement == null)
				{
					break;
				}

				// Clear the loop status to avoid eternal loop
				linkElementPair.LinkElement.Status &= ~(LinkElementStatus.LoopStart | LinkElementStatus.LoopEnd);

				// From this multi-pulse event is a link splice (at match trace), remove it and event types to avoid elimination later on
				if ((linkElementPair.LinkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) != 0)
				{
					// If the element isn't a link start or a link end
					if ((linkElementPair.LinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == 0)
					{
						OlmAnalysis.RemoveElement(linkElementPair, linkElements);
					}
				}
			} 
		}

		/// <summary>
		/// Set the loop length
		/// </summary>
		/// <param name="length">The loop length in meters</param>
		/// <exception cref="ArgumentOutOfRangeException">Raised when the length parameter is lower than zero.</exception>
		/// <exception cref="ArgumentException">Raised when the link length is undefined</exception>
		/// <exception cref="ArgumentOutOfRangeException">Raised when the length parameter is greater than the link length.</exception>
		public void SetLoopLength(double length)
		{
			CheckLoopLength(length);
			loopbackMeasurement.LoopLength = length;
		}

	    #endregion

		#region Public Method For Loopback Split

		/// <summary>
		/// Process the loopback measurement and build different measurement components
		/// from the single pulse measurement.
		/// </summary>
		/// <remarks>
		/// When calling this method, the loop length must have been set and defined.
		/// The loopback measurement then gets the reflective elements matching the loop
		/// positions are tagged with a LoopStart and LoopEnd status. Once these are set,
		/// setting the loop length property is no longer allowed.
		/// Calling this method moves the resulting components to the gathered in the
		/// public ExtractedOlmMeasurements collection property. In order to
		/// access the measurement components, always clear this collection before calling
		/// this method again.
		/// If this method can't split the link, the method throws an exception, removes the
		/// LoopStart and LoopEnd flags, and empties the ExtractedOlmMeasurements collection.
		/// </remarks>
		/// <returns>The collection of extracted measurements (which is identical)
		///   to the <see cref="ExtractedOlmMeasurements" /> property. </returns>
		/// <exception cref="ArgumentNullException">Raised when the OlmMerasurement is null.</exception>
		/// <exception cref="LoopbackAnalysisException">Raised if the loopback link can't be split out.</exception>
		public OlmMeasurementCollection SplitLoopbackMeasurement(double loopLength)
		{
			if (loopbackMeasurement == null)
			{
				throw new ArgumentNullException("OlmMeasurement");
			}

			// Loop length can only be set once
			CheckLoopLength(loopLength);
			loopbackMeasurement.LoopLength = loopLength;

			return SplitLoopbackMeasurement();
		}

		/// <summary>
		/// Process the loopback measurement and build different measurement components
		/// from the single pulse measurement.
		/// </summary>
		/// <remarks>
		/// When calling this method, the loop length must have been set and defined.
		/// The loopback measurement then gets the reflective elements matching the loop
		/// positions are tagged with a LoopStart and LoopEnd status. Once these are set,
		/// setting the loop length property is no longer allowed.
		/// Calling this method moves the resulting components to the gathered in the
		/// public ExtractedOlmMeasurements collection property. In order to
		/// access the measurement components, always clear this collection before calling
		/// this method again.
		/// If this method can't split the link, the method throws an exception, removes the
		/// LoopStart and LoopEnd flags, and empties the ExtractedOlmMeasurements collection.
		/// </remarks>
		/// <returns>The collection of extracted measurements (which is identical)
		///   to the <see cref="ExtractedOlmMeasurements" /> property. </returns>
		/// <exception cref="ArgumentNullException">Raised when the OlmMerasurement is null.</exception>
		/// <exception cref="LoopbackAnalysisException">Raised if the loopback link can't be split out.</exception>
		public OlmMeasurementCollection SplitLoopbackMeasurement()
		{
			// The collection is cleared before any check, so it is empty if the call throws.
			extractedOlmMeasurements.Clear();
			if (loopbackMeasurement == null)
			{
				throw new ArgumentNullException("OlmMeasurement");
			}
			// IsAllowed checks this too; the separate throw gives a clearer message.
			if (loopbackMeasurement.LoopbackExtract)
			{
				throw new ArgumentException("Measurement has already been processed as a loopback measurement.");
			}
			if (!IsAllowed())
			{
				throw new ArgumentException("Loopback processing is not allowed for this measurement.");
			}
			// A NaN loop length passes here; IdentifyLoop throws only when it has to search for an
			// extremity.
			if (!Double.IsNaN(loopbackMeasurement.LoopLength) &&
				loopbackMeasurement.LoopLength > loopbackMeasurement.LinkLength)
			{
				throw new LoopbackAnalysisException(loopbackMeasurement.LoopLength, loopbackMeasurement.LinkLength);
			}

			if (clearLoopStatusOnAnalysis)
			{
				RemoveLoopElements();
			}

			// Remove any macrobend - this needs to be done here to avoid removing
			// a good candidate for a loop element
			MacroBendAnalysis.RemoveMacrobends(loopbackMeasurement.LinkElements);

			// Check if elements are present at the start position and the end position
			double loopStartPosition = Double.NaN;
			double loopStartPositionTolerance = 0;
			LinkElementPair linkElementPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopStart);
			if (linkElementPair.LinkElement != null)
			{
				loopStartPosition = linkElementPair.Position;
				loopStartPositionTolerance = MultiPulseEventMatching.GetPositionTolerance(linkElementPair.LinkElement);
			}
            
			double loopEndPosition = Double.NaN;
			double loopEndPositionTolerance = 0;
			linkElementPair = LinkElementCollectionTools.GetElementByStatus(loopbackMeasurement.LinkElements, LinkElementStatus.LoopEnd);
			if (linkElementPair.LinkElement != null)
			{
				loopEndPosition = linkElementPair.Position;
				loopEndPositionTolerance = MultiPulseEventMatching.GetPositionTolerance(linkElementPair.LinkElement);
			}

			OlmAnalysis.BuildMultiPulseEventAttributes(loopbackMeasurement);

			// Check if elements are still present at the start or end position
			if (!Double.IsNaN(loopStartPosition) && !Double.IsNaN(loopEndPosition))
			{
				linkElementPair = MultiPulseEventMatching.FindMatchingElement(loopbackMeasurement.LinkElements,
					loopStartPosition, loopStartPositionTolerance);
				if (linkElementPair.LinkElement != null)
				{
					OlmAnalysis.SetStatus(linkElementPair, LinkElementStatus.LoopStart);
				}

				linkElementPair = MultiPulseEventMatching.FindMatchingElement(loopbackMeasurement.LinkElements,
					loopEndPosition, loopEndPositionTolerance);
				if (linkElementPair.LinkElement != null)
				{
					OlmAnalysis.SetStatus(linkElementPair, LinkElementStatus.LoopEnd);
				}
			}

			// Find the loop start and end positions
			LinkElementPair loopStart, loopEnd;
			IdentifyLoop(loopbackMeasurement, out loopStart, out loopEnd);

            // Perform otdrLink diagnosis
            OlmDiagnosis olmDiagnosis = new OlmDiagnosis(loopbackMeasurement);
            olmDiagnosis.CheckLink();

			// Manage measurement direction
			ManageMeasurementDirectionInformation(loopbackMeasurement);

			// Clone the measurement to get two components
			OlmMeasurement measurement1 = (OlmMeasurement) loopbackMeasurement.Clone();
			OlmMeasurement measurement2 = (OlmMeasurement) loopbackMeasurement.Clone();

			// Add the measurements to the end of list
			extractedOlmMeasurements.Add(measurement1);
			extractedOlmMeasurements.Add(measurement2);

			// Keep track of whether the end of link devices should remain visible
			bool visible1 = false, visible2 = false;

            LinkElementCollection linkElements1 = measurement1.LinkElements;
			LinkElementCollection linkElements2 = measurement2.LinkElements;
			int loopIndex1 = 0, loopIndex2 = 0;

            // Loop for all link elements
			foreach (BaseLinkElement linkElement in linkElements1.GetLinkElementsEnumerator())
			{
                BaseLinkElement linkElementCompare;

				// Keep track of whether the start of link device shoud remain visible
				//   This is only true if the during the forward pass the loopStart has been passed
				//   or if during the backward pass the loopEnd has been reached first
				if (visible1)
				{
					OlmAnalysis.ClearStatus(linkElement, LinkElementStatus.LinkEnd, EventStatus.SpanEnd);
				}

				if (!BaseLinkElement.IsSub(linkElement))
				{
                    linkElementCompare = linkElements2[loopIndex2];
					if(!BaseLinkElement.IsGroup(linkElement))
					{
						loopIndex2++;
					}
					loopIndex1 = 0;
				}
				else
				{
                    linkElementCompare = linkElements2[loopIndex2].SubLinkElements[loopIndex1];
					loopIndex1++;
				}

                // Part 2 elements lose the link start before the LoopEnd test; the loop end then
                // becomes part 2's link start.
                if (!visible2)
				{
					OlmAnalysis.ClearStatus(linkElementCompare, LinkElementStatus.LinkStart, EventStatus.SpanStart);
				}
				if (!BaseLinkElement.IsGroup(linkElement))
				{
					if ((linkElement.Status & LinkElementStatus.LoopStart) != 0)
					{
						visible1 = true;

						OlmAnalysis.SetLinkElementType(linkElement, LinkElementType.LinkEnd);
						OlmAnalysis.SetStatus(linkElement, LinkElementStatus.LinkEnd, EventStatus.SpanEnd);
						linkElement.Hidden = false;
                        linkElementCompare.Hidden = false;
						// When the loop start is inside a group, the parent group in both parts
						// gets the same link status and visibility so the group is shown.
						if (BaseLinkElement.IsSub(linkElement))
						{
                            linkElements1[loopIndex2].Status |= LinkElementStatus.LinkEnd;
							linkElements1[loopIndex2].Hidden = false;
							linkElements2[loopIndex2].Hidden = false;

							// Update group element link element type to reflect the extract type
							GroupElementManager.UpdateGroupType(linkElements1[loopIndex2]);
						}
					}
					if ((linkElement.Status & LinkElementStatus.LoopEnd) != 0)
					{
						visible2 = true;

                        OlmAnalysis.SetStatus(linkElementCompare, LinkElementStatus.LinkStart, EventStatus.SpanStart);
						linkElementCompare.Hidden = false;
						linkElement.Hidden = false;
						if (BaseLinkElement.IsSub(linkElementCompare))
						{
                            linkElements2[loopIndex2].Status |= LinkElementStatus.LinkStart;
							linkElements2[loopIndex2].Hidden = false;
							linkElements1[loopIndex2].Hidden = false;
						}
					}
					if (BaseLinkElement.IsSub(linkElement))
					{
						// After the last sub-element of a group, loopIndex2 moves to the next
						// top-level element.
						if (loopIndex1 == linkElements1[loopIndex2].SubLinkElements.Count)
						{
							loopIndex2++;
						}
					}
				}
			}

            // Loop length is recomputed per part from its own tagged elements; it is NaN if either
            // flag is missing.
            measurement1.LoopLength = ComputeLoopLength(measurement1.LinkElements);
            measurement2.LoopLength = ComputeLoopLength(measurement2.LinkElements);
			
			// Perform otdrLink analysis - first part
			OlmAnalysis olmAnalysis = new OlmAnalysis();

			// LoopbackExtract is set before analysis; it also makes IsAllowed and the setters
			// refuse to process either part again.
			measurement1.LoopbackExtract = true;
			olmAnalysis.OlmMeasurement = measurement1;
			olmAnalysis.UpdateLinkMeasurements(measurement1.SinglePulseTraces, true);
            olmAnalysis.StoreMultiPulseAttributeInData();

		    // Perform OlmDiagnosis for first part of the loopback split analysis
		    olmDiagnosis.OlmMeasurement = measurement1;
		    olmDiagnosis.ApplyLoopRelatedDiagnosis();

            // Perform otdrLink analysis - second part
			measurement2.LoopbackExtract = true;
		    // Part 2 is reversed so it reads from the far end, then positions are adjusted so
		    // nominal element positions match those of part 1.
		    OlmAnalysis.ReverseDirection(measurement2); 

            // Make sure nominal link event positions nominal positions are shared in all measurement component
            olmAnalysis.OlmMeasurement = measurement2;
            olmAnalysis.AdjustLinkElementPositions();
			olmAnalysis.UpdateLinkMeasurements(measurement2.SinglePulseTraces, true);
            olmAnalysis.StoreMultiPulseAttributeInData();

		    // Perform OlmDiagnosis for second part of the loopback split analysis
		    olmDiagnosis.OlmMeasurement = measurement2;
		    olmDiagnosis.ApplyLoopRelatedDiagnosis();
            
			// Make sure the measurements identify macrobends
			MacroBendAnalysis macroBendAnalysis = new MacroBendAnalysis();
			macroBendAnalysis.IdentifyMacrobends(measurement1, null);
			macroBendAnalysis.IdentifyMacrobends(measurement2, null);
			// The original loopback measurement is also re-checked for macrobends, since they were
			// removed from it at the start.
			macroBendAnalysis.IdentifyMacrobends(loopbackMeasurement, null);

			return extractedOlmMeasurements;
		}

		public bool CanUnsplitLoopbackMeasurement()
		{
			if (!loopbackMeasurement.LoopbackExtract)
				return false;
			return true;
		}

		public void UnsplitLoopbackMeasurement()
		{
			if (loopbackMeasurement == null)
			{
				throw new ArgumentNullException("OlmMeasurement");
			}
			if (!loopbackMeasurement.LoopbackExtract)
			{
				throw new ArgumentException("Measurement is not the result of a loopback processing.");
			}

			loopbackMeasurement.LoopbackExtract = false;

			LinkElementCollection linkElements = loopbackMeasurement.LinkElements;

			// If the link start carries LoopEnd, the measurement is part 2 and was reversed, so it
			// is turned back first.
			LinkElementPair linkElementPair = LinkElementCollectionTools.GetLinkStartElement(linkElements);
			if ((linkElementPair.LinkElement.Status & LinkElementStatus.LoopEnd) != 0)
			{
				OlmAnalysis.ReverseDirection(loopbackMeasurement);
			}
			OlmAnalysis olmAnalysis = new OlmAnalysis();
			olmAnalysis.OlmMeasurement = loopbackMeasurement;

			// Move the structural elements to their nominal position
			double distanceMovement = loopbackMeasurement.LinkElements[0].Position;
			OlmAnalysis.OffsetLinkElementPosition(linkElements, distanceMovement);
			OlmAnalysis.ClearStatus(linkElements, LinkElementStatus.LinkEnd | LinkElementStatus.LinkStart,
				EventStatus.SpanStart | EventStatus.SpanEnd);
			// Span positions are rebuilt after link start and end flags are cleared, then
			// positions re-adjusted and hidden flags restored.
			olmAnalysis.SetLinkSpanPositions(linkElements, true);
			olmAnalysis.AdjustLinkElementPositions();

			// Restore visibility flags
			olmAnalysis.TagNotOnLinkElements();
		}
		#endregion
				
		#region Internal Methods
		/// <summary>
		/// Compute the loop length
		/// </summary>
		/// <param name="linkElements">The OLM results, in nominal position</param>
		/// <returns>The computed loop length</returns>
		internal static double ComputeLoopLength(LinkElementCollection linkElements)
		{
			LinkElementPair start = LinkElementCollectionTools.GetElementByStatus(linkElements,
				LinkElementStatus.LoopStart);
			LinkElementPair end = LinkElementCollectionTools.GetElementByStatus(linkElements,
				LinkElementStatus.LoopEnd);
			if (start.LinkElement != null && end.LinkElement != null)
			{
				// The absolute difference gives a positive length whichever flag comes first, for
				// example 6000 m and 4000 m give 2000 m.
				return Math.Abs(start.Position - end.Position);
			}
			return Double.NaN;
		}

		/// <summary>
		/// Identify the link start and end positions and set the LinkElementStatus.LoopStart and LinkElementStatus.LoopEnd flags
		/// </summary>
		/// <param name="olmMeasurement">The measurement in nominal position</param>
		/// <param name="loopStart">The loop start position (output)</param>
		/// <param name="loopEnd">The loop end position (output)</param>
		/// <exception cref="ArgumentException">Raised when loop length is not defined</exception>
		/// <exception cref="LoopbackAnalysisException">Raised when the loop start and loop end could not be successfully identified</exception>
		internal static void IdentifyLoop(OlmMeasurement olmMeasurement, out LinkElementPair loopStart, out LinkElementPair loopEnd)
		{
			LinkElementCollection linkElements = olmMeasurement.LinkElements;
			
			// Check if the loop start and ends are tagged.
			loopStart = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopStart);
			loopEnd = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopEnd);
			if (loopStart.LinkElement != null && loopEnd.LinkElement != null)
			{
				return; // Loop start and end have already been identified.
			}

            // Loop start and loop end must be specified
            if (Double.IsNaN(olmMeasurement.LoopLength))
            {
                throw new ArgumentException("Loop length not set.");
            }

			// Look for a split point where there is a reflective element in two scenarios
			//    - A multi-pulse level loop element absent from loop start position and present at loop end
			//    - A multi-pulse level loop element absent from loop end position and present at loop start

			// IdentifyLoop convention is that loopStart is before loopEnd
            LinkElementPair loopStart1 = new LinkElementPair();
            LinkElementPair loopEnd1 = new LinkElementPair();
			// absoluteStart and absoluteEnd are the ideal positions used to score candidates; a
			// pair whose members sit closest to them, summed, wins.
			double absoluteStart = (olmMeasurement.LinkLength - olmMeasurement.LoopLength) / 2.0;
			double absoluteEnd = (olmMeasurement.LinkLength + olmMeasurement.LoopLength) / 2.0;

			// If neither the start nor the end points are known
			if (loopStart.LinkElement == null && loopEnd.LinkElement == null)
			{
				// Check for close pairs in the OLM filtered trace
				double linkLengthEpsilon = olmMeasurement.LinkLength * 0.0001;
				double connexionFiberLengthTolerance = OlmAnalysis.GetConnexionFiberLengthTolerance(olmMeasurement.LoopLength);
				double elementMatchTolerance = connexionFiberLengthTolerance +
					OlmAnalysis.GetLinkLengthTolerance(olmMeasurement) + linkLengthEpsilon;
				double loopLength = olmMeasurement.LoopLength;
				double linkLengthMiddle = olmMeasurement.LinkLength / 2;
				double minDistanceError = Double.NaN;
                LinkElementPair linkElementPair = new LinkElementPair();
				
				// Iterate through all elements
				foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
				{
					linkElementPair.LinkElement = linkElement;
					if (BaseLinkElement.IsGroup(linkElement))
					{
						linkElementPair.GroupElement = linkElement as LinkElement;
						continue;
					}
					{
						if (!BaseLinkElement.IsSub(linkElement))
						{
							linkElementPair.GroupElement = linkElement as LinkElement;
						}

						// Check if it is an element 
						if (linkElementPair.Position < linkLengthMiddle - (loopLength + elementMatchTolerance) / 2)
						{
							// Keep looking
							continue;
						}
						if (linkElementPair.Position > linkLengthMiddle + (loopLength + elementMatchTolerance) / 2)
						{
							// Too far - we've apparently reached well beyond loop end
							break;
						}

                        // Try to find physical pairs
                        if (loopStart.LinkElement == null &&
							linkElementPair.Position < linkLengthMiddle - (loopLength - elementMatchTolerance) / 2)
                        {
                            BaseLinkElement compareElement = null;

							// Never match to a disabled element
                            if (olmMeasurement.LoopLength > 0)
                            {
                                // Never match to myself
                                compareElement = linkElementPair.LinkElement;
                            }
                            double compareLocation = linkElementPair.Position + olmMeasurement.LoopLength;
                            LinkElementPair matchingPair =
                                MultiPulseEventMatching.FindMatchingElement(linkElements, compareLocation,
                                    connexionFiberLengthTolerance, compareElement, true, true);
                            if (matchingPair.LinkElement != null)
                            {
								// A partner found behind the candidate is ignored so that a stored
								// start never comes after its end.
								if (matchingPair.LinkElement.Position >= linkElementPair.Position)
                                {
                                    double distanceError =
                                        Math.Abs(absoluteStart - linkElementPair.Position) +
                                        Math.Abs(absoluteEnd - matchingPair.LinkElement.Position);
                                    if (distanceError < minDistanceError || Double.IsNaN(minDistanceError))
                                    {
                                        minDistanceError = distanceError;
                                        loopStart1 = linkElementPair;
                                        loopEnd1 = matchingPair;
                                    }
                                }
                            }
                            else
                            {
                                // Consider the link end as a candidate loop end location
                                if (linkElementPair.Position + olmMeasurement.LoopLength <
                                    linkLengthMiddle + (loopLength + elementMatchTolerance) / 2)
                                {
                                    double distanceError =
                                        Math.Abs(absoluteStart - linkElementPair.Position) +
                                        (loopLength + elementMatchTolerance) / 2;
                                    if (distanceError < minDistanceError || Double.IsNaN(minDistanceError))
                                    {
                                        minDistanceError = distanceError;
                                        loopStart1 = linkElementPair;
                                        // Clearing the end here lets the code below locate the end
                                        // from this start instead of keeping an end from an
                                        // earlier, worse-scoring pair.
                                        loopEnd1.GroupElement = null;
                                        loopEnd1.LinkElement = null;
                                    }
                                }
                            }
						}
                        // Mirror of the start search: an element in the upper half of the window
                        // is tried as a loop end and its partner is searched one loop length
                        // earlier.
                        if (loopEnd.LinkElement == null &&
							linkElementPair.Position > linkLengthMiddle + (loopLength - elementMatchTolerance) / 2)
                        {
							BaseLinkElement compareElement = null;

							// Never match to a disabled element
                            if (olmMeasurement.LoopLength > 0)
                            {
                                compareElement = linkElementPair.LinkElement;
                            }
                            double compareLocation = linkElementPair.Position - loopLength;
                            LinkElementPair matchingPair =
                                MultiPulseEventMatching.FindMatchingElement(linkElements, compareLocation,
                                    connexionFiberLengthTolerance, compareElement, true, true);
                            if (matchingPair.LinkElement != null)
                            {
                                if (matchingPair.LinkElement.Position <= linkElementPair.Position)
                                {
                                    double distanceError =
                                        Math.Abs(absoluteEnd - linkElementPair.Position) +
                                        Math.Abs(absoluteStart - matchingPair.LinkElement.Position);
                                    if (distanceError < minDistanceError || Double.IsNaN(minDistanceError))
                                    {
                                        minDistanceError = distanceError;
                                        loopEnd1 = linkElementPair;
                                        loopStart1 = matchingPair;
                                    }
                                }
                            }
                            else
                            {
                                // Consider the link end as a candidate loop start location
                                if (linkElementPair.Position - loopLength >
                                    linkLengthMiddle - (loopLength + elementMatchTolerance) / 2)
                                {
                                    double distanceError =
                                        Math.Abs(absoluteEnd - linkElementPair.Position) +
                                        (loopLength + elementMatchTolerance) / 2;
                                    if (distanceError < minDistanceError || Double.IsNaN(minDistanceError))
                                    {
                                        minDistanceError = distanceError;
                                        loopEnd1 = linkElementPair;
                                        loopStart1.GroupElement = null;
                                        loopStart1.LinkElement = null;
                                    }
                                }
                            }
                        }
					}
				}
			}
            else
            {
                if (loopStart.LinkElement != null)
                {
                    loopStart1 = loopStart;
                }
                if (loopEnd.LinkElement != null)
                {
                    loopEnd1 = loopEnd;
                }
            }

			// IdentifyLinkExtremity cannot accept virtual elements
			OlmAnalysis analysis = new OlmAnalysis();
			analysis.OlmMeasurement = olmMeasurement;

			// From the pairs that have been identified, let's try to identify OLM disabled reflective elements
            if (loopStart1.LinkElement == null && loopEnd1.LinkElement == null)
			{
				// Locate and tag the loop start
				loopStart1 = analysis.LocateAndTagLinkExtremity(linkElements, absoluteStart, 0, 0,
				                                               LinkElementStatus.LoopStart, null, true, true, Double.NaN);

				// Locate and tag the loop end
				if (loopStart1.LinkElement != null)
				{
					absoluteEnd = loopStart1.LinkElement.Position + olmMeasurement.LoopLength;
				}

				// Never match to a disabled element
                BaseLinkElement compareElement = null;
                if (olmMeasurement.LoopLength > 0)
                {
                    compareElement = loopStart1.LinkElement;
                }
				loopEnd1 = analysis.LocateAndTagLinkExtremity(linkElements, absoluteEnd, 0, 0,
															  LinkElementStatus.LoopEnd, compareElement);
			}
			else if (loopStart1.LinkElement == null)
			{
				OlmAnalysis.SetStatus(loopEnd1, LinkElementStatus.LoopEnd);
				double location = loopEnd1.LinkElement.Position - olmMeasurement.LoopLength;

				// Never match to a disabled element
                BaseLinkElement compareElement = null;
                if (olmMeasurement.LoopLength > 0)
                {
                    compareElement = loopEnd1.LinkElement;
                }
				loopStart1 = analysis.LocateAndTagLinkExtremity(linkElements, location, 0, 0,
				                                              LinkElementStatus.LoopStart, compareElement);
				// If the tagged end is a group, it is fetched again by status, since the status
				// may then sit on a sub-element.
				if (BaseLinkElement.IsGroup(loopEnd1.LinkElement))
				{
					loopEnd1 = LinkElementCollectionTools.GetElementByStatus(linkElements,
					                                                                   LinkElementStatus.LoopEnd);
				}
			}
			else if (loopEnd1.LinkElement == null)
			{
				OlmAnalysis.SetStatus(loopStart1, LinkElementStatus.LoopStart);
				double location = loopStart1.LinkElement.Position + olmMeasurement.LoopLength;

				// Never match to a disabled element
                BaseLinkElement compareElement = null;
                if (olmMeasurement.LoopLength > 0)
                {
                    compareElement = loopStart1.LinkElement;
                }
				loopEnd1 = analysis.LocateAndTagLinkExtremity(linkElements, location, 0, 0,
															  LinkElementStatus.LoopEnd, compareElement, true, true,Double.NaN);
				if (BaseLinkElement.IsGroup(loopStart1.LinkElement))
				{
					loopStart1 = LinkElementCollectionTools.GetElementByStatus(linkElements, LinkElementStatus.LoopStart);
				}
			}
            // Both extremities must exist by now, otherwise the split cannot proceed.
            if (loopStart1.LinkElement == null || loopEnd1.LinkElement == null)
            {
                throw new LoopbackAnalysisException();
            }
			// At this point, IdentifyLoop convention is that loopStart is before loopEnd. This is no longer mandatory.
			if (loopStart1.LinkElement.Position <= loopEnd1.LinkElement.Position)
			{
				loopStart = loopStart1;
				loopEnd = loopEnd1;
			}
			else
			{
				loopStart = loopEnd1;
				loopEnd = loopStart1;
			}
			
			// Remove any prior status on other elements
			OlmAnalysis.ClearStatus(loopStart, LinkElementStatus.LoopEnd);
			OlmAnalysis.ClearStatus(loopEnd, LinkElementStatus.LoopStart);

			// One final time set the status for the identified elements
			OlmAnalysis.SetStatus(loopStart, LinkElementStatus.LoopStart);
			OlmAnalysis.SetStatus(loopEnd, LinkElementStatus.LoopEnd);
		}				
		#endregion

		#region Private Methods
		private void CheckLoopLength(double length)
		{
			if (length < 0)
			{
				// Zero is accepted; a zero loop length puts both ends at the link middle.
				throw new ArgumentOutOfRangeException("length must be positive.");
			}
			// Order matters: with a NaN link length the comparison is false, so the NaN check
			// below is still reached.
			if (length > loopbackMeasurement.LinkLength)
			{
				throw new ArgumentOutOfRangeException("length must be shorter than link length.");
			}
			if (Double.IsNaN(loopbackMeasurement.LinkLength))
			{
				throw new ArgumentException("Link length is not defined.");
			}
		}

		private bool CanSetElementAsLoopStartOrEnd(BaseLinkElement linkElement)
		{
			if (linkElement == null)
				throw new ArgumentNullException("linkElement");
			
			// LinkElement must be an entry of link elements and cannot be BaseLinkElement
			if (!LinkAnalysis.IsInsideCollection(linkElement, loopbackMeasurement.LinkElements))
			{
				throw new ArgumentException("The linkElement object does not belong to the link element collection. "
					+"The linkElement must be a reference to one of the collection items.");
			}

			if (loopbackMeasurement.LinkElements.Count == 0)
			{
				return false;
			}
			if (loopbackMeasurement.LoopbackExtract)
			{
				return false;
			}
			// Must have a link start
			if (LinkElementCollectionTools.GetLinkStartElement(loopbackMeasurement.LinkElements).LinkElement == null)
			{
				return false;
			}
			// LinkElement must be between linkStart and linkEnd
			if (!IsLinkElementBetweenLinkStartAndLinkEnd(linkElement, loopbackMeasurement.LinkElements))
			{
				return false;
			}
			// LinkElement cannot be a splitter
			if (OlmAnalysis.IsSplitterType(linkElement) || linkElement.Type == LinkElementType.UnconcludedFiber)
			{
				return false;
			}
			return true;
		}

		internal static bool IsLinkElementBetweenLinkStartAndLinkEnd(BaseLinkElement linkElement,
																	LinkElementCollection linkElements)
		{
			LinkElementPair linkElementPair = LinkElementCollectionTools.GetLinkStartElement(
				linkElements);
			if (linkElementPair.LinkElement == null)
			{
				return false;
			}
			int linkStartElementRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElementPair.LinkElement,
				linkElements);

			// Find the linkElement in the collection
			int foundRankIndex = -1;
			linkElementPair = LinkElementPair.IdentifyElementInCollection(linkElement, linkElements);
			if (linkElementPair.LinkElement != null)
			{ 
				foundRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElementPair.LinkElement, linkElements);
			}
			// Should always be found
			if (foundRankIndex < 0)	
			{
				return false;
			}

			// Is the element between linkStart and linkEnd?
			int linkEndElementRankIndex = -1;
			linkElementPair = LinkElementCollectionTools.GetLinkEndElement(linkElements);
			if (linkElementPair.LinkElement != null)
			{ 
				linkEndElementRankIndex = LinkElementCollectionTools.GetBaseElementRank(linkElementPair.LinkElement, linkElements);
			}
			// Link start and link end themselves are excluded. With no link end the end rank is
			// -1, so every element is rejected.
			if (foundRankIndex <= linkStartElementRankIndex || foundRankIndex >= linkEndElementRankIndex)
				return false;
			return true;
		}

		private void ManageMeasurementDirectionInformation(OlmMeasurement olmMeasurement)
		{
			// Missing fiber information is created so the direction can be written to the
			// measurement and each reporting trace.
			if (olmMeasurement.TestMetadata.FiberInformation == null)
				olmMeasurement.TestMetadata.FiberInformation = new FiberInformation();
			if (olmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.Unspecified)
				olmMeasurement.TestMetadata.FiberInformation.LocationsDirection = LocationsDirection.AToB;
			foreach (SinglePulseTrace singlePulseTrace in olmMeasurement.ReportingTraces)
			{
				if (singlePulseTrace.TestMetadata.FiberInformation == null)
					singlePulseTrace.TestMetadata.FiberInformation = new FiberInformation();
				singlePulseTrace.TestMetadata.FiberInformation.LocationsDirection =
					olmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
			}
		}
		#endregion
	}
	#endregion
}
