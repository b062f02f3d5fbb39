/*
 * Source modes, whose member order sets the implicit values 0 to 5.
 */
namespace Ralsanex.CertificationOlts
{
    public enum SourceMode
	{
		// 0
		AutoToggle,
			// becomes 1
		Continuous,
			// 2
		AutoWavelength,
			// 3
		Modulation270Hz,
			// 4
		Modulation1kHz,
			// becomes 5
		Modulation2kHz
	}
}
