namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Acquisition sequence for the SM plus SM live port with wavelengths on both ports. The
    /// instrument measures the dark and the live port wavelengths of the prepared configuration
    /// one after the other within its acquisition, so the sequence runs the standard single step.
    /// </summary>
    public class SequencerAcquisitionSequence : StandardAcquisitionSequence
    {
    }
}
