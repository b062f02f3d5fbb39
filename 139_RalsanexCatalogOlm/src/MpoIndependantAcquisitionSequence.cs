namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// MPO acquisition sequence in which each fiber of the connector is measured and kept as an
    /// independent result: the steps of the MPO sequence.
    /// </summary>
    public class MpoIndependantAcquisitionSequence : MpoAcquisitionSequence
    {
    }
}
