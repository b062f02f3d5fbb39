using System;
using System.Collections.Generic;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Windows.Forms.Graph;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// Defines a trace file ID
    /// </summary>
    public class TraceFileInfo : IComparable {
        private bool active;
        private ApplicationView applicationView;
        private FastLineCustom fastLine;
        private List<EventThresholdInfo> eventsThresholdInfos = new List<EventThresholdInfo>();
        private Event selectedEvent;
        private SoftwareContext softwareContext;
        private ThresholdInfo thresholdInfoSpanLength;
        private ThresholdInfo thresholdInfoSpanLoss;
        private ThresholdInfo thresholdInfoSpanOrl;
        private MeasureState thresholdStatus;
        private readonly double wavelength;


        public TraceFileInfo(double wavelength, ApplicationView applicationView) {
            this.wavelength = wavelength;
            this.applicationView = applicationView;
        }

        #region IComparable Members
        /// <summary>
        /// A value that is not a TraceFileInfo is treated as null and so sorts before this one.
        /// </summary>
        public int CompareTo(Object value) {
            TraceFileInfo tf = value as TraceFileInfo;
            return this.CompareTo(tf);
        }

        public int CompareTo(TraceFileInfo traceFileInfo) {
            if (traceFileInfo == null) {
                return 1;
            }
            // Ordering uses only the wavelength; two infos with the same wavelength compare equal.
            return (this.wavelength.CompareTo(traceFileInfo.Wavelength));
        }
        #endregion

        public bool Active {
            get {
                return active;
            }
            set {
                active = value;
            }
        }

        public ApplicationView ApplicationView {
            get {
                return applicationView;
            }
            set {
                applicationView = value;
            }
        }

        
        public List<EventThresholdInfo> EventsThresholdInfos {
            get { return eventsThresholdInfos; }
        }

        /// <summary>
        /// Represents the FastLine for this trace
        /// </summary>
        [CLSCompliant(false)]
        public FastLineCustom FastLine {
            get {
                return fastLine;
            }
            set {
                fastLine = value;
            }
        }

        /// <summary>
        /// Represents the selected event
        /// </summary>
        public Event SelectedEvent {
            get {
                return selectedEvent;
            }
            set {
                selectedEvent = value;
            }
        }

        /// <summary>
        /// Represents the SoftwareContext object
        /// </summary>
        public SoftwareContext SoftwareContext {
            get {
                return softwareContext;
            }
            set {
                softwareContext = value;
            }
        }

        /// <summary>
        /// Represents the span(length) threshold info
        /// </summary>
        public ThresholdInfo ThresholdInfoSpanLength {
            get {
                return thresholdInfoSpanLength;
            }
            set {
                thresholdInfoSpanLength = value;
            }
        }

        /// <summary>
        /// Represents the span(loss) threshold info
        /// </summary>
        public ThresholdInfo ThresholdInfoSpanLoss {
            get {
                return thresholdInfoSpanLoss;
            }
            set {
                thresholdInfoSpanLoss = value;
            }
        }

        /// <summary>
        /// Represents the span(ORL) threshold info
        /// </summary>
        public ThresholdInfo ThresholdInfoSpanOrl {
            get {
                return thresholdInfoSpanOrl;
            }
            set {
                thresholdInfoSpanOrl = value;
            }
        }

        /// <summary>
        /// Represents the threshold passed or failed status for that trace
        /// </summary>
        public MeasureState ThresholdStatus {
            get {
                return thresholdStatus;
            }
            set {
                thresholdStatus = value;
            }
        }

        /// <summary>
        /// Represents the trace wavelength
        /// </summary>
        public double Wavelength {
            get {
                return wavelength;
            }
        }

        #region Internal methods

        /// <summary>
        /// Retrieves the closest physical event from the event, looking backwards.
        /// Only works to find backwards.
        /// </summary>
        /// <param name="nearestEvent">The event from where to start looking.</param>
        /// <returns>The closest physical event, or null if none found going backwards.</returns>
        internal static PhysicalEvent GetNearestPhysicalEvent(Event nearestEvent, EventCollection eventTable) {
            // For a fibre section the search walks back from the section's own index to the first
            // physical event before it.
            FiberSection span = nearestEvent as FiberSection;
            if (span != null) {
                //check events before that span in event table
                int indexSpan = eventTable.IndexOf(span);
                // If the section is not in the table, IndexOf gives -1 and the loop does not run,
                // so null is returned.
                for (int i = indexSpan; i >= 0; i--) {
                    PhysicalEvent physEvent = eventTable[i] as PhysicalEvent;
                    if (physEvent != null) {
                        return physEvent;
                    }
                }
                return null;
            }
            else {
                // Any other event is returned only if it is itself a physical event, otherwise
                // null.
                return nearestEvent as PhysicalEvent;
            }
        }

        /// <summary>
        /// Returns the event threshold info associated to the given event, or null.
        /// </summary>
        /// <param name="evnt">The event to match.</param>
        /// <returns>The associated event threshold info, or null.</returns>
        public EventThresholdInfo GetEventThresholdInfo(Event evnt) {
            foreach (EventThresholdInfo info in eventsThresholdInfos) {
                // Each stored info must have an associated event, since Equals is called on it.
                if (info.AssociatedEvent.Equals(evnt)) {
                    return info;
                }
            }
            return null;
        }

        #endregion

    }
}
