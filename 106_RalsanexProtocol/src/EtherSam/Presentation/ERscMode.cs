/*
 * Internal Rsc mode: Local, Remote or Disabled, valued 0 to 2.
 */
namespace Ralsanex.Protocol.EtherSam.Presentation
{
    internal enum ERscMode
    {
        Local,
        Remote,
        Disabled
    }
}
