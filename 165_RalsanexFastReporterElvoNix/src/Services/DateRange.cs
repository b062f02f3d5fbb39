using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Services
{
    /// <summary>
    /// The period the EC browser lists files for: a named period, or a custom range between two dates.
    /// </summary>
    public class DateRange
    {
        public string TimePeriod { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
