using Com.Dorlerex.Models.SedaX.CachedData;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement
{
    /// <summary>
    /// The general information of a CD/PMD measurement and its CD and PMD results; a result that
    /// was not measured stays null.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SedaResultsData")]
    public class SedaResultsData
    {
        public GeneralInformation GeneralInformation { get; set; }
        public CD.CD CD { get; set; }
        public PMD.PMD PMD { get; set; }
    }
}
