using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.SedaX.Common;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.CachedData
{
    /// <summary>
    /// Summary of a CD/PMD measurement: the global verdict, the fiber length, which results are
    /// present and the verdict of each.
    /// </summary>
    [Serializable]
    [DataContract(Name = "General Information")]
    public class GeneralInformation
    {
        public Verdict GlobalVerdict { get; set; }
        public FiberLength FiberLength { get; set; }
        public bool HasCd { get; set; }
        public bool HasPmd { get; set; }
        public Verdict CdVerdict { get; set; }
        public Verdict PmdVerdict { get; set; }
    }
}
