namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// A value type: assigning it or reading it from a list or property gives a copy, so changes to
    /// that copy never reach the stored zone. A new instance has zero indices and factors and all
    /// flags false.
    /// </summary>
    public struct TailingZone
    {
        public int StartIdx { get; set; }

        public int EndIdx { get; set; }

        // Global - value of the first iE ( Elim1 ) . If Elim1 > 1 store the
        // max Erms of the first point of the zone.
        //
        // Global - value of the tail to model Erms when Elim1 is null or Elim1 <= 1
        public float TailingToModelErms { get; set; }

        // Global - factor applied to the model in the zone to fit the tail
        // ( Elim1 global factor ) .
        public double AdjustFactor { get; set; }

        // Global - factor applied to the model in the zone to fit the tail
        // without any noise increase.
        public double InitialAdjustFactor { get; set; }

        // Global - Build the modeling zones to reject dead zones, ramps or
        // other bad areas.
        public bool IsModelZoneValid { get; set; }

        // Global - Is tailing zone taken in saturation?
        public bool IsSaturated { get; set; }

        public bool TzSaturation { get; set; }

        // Global - Idx of the max ramp point.
        public int MaxRampIdx { get; set; }

        // True when TailingZone is built and not recopied.
        public bool IsNewZone { get; set; }

        // If zone is not new recopy the end compensation IDX from OldTailingZone.
        public int EndCompensationIdx { get; set; }

        // If zone is not new recopy the end mask IDX zone from OldTailingZone.
        public int EndMaskZone { get; set; }

        // Defines if point is prevously compensated
        public int IsCompensated { get; set; }
    }
}
