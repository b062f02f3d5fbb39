namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// A template zone's inner and outer diameters, in micrometres.
    /// </summary>
    public class Diameter
    {
        public double InternalDiameter { get; set; }

        public double ExternalDiameter { get; set; }
    }
}
