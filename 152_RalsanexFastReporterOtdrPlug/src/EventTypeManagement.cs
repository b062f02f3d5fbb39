/*
 * Changes the type of selected OTDR events by setting EventStatus flags and EventType, and marks
 * an event Changed when its status or type ends up different. The chosen type arrives as display
 * text and is compared with localized resource strings. Coupler and Splitter add a status flag on
 * top of the current state. Every other choice sets the type, then clears both of those flags. The
 * Splitter and reflective-fault choices can recompute reflectance from the single-pulse trace
 * behind the event's measurement.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug
{
	internal static class EventTypeManagement
	{
		/// <summary>
		/// selectedType must equal one of the resource strings exactly. Text that matches none of
		/// them only clears the coupler and splitter flags.
		/// </summary>
		public static void ChangeEventType(Dictionary<MeasurementTrace, List<Event>> selectedEvents, string selectedType)
		{
			foreach (KeyValuePair<MeasurementTrace, List<Event>> events in selectedEvents)
			{
				foreach (Event eventData in events.Value)
				{
					PhysicalEvent physicalEvent = eventData as PhysicalEvent;
					if (physicalEvent == null)
					{
						// A non-physical event ends the whole call, so later events and traces are
						// left as they were.
						return;
					}
					EventStatus currentStatus = physicalEvent.Status;

					if (selectedType == Resource.Coupler)
					{
						SetEventAsCoupler(physicalEvent, currentStatus);
					}
					else if (selectedType == Resource.Splitter)
					{
						SetEventAsSplitter(physicalEvent, events.Key, currentStatus);
					}
					else
					{
						SetEventOtherThanCouplerAndSplitter(selectedType, physicalEvent, events.Key, currentStatus);
					}
				}
			}
		}

		private static void SetEventOtherThanCouplerAndSplitter(string selectedType, PhysicalEvent physicalEvent, MeasurementTrace trace,
			EventStatus currentStatus)
		{
			EventType prevousEventType = physicalEvent.Type;
			if (selectedType == Resource.Echo)
			{
				SetEventAsEcho(physicalEvent);
			}
			else if (selectedType == Resource.PositiveFault)
			{
				ClearEchoAndPossibleEcho(physicalEvent);
				// A positive fault becomes PositiveSplice and keeps its current reflectance.
				physicalEvent.Type = EventType.PositiveSplice;
			}
			else if (selectedType == Resource.ReflectiveFault)
			{
				SetEventAsReflective(physicalEvent, trace);
			}
			else if (selectedType == Resource.NonReflectiveFault)
			{
				SetEventAsNonReflective(physicalEvent);
			}

			ClearCouplerAndSplitter(physicalEvent);
			// Changed is only ever set here, never cleared, so an event that was edited earlier
			// stays marked.
			if (!currentStatus.Equals(physicalEvent.Status) || !prevousEventType.Equals(physicalEvent.Type))
			{
				physicalEvent.Changed = true;
			}
		}

		private static void ClearCouplerAndSplitter(PhysicalEvent physicalEvent)
		{
			// The flag is tested before the XOR because XOR on an absent flag would set it. For
			// example, Echo alone XOR CouplerPort would add CouplerPort.
			if ((physicalEvent.Status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
			{
				physicalEvent.Status = physicalEvent.Status ^ EventStatus.CouplerPort;
			}

			if ((physicalEvent.Status & EventStatus.Splitter) == EventStatus.Splitter)
			{
				physicalEvent.Status = physicalEvent.Status ^ EventStatus.Splitter;
			}
		}

		private static void SetEventAsNonReflective(PhysicalEvent physicalEvent)
		{
			ClearEchoAndPossibleEcho(physicalEvent);
			// NaN marks that a non-reflective event has no reflectance value.
			physicalEvent.Reflectance = double.NaN;
			physicalEvent.Type = EventType.NegativeSplice;
		}

		private static void SetEventAsReflective(PhysicalEvent physicalEvent, MeasurementTrace trace)
		{
			ClearEchoAndPossibleEcho(physicalEvent);
			// An event that is already a reflection keeps its reflectance and type; only the echo
			// flags are cleared.
			if (physicalEvent.Type == EventType.Reflection)
			{
				return;
			}
			// Splitter events keep their existing reflectance instead of having it recomputed.
			if ((physicalEvent.Status & EventStatus.Splitter) != EventStatus.Splitter)
			{
				SetReflectance(trace, physicalEvent);
			}
			physicalEvent.Type = EventType.Reflection;
		}

		private static void ClearEchoAndPossibleEcho(PhysicalEvent physicalEvent)
		{
			if ((physicalEvent.Status & EventStatus.Echo) == EventStatus.Echo)
			{
				physicalEvent.Status = physicalEvent.Status ^ EventStatus.Echo;
			}

			if ((physicalEvent.Status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
			{
				physicalEvent.Status = physicalEvent.Status ^ EventStatus.PossibleEcho;
			}
		}

		private static void SetEventAsEcho(PhysicalEvent physicalEvent)
		{
			// An event that is already an echo is left untouched, including any PossibleEcho flag.
			if ((physicalEvent.Status & EventStatus.Echo) == EventStatus.Echo)
			{
				return;
			}
			physicalEvent.Status = physicalEvent.Status | EventStatus.Echo;
			if ((physicalEvent.Status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
			{
				physicalEvent.Status = physicalEvent.Status ^ EventStatus.PossibleEcho;
			}
			// Only splice types become Reflection; an event of any other type keeps its type.
			if (physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.PositiveSplice)
			{
				physicalEvent.Type = EventType.Reflection;
			}
		}

		private static void SetEventAsSplitter(PhysicalEvent physicalEvent, MeasurementTrace trace, EventStatus currentStatus)
		{
			ClearEchoAndPossibleEcho(physicalEvent);
			// Splitter marking changes only the status flag, not the type. Reflectance is
			// recomputed only for events that are not already reflections.
			if (physicalEvent.Type != EventType.Reflection)
			{
				SetReflectance(trace, physicalEvent);
			}
			physicalEvent.Status = physicalEvent.Status | EventStatus.Splitter;
			// Only the status is compared here, so a reflectance change alone does not mark the
			// event Changed.
			if (!currentStatus.Equals(physicalEvent.Status))
			{
				physicalEvent.Changed = true;
			}
		}

		private static void SetEventAsCoupler(PhysicalEvent physicalEvent, EventStatus currentStatus)
		{
			// Coupler marking leaves the type and echo flags as they were.
			physicalEvent.Status = physicalEvent.Status | EventStatus.CouplerPort;
			if (!currentStatus.Equals(physicalEvent.Status))
			{
				physicalEvent.Changed = true;
			}
		}

		/// <summary>
		/// Set the reflectance of given event from the single pulse trace of the selected trace.
		/// </summary>
		private static void SetReflectance(MeasurementTrace trace, PhysicalEvent physicalEvent)
		{
			// Create a trace measurement object, which has access to a bunch of measurement functions
			// and contains the traces.
			TraceMeasurements traceMeasurement = new TraceMeasurements();

			// The single-pulse trace comes either directly from the reader object or from the AB
			// or BA half of a bidirectional trace, chosen by the trace direction. Any other
			// direction or reader type leaves the reflectance untouched.
			SinglePulseTrace singlePulseTrace = null;

			SinglePulseTrace singlePulsee = trace.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace;
			if (singlePulsee != null)
			{
				singlePulseTrace = singlePulsee;
			}
			else
			{
				BidirectionalTrace biTrace = trace.TraceMeasurement.MeasurementReaderObject as BidirectionalTrace;
				if (biTrace != null)
				{
					switch (trace.TraceDirection)
					{
						case MeasurementDirection.AB:
							singlePulseTrace = biTrace.TraceAB as SinglePulseTrace;
							break;
						case MeasurementDirection.BA:
							singlePulseTrace = biTrace.TraceBA as SinglePulseTrace;
							break;
					}
				}
			}

			if (singlePulseTrace == null)
			{
				return;
			}

			// Reflectance is measured on that trace using the event's SubCursorA, CursorA and
			// CursorB positions.
			traceMeasurement.Trace = singlePulseTrace;
			bool isLevelReflectionIndeterminate;
			// Call the reflectance function from the trace measurement
			physicalEvent.Reflectance =
				traceMeasurement.ComputeReflectancePeak(physicalEvent.SubCursorA, physicalEvent.CursorA, physicalEvent.CursorB,
					out isLevelReflectionIndeterminate);
		}
	}
}
