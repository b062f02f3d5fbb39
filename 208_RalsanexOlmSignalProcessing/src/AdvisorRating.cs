// The advisor rating values of a link result, declared nowhere: a negative rating is unknown (OlmMeasurement.IsAdvisorRatingUnknown).
using System;

using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class AdvisorRating
    {
        internal const int Invalid = -1;
    }
}
