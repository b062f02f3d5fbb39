/*
 * Power meter display modes: a normal reading, or a held minimum or maximum.
 */
namespace Ralsanex.CertificationOlts
{
    public enum PMDisplayMode
	{
		Normal,
		HoldMin,
		HoldMax
	}
}
