/*
 * Power meter modes: continuous, three modulation rates, auto wavelength and auto toggle.
 */
namespace Ralsanex.CertificationOlts
{
    public enum PMMode
	{
		Continuous,
		Modulation270Hz,
		Modulation1kHz,
		Modulation2kHz,
		AutoWavelength,
		AutoToggle
	}
}
