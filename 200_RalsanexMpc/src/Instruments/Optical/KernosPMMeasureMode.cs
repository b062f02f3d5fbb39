/*
 * Power meter measure modes; Undefined is -1, so the default value 0 means AbsolutePower.
 */
namespace Ralsanex.Mpc.Instruments.Optical
{
    public enum KernosPMMeasureMode
    {
        Undefined = -1,
        AbsolutePower = 0,
        InsertionLoss = 2,
    }
}
