/*
 * Holds PMD limits as a name and a standard flag. For both the PMD value and the PMD coefficient,
 * it holds a maximum, an uncertainty and a precision, each as a Reference.
 */
using Com.Dorlerex.Models.SedaX.Measurement.Shared;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.PMD
{
    [Serializable]
    [DataContract(Name = "PMD Thresholds")]
    public class PmdThreshold
    {
        public string Name { get; set; }
        public bool Standard { get; set; }

        public Reference PmdMax { get; set; }
        public Reference PmdUncertainty { get; set; }
        public Reference PmdPrecision { get; set; }

        public Reference PmdCoefficientMax { get; set; }
        public Reference PmdCoefficientUncertainty { get; set; }
        public Reference PmdCoefficientPrecision { get; set; }
    }
}
