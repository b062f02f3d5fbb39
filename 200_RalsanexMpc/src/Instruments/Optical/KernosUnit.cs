/*
 * Unit codes passed to IUnitConverter; the default value 0 matches none of the members.
 */
namespace Ralsanex.Mpc.Instruments.Optical
{
    public enum KernosUnit
    {
        m = 10000,
        nm = 10009,
        W = 130000,
        mW = 130003,
        uW = 130006,
        nW = 130009,
        pW = 130012,
        fW = 130015,
        dBm = 221003
    }
}
