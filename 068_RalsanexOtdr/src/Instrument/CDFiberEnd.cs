namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The fiber end picked by hand for a CD measure (Instrument5700's manual fiber end selection).
    /// The instrument only holds it; no member of it is read.
    /// </summary>
    internal sealed class CDFiberEnd
    {
    }
}
