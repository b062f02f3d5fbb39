namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;

    /// <summary>
    /// The trace manager of TestFlow mode, registered under the trace manager's type, over the OTDR's TestFlow client.
    /// </summary>
    [CLSCompliant(false)]
    public class TraceManagerTestFlowService : TraceManagerService
    {
        public TraceManagerTestFlowService(OtdrOpticalClientService opticalClientService)
        {
        }
    }
}
