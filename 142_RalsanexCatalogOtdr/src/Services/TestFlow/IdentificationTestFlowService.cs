namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;

    /// <summary>
    /// The identification service of TestFlow mode, registered under the identification service's type, over the OTDR's
    /// TestFlow client and the configuration storage.
    /// </summary>
    [CLSCompliant(false)]
    public class IdentificationTestFlowService : IdentificationService
    {
        public IdentificationTestFlowService(OtdrOpticalClientService opticalClientService, ConfigurationStorageService configurationStorageService)
        {
        }
    }
}
