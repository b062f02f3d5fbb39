/*
 * Computes reflectance for link elements of an OLM measurement, one event per wavelength, and
 * measures events that analysis did not detect. Group link elements take the strongest reflectance
 * of their children, along with that child's junction and local-RBS flags. MeasureUndetectedEvent
 * fits the event's cursors between its neighbours at the same wavelength, then passes it to
 * MultiPulseAnalysis. It changes the neighbours' cursors and RBS attributes in place as well as
 * the target event's. GetPhysicalFiberCharacteristics picks which trace's fiber characteristics
 * the reflectance update uses.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
	public class LinkElementCharacterization
    {
        /// <summary>
        /// Reflectance is cleared for any wavelength that has no trace characteristics. A single
        /// element is computed directly, and a LaunchReference element is flagged as an optical
        /// hybrid. For a group, each child event at the same wavelength is recomputed first, and
        /// then the highest value is copied to the group event.
        /// </summary>
        internal static void UpdateLinkElementReflectance(LinkElement linkElement)
        {
			//First find the OLMEvent that the link element cooresponds to and calculate its reflectance.
			foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
			{
				Ralsanex.Otdr.PhysicalFiberCharacteristics attributes = GetPhysicalFiberCharacteristics(olmEvent);

				if (attributes == null)
				{
					olmEvent.PhysicalEvent.ClearReflectance(); //No data for this wavelength, make sure that the value is empty.
				}
				else
				{
					if (!BaseLinkElement.IsGroup(linkElement))
					{
						bool isOpticalHybrid = false;
						if (linkElement.Type == LinkElementType.LaunchReference)
							isOpticalHybrid = true;

						MultiPulseEventCharacterization.UpdateEventReflectance(olmEvent, olmEvent, attributes, isOpticalHybrid);
					}
					else //Group object - calculate based on the reflectance from one of the children.
					{
						//Store the maximum reflectance of the children.
						double reflect = double.NegativeInfinity;
						bool isJunction = false;
						bool isLocalRbs = false;

						//loop through each sub link element.
						foreach (SubLinkElement sle in linkElement.SubLinkElements)
						{
							OlmPhysicalEvent childEvent = sle.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
							if (childEvent == null)
								continue;

							//Now that we have the link element, now find an OLMEvent that matches the wavelenth of the above link element.
							MultiPulseEventCharacterization.UpdateEventReflectance(olmEvent, childEvent, attributes);

							var calcRefl = childEvent.PhysicalEvent.Reflectance;

							bool isChildJunction = childEvent.PhysicalEvent.Status.HasFlag(EventStatus.IsUncharacterizedReflection);
							bool isChildLocalRbs = childEvent.PhysicalEvent.Status.HasFlag(EventStatus.IsLocalRbsCharacterization);

							if (calcRefl > reflect)
							{
								reflect = calcRefl;
								isJunction = isChildJunction;
								isLocalRbs = isChildLocalRbs;
							}
						}
						
						if (double.IsInfinity(reflect))
							olmEvent.PhysicalEvent.ClearReflectance(); //No data for this wavelength, make sure that the value is empty.					
						else
						{
							olmEvent.PhysicalEvent.Reflectance = reflect; 
							if (isJunction)
							{
								olmEvent.PhysicalEvent.Status |= EventStatus.IsUncharacterizedReflection;
							}
							else
							{
								olmEvent.PhysicalEvent.Status &= ~EventStatus.IsUncharacterizedReflection;
							}
							// A local-RBS result takes precedence, so it clears the junction flag
							// even when the chosen child was a junction.
							if (isLocalRbs)
							{
								olmEvent.PhysicalEvent.Status |= EventStatus.IsLocalRbsCharacterization;
								olmEvent.PhysicalEvent.Status &= ~EventStatus.IsUncharacterizedReflection;
							}
							else
							{
								olmEvent.PhysicalEvent.Status &= ~EventStatus.IsLocalRbsCharacterization;
							}
						}
					}
				}
			}
        }

		/// <summary>
		/// Entry point that forwards its arguments unchanged to MeasureUndetectedEvent.
		/// </summary>
		public static void debug_ForceLinkElementMeasure(LinkElementCollection linkElements, BaseLinkElement element, OlmPhysicalEvent olmEvent, Ralsanex.Otdr.SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement)
		{
			MeasureUndetectedEvent(linkElements, element, olmEvent, singlePulseTraces, olmMeasurement);
		}

		/// <summary>
		/// Does nothing without single-pulse traces. Neighbours are found in the collection's
		/// enumeration order, skipping user tags and groups.
		/// </summary>
		internal static void MeasureUndetectedEvent(LinkElementCollection linkElements, BaseLinkElement element, OlmPhysicalEvent olmEvent, Ralsanex.Otdr.SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement)
		{
			if (singlePulseTraces == null || singlePulseTraces.Count == 0)
				return;

			if (Double.IsNaN(olmEvent.PositionTolerance))
				olmEvent.PositionTolerance = 0;

			//Need to update the Cursors of this event based on the location of surrounding events.
			OlmPhysicalEventCollection surroundingPhysicalEvents = new OlmPhysicalEventCollection();
			foreach (BaseLinkElement le in linkElements.GetLinkElementsEnumerator())
			{
				if (!OlmMeasurement.IsAddedByUserAsATag(le) && !BaseLinkElement.IsGroup(le))
				{
					OlmPhysicalEvent element2 = le.PhysicalEvents.FindByWavelength(olmEvent.Wavelength);
					if (element2 != null)
						surroundingPhysicalEvents.Add(element2);
				}
			}

			// If olmEvent is not in the list, the index is -1, so no previous event is used and
			// the first event becomes the next event.
			int index = surroundingPhysicalEvents.IndexOf(olmEvent);

			int prevIndex = index - 1;
			OlmPhysicalEvent prevEvent = null;
			if (prevIndex >= 0)
				prevEvent = surroundingPhysicalEvents[prevIndex];

			MultiPulseEventAttribute eventAttribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

			MultiPulseEventAttribute prevAttribute = null;
			if (prevEvent != null)
			{
				prevAttribute = prevEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

				// The events do not overlap, so only the sub-cursors join them. Example: previous
				// B=100 and this A=120 give previous SubB=120 and this SubA=100.
				if (prevEvent.PhysicalEvent.CursorB < olmEvent.PhysicalEvent.CursorA)
				{
					prevEvent.PhysicalEvent.SubCursorB = olmEvent.PhysicalEvent.CursorA;
					olmEvent.PhysicalEvent.SubCursorA = prevEvent.PhysicalEvent.CursorB;
				}
				else //This is a new splice that was probably inserted by the user.  I want to move the B cursors based on the new location.
				{
					// This event lies inside the previous one. It takes over the previous B cursor
					// and that event's next-RBS region, and the previous event is cut at this A.
					// Example: previous A=50, B=200 and this A=120 give this B=200 and previous
					// B=120. The copy must happen before the previous B is overwritten.
					olmEvent.PhysicalEvent.CursorB = prevEvent.PhysicalEvent.CursorB;
					olmEvent.PhysicalEvent.SubCursorB = prevEvent.PhysicalEvent.SubCursorB;;
					olmEvent.PhysicalEvent.SubCursorA = olmEvent.PhysicalEvent.CursorA;;

					if (prevAttribute != null)
					{
						// The RBS is cloned, then cleared on the previous event, so only one event
						// owns it.
						eventAttribute.NextRbs = (RbsAttribute)prevAttribute.NextRbs.Clone();
						prevAttribute.NextRbs.Clear();
					}

					prevEvent.PhysicalEvent.CursorB = olmEvent.PhysicalEvent.CursorA;
					prevEvent.PhysicalEvent.SubCursorB = olmEvent.PhysicalEvent.CursorA;
				}
			}

			int nextIndex = index + 1;
			OlmPhysicalEvent nextEvent = null;
			if (nextIndex < surroundingPhysicalEvents.Count)
				nextEvent = surroundingPhysicalEvents[nextIndex];

			if (nextEvent != null)
			{
				// If this event runs past the next event's start, its cursors collapse onto the
				// next event's A cursor. It takes the next event's previous-RBS region, which is
				// then cleared there.
				if (olmEvent.PhysicalEvent.CursorB > nextEvent.PhysicalEvent.CursorA)
				{
					olmEvent.PhysicalEvent.CursorA = nextEvent.PhysicalEvent.CursorA;
					olmEvent.PhysicalEvent.CursorB = nextEvent.PhysicalEvent.CursorA;
					olmEvent.PhysicalEvent.SubCursorA = nextEvent.PhysicalEvent.SubCursorA;
					olmEvent.PhysicalEvent.SubCursorB = nextEvent.PhysicalEvent.CursorA;

					nextEvent.PhysicalEvent.SubCursorA = olmEvent.PhysicalEvent.CursorB;

					MultiPulseEventAttribute nextAttribute = nextEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
					if (nextAttribute != null)
					{
						eventAttribute.PreviousRbs = (RbsAttribute)nextAttribute.PreviousRbs.Clone();
						nextAttribute.PreviousRbs.Clear();
					}
				}
			}

			// Recomputed from the link element, which replaces the zero set earlier for a NaN
			// tolerance.
			olmEvent.PositionTolerance = MultiPulseEventMatching.GetCombinedPositionTolerance(null, element);

			// Measures the event using the adjusted cursors and the neighbour list built above.
			MultiPulseAnalysis.MeasureUndetectedEvent(olmEvent, surroundingPhysicalEvents, singlePulseTraces, olmMeasurement);
		}

		/// <summary>
		/// Picks the first available trace in this order: previous RBS, detection, next RBS, peak.
		/// Returns its first characteristics entry, or null when there is no attribute or no trace.
		/// </summary>
		internal static PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(OlmPhysicalEvent olmEvent)
		{
			MultiPulseEventAttribute attribute = olmEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
			if (attribute != null)
			{
				if (attribute.PreviousRbs.Trace != null)
					return attribute.PreviousRbs.Trace.PhysicalFiberCharacteristics[0];
				else if (attribute.DetectionTrace != null)
					return attribute.DetectionTrace.PhysicalFiberCharacteristics[0];
				else if (attribute.NextRbs.Trace != null)
					return attribute.NextRbs.Trace.PhysicalFiberCharacteristics[0];
				else if (attribute.PeakTrace != null)
					return attribute.PeakTrace.PhysicalFiberCharacteristics[0];
			}

			return null;
		}
    }
}
