/*
 * Declares a single position-matching contract for one OTDR event and the event that follows it.
 * Implementations return the matched key and event info as out parameters and move the caller's
 * last matched index forward by reference.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Otdr;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    internal interface IEventMatching
    {
        bool MatchPosition(IMeasurement measurement, Event currentOtdrEvent, Event nextOtdrEvent, out int matchedPositionKey,
            out EventInfo eInfo, ref int lastMatchedIndex, bool hasReference, SortedList<double, EventInfo> eventInfos, 
            SortedList<double, int> eventPositions, double lastRefPosition, double maxTolerance, bool isOnlyTraceBASelected);
    }
}
