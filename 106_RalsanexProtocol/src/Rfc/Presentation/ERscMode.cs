/*
 * Int-backed Rsc mode where Local is 0, so Local is the enum's default value.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    internal enum ERscMode : int
    {
        Local = 0,
        Remote = 1,
        Disabled = 2
    }
}
