/*
 * Carries the settings of one test configuration as optional data-contract members: identifying
 * strings, counts of connectors, splices and cassettes, two threshold sets and a series of numeric
 * loss and length limits. It has no behaviour beyond its constructor. It neither validates nor
 * clones, so copying a reference to it shares the same list and threshold objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "OltsTestConfiguration")]
    public class OltsTestConfiguration
    {
        /// <summary>
        /// StandardKeys starts as an empty list, so code that uses this constructor can add keys
        /// without a null check. Data-contract deserialization skips the constructor, so after
        /// reading a payload without StandardKeys the property is null, not empty.
        /// </summary>
        public OltsTestConfiguration()
        {
            StandardKeys = new List<string>();
        }

        [DataMember(IsRequired = false)]
        public string ActiveCertification { get; set; }

        [DataMember(IsRequired = false)]
        public string Key { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public int Flags { get; set; }

        [DataMember(IsRequired = false)]
        public string ReferenceMethod { get; set; }

        [DataMember(IsRequired = false)]
        public string TestCordType { get; set; }

        [DataMember(IsRequired = false)]
        public string BidirLossFormula { get; set; }

        [DataMember(IsRequired = false)]
        public string MapperAction { get; set; }

        [DataMember(IsRequired = false)]
        public string FiberType { get; set; }

        [DataMember(IsRequired = false)]
        public int NbConnectors { get; set; }

        [DataMember(IsRequired = false)]
        public int NbSplices { get; set; }

        [DataMember(IsRequired = false)]
        public int NbCassettes { get; set; }

        [DataMember(IsRequired = false)]
        public string Cassette1Location { get; set; }

        [DataMember(IsRequired = false)]
        public string Cassette2Location { get; set; }

        [DataMember(IsRequired = false)]
        public List<string> StandardKeys { get; set; }

        /// <summary>
        /// Both threshold sets are null unless assigned. OltsThresholds.Clone gives an independent
        /// copy, Values included, when two configurations must not share one set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OltsThresholds CustomThresholds { get; set; }

        [DataMember(IsRequired = false)]
        public OltsThresholds ManualThresholds { get; set; }

        /// <summary>
        /// The loss and length limits from here on are plain doubles with no range or sign checks.
        /// A member that is never set, or is omitted from a payload, reads 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double RefGradeMmVerifMaxLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double RefGradeSmVerifMaxLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double StdGradeVerifMaxLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double RefGradeMaxNegativeLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double StdGradeMaxNegativeLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double LengthMarginPrecision { get; set; }

        [DataMember(IsRequired = false)]
        public double LengthMarginPercent { get; set; }

        [DataMember(IsRequired = false)]
        public double MaxNegativeLength { get; set; }

        [DataMember(IsRequired = false)]
        public int RefHoursWarning { get; set; }

        [DataMember(IsRequired = false)]
        public double RefMaxNegativeLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double PreVerifMaxNegativeLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double MacrobendDelta { get; set; }

        [DataMember(IsRequired = false)]
        public string MainUnitCloserTo { get; set; }

        [DataMember(IsRequired = false)]
        public double PreVerifMaxLoss { get; set; }

        /// <summary>
        /// SkipVerif and UnidirectionalPassFail read false when never set, both after construction
        /// and after deserialization.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool SkipVerif { get; set; }

        [DataMember(IsRequired = false)]
        public double RefMaxLoss { get; set; }

        [DataMember(IsRequired = false)]
        public double TcMaxLength { get; set; }

        [DataMember(IsRequired = false)]
        public double ThreeConnRefMaxLoss { get; set; }

        [DataMember(IsRequired = false)]
        public bool UnidirectionalPassFail { get; set; }
    }
}
