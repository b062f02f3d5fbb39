/*
 * Exposes three EtherSam flags. EtherSamEnabled follows the EtherSam software option via
 * IsOptionEnabled, while the as-remote and pass/fail flags depend only on the manifest's model
 * name and are exact complements of each other.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class EtherSamCapabilities86x : Capabilities, IEtherSamCapabilities
	{
		private readonly IProtocolOption m_etherSamSoftwareOption;
		private readonly IProtocolModuleManifest m_moduleManifest;
		public EtherSamCapabilities86x (IProtocolOption etherSamSoftwareOption,IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		  = moduleManifest;		 
			this.m_etherSamSoftwareOption = etherSamSoftwareOption;
		}

		#region IEtherSamCapability

		public bool EtherSamEnabled
		{
			get
			{
				return IsOptionEnabled(this.m_etherSamSoftwareOption);
			}
		}

		public bool EtherSamAsRemoteEnabled
		{
			get
			{
				// True only for an exact "FTB-860GL" match, so for any model name
				// EtherSamAsRemoteEnabled and PassFailVerdictEnabled never agree.
				return this.m_moduleManifest.ModelName == "FTB-860GL";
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
