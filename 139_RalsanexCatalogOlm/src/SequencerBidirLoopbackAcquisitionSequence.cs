namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Bidirectional loopback sequence for the SM plus SM live port with wavelengths on both
    /// ports. Each of its acquisitions measures the dark and the live port wavelengths of the
    /// prepared configuration in turn, so it runs the steps of the bidirectional loopback sequence.
    /// </summary>
    public class SequencerBidirLoopbackAcquisitionSequence : BidirLoopbackAcquisitionSequence
    {
    }
}
