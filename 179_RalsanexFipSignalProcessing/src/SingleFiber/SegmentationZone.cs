namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Statistics of one segmentation zone: a connected region of pixels enclosed by the LoG zero crossings. Gray
    /// extremes, LoG extremes and the extreme positions are kept with the pixel (I = column, J = row) where they occur.
    /// </summary>
    internal class SegmentationZone
    {
        public int populationInZone;
        public long sumOfGrayInZone;

        public int whitestInZone;
        public int whitestInZoneI;
        public int whitestInZoneJ;
        public int blackestInZone;
        public int blackestInZoneI;
        public int blackestInZoneJ;

        /// <summary>Largest LoG value (dark event) of the zone and its position.</summary>
        public int darkLoGInZone;
        public int darkLoGInZoneI;
        public int darkLoGInZoneJ;
        /// <summary>Smallest LoG value (white event) of the zone and its position.</summary>
        public int whiteLoGInZone;
        public int whiteLoGInZoneI;
        public int whiteLoGInZoneJ;

        public int minIInZone;
        public int minIJInZone;
        public int maxIInZone;
        public int maxIJInZone;
        public int minJInZone;
        public int minJIInZone;
        public int maxJInZone;
        public int maxJIInZone;

        /// <summary>1 when the zone lies in the core and cladding (zones A and B), 2 in the contact (zone D), 0 outside.</summary>
        public int inABOrDZone;
        /// <summary>One of 16 angular sectors around the fibre centre for contact zones, -1 otherwise.</summary>
        public int QuadrantOfZone = -1;
        /// <summary>One of 32 radial rings of the contact for contact zones.</summary>
        public int RDivisionOfZone;
        /// <summary>True when a pixel of the zone carries a reduced-sensitivity mark.</summary>
        public bool isReducedSensitivityZone;
        public bool isAnalyzedZone;
    }
}
