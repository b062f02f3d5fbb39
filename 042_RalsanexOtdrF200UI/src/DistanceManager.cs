/*
 * Carries the data of two UI notifications: a request to locate a given trace file, and a change
 * in which markers are selected. Both classes are plain holders with public setters and no checks,
 * so any handler can read or replace the values. The locate request holds one TraceFileInfo
 * reference, and null is accepted. The marker change holds four independent flags, one each for
 * sub-marker A, marker A, marker B and sub-marker B, and any combination of them may be set
 * together.
 */
using System;
using Ralsanex.Otdr.F200.UI;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Units;

namespace Ralsanex.Otdr.F200.UI
{
    public class LocateRequestedEventArgs : EventArgs
    {
        private TraceFileInfo traceFileInfoToLocate;

        public LocateRequestedEventArgs()
            : base()
        {
        }

        /// <summary>
        /// Stores the reference as given and does not copy or check it, so the args share the
        /// caller's TraceFileInfo object.
        /// </summary>
        public LocateRequestedEventArgs(TraceFileInfo traceFileInfoToLocate)
            : this()
        {
            this.traceFileInfoToLocate = traceFileInfoToLocate;
        }

        public TraceFileInfo TraceFileInfoToLocate
        {
            get
            {
                return traceFileInfoToLocate;
            }
            set
            {
                traceFileInfoToLocate = value;
            }
        }
    }

    public class MarkerSelectionChangedEventArgs : EventArgs
    {
        private bool markerASelected;
        private bool markerBSelected;
        private bool subMarkerASelected;
        private bool subMarkerBSelected;

        /// <summary>
        /// Starts with every marker unselected.
        /// </summary>
        public MarkerSelectionChangedEventArgs()
            : this(false, false, false, false)
        {
        }

        /// <summary>
        /// The parameters run sub-marker A, marker A, marker B, sub-marker B, which is not the
        /// order the fields are declared in. Positional callers must follow this order, or a flag
        /// lands on the wrong marker.
        /// </summary>
        public MarkerSelectionChangedEventArgs(bool subMarkerASelected, bool markerASelected, bool markerBSelected, bool subMarkerBSelected)
        {
            this.subMarkerASelected = subMarkerASelected;
            this.subMarkerBSelected = subMarkerBSelected;
            this.markerASelected = markerASelected;
            this.markerBSelected = markerBSelected;
        }

        public bool MarkerASelected
        {
            get
            {
                return markerASelected;
            }
            set
            {
                markerASelected = value;
            }
        }

        public bool MarkerBSelected
        {
            get
            {
                return markerBSelected;
            }
            set
            {
                markerBSelected = value;
            }
        }

        public bool SubMarkerASelected
        {
            get
            {
                return subMarkerASelected;
            }
            set
            {
                subMarkerASelected = value;
            }
        }

        public bool SubMarkerBSelected
        {
            get
            {
                return subMarkerBSelected;
            }
            set
            {
                subMarkerBSelected = value;
            }
        }
    }
}
