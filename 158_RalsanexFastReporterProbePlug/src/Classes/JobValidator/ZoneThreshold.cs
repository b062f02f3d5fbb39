/*
 * Plain data holder for one zone's thresholds: name, diameter as text, scratch and defect
 * criteria, and the two analysis switches; it has no behavior.
 */
using System.Collections.Generic;
using Ralsanex.Fip.Models;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class ZoneThreshold
    {
        public string ZoneName { get; set; }

        public string ZoneDiameter { get; set; }

        public List<Criterion<Scratch>> ScratchesCriteria { get; set; }

        public List<Criterion<Defect>> DefectsCriteria { get; set; }

        public bool IsScratchesAnalysisActive { get; set; }

        public bool IsDefectsAnalysisActive { get; set; }
    }
}
