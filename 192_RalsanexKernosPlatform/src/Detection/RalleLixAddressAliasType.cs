/*
 * Internal enumeration of address alias kinds, with USB as its only member.
 */
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal enum RalleLixAddressAliasType
    {
        USB
    }
}
