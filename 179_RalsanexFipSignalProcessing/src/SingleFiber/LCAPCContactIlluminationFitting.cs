namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Contact illumination correction of the LC tips (PC and APC): the same plane fit over the ring around the
    /// cladding as the single-fibre one, run after the cladding correction of these tips.
    /// </summary>
    internal class LCAPCContactIlluminationFitting : SFContactIlluminationFitting
    {
        public LCAPCContactIlluminationFitting(byte[] pInputImage, int width, int height, int centerConnX, int centerConnY)
            : base(pInputImage, width, height, centerConnX, centerConnY)
        {
        }
    }
}
