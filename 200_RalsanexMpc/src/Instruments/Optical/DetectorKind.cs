/*
 * Detector material of an instrument; Unknown is 0, the default value of the enum.
 */
namespace Ralsanex.Mpc.Instruments.Optical
{
    public enum DetectorKind
    {
        Unknown = 0,

        InGaAs = 1,
        Si = 2,
        Ge = 3,
        GeX = 4,
        InGaAsX = 5,
    }
}
