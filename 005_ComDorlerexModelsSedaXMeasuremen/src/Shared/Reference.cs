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
        public string Name { get; set; }
        public double Value { get; set; }
        public string Unit { get; set; }
        public string FormattedValue { get; set; }
        public Verdict? Verdict { get; set; }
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
