/*
 * Data holder for one test point: its test and result identifiers, the result name, the attached
 * and brief file names, and a timestamp.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class TestPointInformation
    {
        public String TestId { get; set; }
        public String ResultId { get; set; }
        public String ResultName { get; set; }
        public String AttachFileName { get; set; }
        public String BriefFileName { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
