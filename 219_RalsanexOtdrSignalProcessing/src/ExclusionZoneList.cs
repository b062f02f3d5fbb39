using System.Collections.Generic;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// A list of ExclusionZone objects that acts like a list.
    /// Includes some useful functions for common logic.
    /// </summary>
    public class ExclusionZoneList: List<ExclusionZone>
    {
        /// <summary>
        /// True when tof lies in any zone, both ends included; an empty list gives false, and
        /// overlapping zones need no special handling.
        /// </summary>
        public bool IsInside(double tof)
        {
            foreach(ExclusionZone e in this)
            {
                if(tof >= e.StartTime && tof <= e.EndTime)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when tof is at or past the end of at least one zone, so a tof equal to EndTime
        /// counts.
        /// </summary>
        public bool IsAfterAnyZone(double tof)
        {
            foreach (ExclusionZone e in this)
            {
                if (tof >= e.EndTime)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
