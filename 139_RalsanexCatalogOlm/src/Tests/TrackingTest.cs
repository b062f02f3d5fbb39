/*
 * Keeps a process-wide list of trace strings that grows only while TrackingUsed is on. The list is
 * capped at 100 entries, dropping the oldest first. Static events are raised when tracking is
 * toggled and when a trace is added.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.Tests
{
    public static class TrackingTests
    {
        #region Members

        public static List<string> trackingList;
        static bool trackingUsed;
        
        public static event System.EventHandler<System.EventArgs> OnTrackingUsedChanged;   
        public static event System.EventHandler<TrackingEventArgs> OnTrackingAdded;
        #endregion Members
        #region properties

        public static bool TrackingUsed
        {
            get { return trackingUsed; }
            set
            {
                if (value != trackingUsed)
                {
                    trackingUsed = value;
                    // Turning tracking off empties the list. The event fires only on an actual
                    // change, with null sender and args.
                    if (trackingUsed == false)
                    {
                        TrackingList.Clear();
                    }
                    if (OnTrackingUsedChanged != null)
                    {
                        OnTrackingUsedChanged(null, null);
                    }
                }
            }
        }

        public static List<string> TrackingList
        {
            get
            {
                if (trackingList == null)
                {
                    trackingList = new List<string>();
                }
                return trackingList;
            }

        }
        #endregion properties

        public static void AddTracking(string newTrace)
        {
            if (TrackingUsed == true)
            {
                TrackingList.Add(newTrace);   
                if (OnTrackingAdded != null)
                {
                    OnTrackingAdded(null, new TrackingEventArgs(newTrace));
                }
                // The event fires before trimming, so handlers can see 101 entries; removing index
                // 0 drops the oldest and brings the count back to 100. trackingList is non-null
                // here because TrackingList was read just above.
                if (trackingList.Count > 100)
                {
                    trackingList.RemoveAt(0);
                }
            }
        }
    }
    public class TrackingEventArgs : System.EventArgs
    {
        public TrackingEventArgs(string trace)
        {
            this.Trace = trace;
        }
        public string Trace { get; set; }
    }
}
