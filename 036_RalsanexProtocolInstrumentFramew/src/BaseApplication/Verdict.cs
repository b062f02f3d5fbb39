/*
 * Verdict with None at 0, so an unset default reads None, not Pass.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum Verdict
    {
        None,
        Pass, 
        Fail
    }
}
