// Link element status flags the monitoring tests under another type name, declared nowhere: the link ends are the
// model's LinkEnd; the invalid end and reflectance flags, which nothing sets, share the one bit LinkElementStatus
// leaves free, so they read as not set.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class OlmLinkElementStatus
    {
        internal const LinkElementStatus BOTDR_LinkEnd = LinkElementStatus.LinkEnd;
        internal const LinkElementStatus BOTDR_LinkEndTooFarCutoff = LinkElementStatus.LinkEnd | LinkElementStatus.NotOnLink;
        internal const LinkElementStatus INVALID_END_OF_FIBER = unchecked((LinkElementStatus)0x80000000);
        internal const LinkElementStatus INVALID_REFLECTANCE = unchecked((LinkElementStatus)0x80000000);
    }
}
