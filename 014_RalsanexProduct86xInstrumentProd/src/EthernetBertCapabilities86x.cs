/*
 * Derives Ethernet BERT availability and pass/fail verdict support from the manifest's model name
 * alone; both getters re-read ModelName on each call rather than caching it.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class EthernetBertCapabilities86x : Capabilities, IEthernetBertCapabilities
	{
		private readonly IProtocolModuleManifest m_moduleManifest;
		public EthernetBertCapabilities86x (IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest = moduleManifest;
		}

		#region IEthernetBertCapability

		public bool EthernetBertEnabled
		{
			get
			{
				string model = this.m_moduleManifest.ModelName;
				// The explicit "FTB-860GL" case returns false, the same as the default, so only
				// the three other listed models enable BERT; a null or unlisted name also gives
				// false.
				switch(model)
				{
					case "FTB-860GL": return false;
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880": return true;
				}
				return false;
			}
		}

		public bool PassFailVerdictEnabled
		{
			get
			{
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}
		#endregion
	}
}
