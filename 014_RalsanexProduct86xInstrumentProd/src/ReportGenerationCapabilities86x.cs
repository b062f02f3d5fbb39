/*
 * Reports whether reports may be generated while remotely connected, decided only by the
 * manifest's model name.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class ReportGenerationCapabilities86x : Capabilities, IReportGenerationCapabilities
    {     
        private readonly IProtocolModuleManifest m_moduleManifest;
        public ReportGenerationCapabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
        }
		#region IReportGenerationCapabilies

        public bool ReportGenerationEnabledWhenRemotelyConnected
        {
            get
            {
				string model = this.m_moduleManifest.ModelName;
				// Inverted default: "FTB-860GL" and every unlisted or null name give true, and
				// only the three other listed models give false.
				switch(model)
				{
					case "FTB-860GL":	return true;
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880":		return false;
				}
				// Reaching here means the name matched no case, and the answer is still true.
				return true;
            }
        }

        #endregion
	}
}
