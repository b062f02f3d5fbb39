using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Common base of the RFC 2544 result elements that the throughput page model nests for one result type. Its
    /// one user takes IRFC2544ThroughputResult, so it is the throughput result element (callbacks, display state,
    /// values in every unit) under this name.
    /// </summary>
    public abstract class Rfc2544ResultsModelElementCommon<TResult> : Rfc2544ThroughputResultsModelElement
        where TResult : IRFC2544ThroughputResult
    {
        protected Rfc2544ResultsModelElementCommon(bool externalGetManagment, SharedAccessKey accessKey, RfcDisplayedResults rfcDisplayedResultsType)
            : base(externalGetManagment, accessKey, rfcDisplayedResultsType)
        {
        }
    }
}
