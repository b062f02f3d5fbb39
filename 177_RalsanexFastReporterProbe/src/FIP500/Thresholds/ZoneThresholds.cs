using Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Probe.FIP500.Thresholds
{
    /// <summary>
    /// Zone thresholds information
    /// </summary>
    public class ZoneThresholds
    {
        /// <summary>
        /// Zone name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// inner zone
        /// </summary>
        public string InternalDiameter { get; set; }
        /// <summary>
        /// outer zone
        /// </summary>
        public string ExternalDiameter { get; set; }
        /// <summary>
        /// List of important criteria for defects
        /// </summary>
        public List<Criteria> DefectsCriteria { get; set; } = new List<Criteria>();
        /// <summary>
        /// List of important criteria for scratches
        /// </summary>
        public List<Criteria> ScratchesCriteria { get; set; } = new List<Criteria>();
        /// <summary>
        /// Analysis Zone Status
        /// </summary>
        public bool IsAreaActive { get; set; }
        /// <summary>
        /// List of surface scratches area criteria
        /// </summary>
        public List<AreaCriterion> SurfaceScratchesAreaCriterion { get; set; } = new List<AreaCriterion>();
        /// <summary>
        /// List of surface defects area criteria
        /// </summary>
        public List<AreaCriterion> SurfaceDefectsAreaCriterion { get; set; } = new List<AreaCriterion>();
    }
}
