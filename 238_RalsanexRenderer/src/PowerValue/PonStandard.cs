/*
 * PON standards used by the power value code, plus None and Unknown.
 */
namespace Ralsanex.Renderer.PowerValue
{
    public enum PonStandard
    {
        None,
        Unknown,
        GPON,
        XGS_PON,
        RF_VIDEO
    }
}
