/*
 * Data contract for one inspection zone: its identification, the defect and scratch size criteria,
 * the outer and inner diameters with their text forms, and optional area criteria and flags. The
 * required members make input without criteria or diameters invalid.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "Zone")]
    public class Zone
    {
        private double _externalDiameter;
        private double _internalDiameter;

        [DataMember(IsRequired = true)]
        public Enums.ZoneIdentification Name { get; set; }

        [DataMember(IsRequired = true)]
        public SizeCriterion[] DefectsCriteria { get; set; }

        [DataMember(IsRequired = true)]
        public SizeCriterion[] ScratchesCriteria { get; set; }

        /// <summary>
        /// The setter stores the value unchanged. Nothing here keeps ExternalDiameter above
        /// InternalDiameter.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double ExternalDiameter
        {
            get { return _externalDiameter; }
            set
            {
                _externalDiameter = value;
            }
        }

        [DataMember(IsRequired = true)]
        public double InternalDiameter
        {
            get { return _internalDiameter; }
            set
            {
                _internalDiameter = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string FormattedExternalDiameter { get; set; }

        [DataMember(IsRequired = true)]
        public string FormattedInternalDiameter { get; set; }

        /// <summary>
        /// A flag missing from the input reads as false, so a zone without these members has
        /// defects, scratches and area checks all off.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsDefectsActive { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsScratchesActive { get; set; }

        [DataMember(IsRequired = false)]
        public AreaCriterion DefectsArea { get; set; }

        [DataMember(IsRequired = false)]
        public AreaCriterion ScratchesArea { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsAreaActive { get; set; }
    }
}
