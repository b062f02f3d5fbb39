/*
 * Pairs a wavelength value with the text shown for it.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
    public struct WavelengthItem
    {
        public double ItemValue { get; set; }

        public string Description { get; set; }
    }
}
