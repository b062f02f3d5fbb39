using Com.Dorlerex.Models.Core;
using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Measurement.Shared
{
    /// <summary>
    /// One exported value: the value in its SI unit, its name, the text shown for it and, for a
    /// value that was judged, its verdict. Wavelength names the wavelength the value was taken at.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Reference")]
    public class Reference
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public double Value { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public string FormattedValue { get; set; }
        [DataMember]
        public Verdict? Verdict { get; set; }
        [DataMember]
        public string Wavelength { get; set; }

        public Reference(double value, string unit, string name, string formattedValue, Verdict? verdict = null)
        {
            Value = value;
            Unit = unit;
            Name = name;
            FormattedValue = formattedValue;
            Verdict = verdict;
        }
    }
}
