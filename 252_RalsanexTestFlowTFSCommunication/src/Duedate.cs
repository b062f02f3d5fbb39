/*
 * Holds a date string with its timezone details and a flag; because it implements both interfaces,
 * one shape can serve as both a due date and a creation date.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class Duedate : IDueDate, ICreatedOn
    {
        public string date { get; set; }
        public string timezone { get; set; }
        public int timezone_type { get; set; }
        public int dueDateFlag { get; set; }
    }
}
