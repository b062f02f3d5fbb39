/*
 * Two comparers that sort by MatchingPriority ascending and break ties with Direction. The
 * measurement version takes the priority from the measurement's test file but compares the
 * measurement's own Direction.
 */
using Ralsanex.FastReporter.ContractLayer;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching {
    class MatchingPriorityComparer : IComparer<ITestFile> {
        public int Compare(ITestFile x, ITestFile y) {
            int retval = x.MatchingPriority.CompareTo(y.MatchingPriority);
            if (retval == 0) {
                retval = x.Direction.CompareTo(y.Direction);
            }
            return retval;
        }
    }

    class MatchingPriorityComparerByMeasurement : IComparer<IMeasurement> {
        public int Compare(IMeasurement x, IMeasurement y) {
            int retval = x.TestFile.MatchingPriority.CompareTo(y.TestFile.MatchingPriority);
            if (retval == 0) {
                retval = x.Direction.CompareTo(y.Direction);
            }
            return retval;
        }
    }
}
