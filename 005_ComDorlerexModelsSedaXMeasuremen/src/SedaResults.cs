using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement
{
    /// <summary>
    /// The SEDA block of an exported measurement. The flags tell which of the CD and PMD results
    /// the block holds.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SedaResults")]
    public class SedaResults
    {
        public SedaResultsData SedaResultsData { get; set; }

        public SedaResults(bool hasCd, bool hasPmd)
        {
            SedaResultsData = new SedaResultsData();
            if (hasCd)
                SedaResultsData.CD = new CD.CD();
            if (hasPmd)
                SedaResultsData.PMD = new PMD.PMD();
        }
    }
}
