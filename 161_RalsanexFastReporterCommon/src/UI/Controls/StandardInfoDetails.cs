/*
 * Holds a list of standards and a nested string-keyed dictionary of string pairs; both start
 * empty, not null.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class StandardInfoDetails
    {
        public List<StandardInfo> Standards { get; set; } = new List<StandardInfo>();
        public Dictionary<string, Dictionary<string, string>> CommitteeExampleSummary { get; set; } = new Dictionary<string, Dictionary<string, string>>();
    }
}
