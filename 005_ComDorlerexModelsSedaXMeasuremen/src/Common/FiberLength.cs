using System;
using System.Runtime.Serialization;
namespace Com.Dorlerex.Models.SedaX.Common
{
    /// <summary>
    /// The length of the tested fiber in metres, with the index of refraction it was measured
    /// with.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Fiber Length")]
    public class FiberLength
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public double IndexOfRefraction { get; set; }

        public FiberLength(double value, double indexOfRefraction, string name)
        {
            Value = value;
            IndexOfRefraction = indexOfRefraction;
            Name = name;
        }
    }
}
