// Mathematical constants, declared nowhere.
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class Constant
    {
        internal const double Pi = Math.PI;
        internal const double Deg2rad = Math.PI / 180.0;
    }
}
