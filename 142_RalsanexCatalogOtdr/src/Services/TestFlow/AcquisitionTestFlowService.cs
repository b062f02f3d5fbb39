namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;

    /// <summary>
    /// The OTDR's acquisition service of TestFlow mode, over the OTDR's TestFlow client.
    /// </summary>
    [CLSCompliant(false)]
    public class AcquisitionTestFlowService
    {
        public AcquisitionTestFlowService(OtdrOpticalClientService opticalClientService)
        {
        }
    }
}
