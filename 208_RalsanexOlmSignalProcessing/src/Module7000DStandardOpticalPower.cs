// The power classes of a 7000D module under another name, declared nowhere: 13.2 dBW is the high power class.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class Module7000DStandardOpticalPower
    {
        internal const PowerLevel DbW13dot2 = PowerLevel.High;
    }
}
