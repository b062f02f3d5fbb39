/*
 * Reports ping availability and pass/fail verdict support, both derived only from the manifest's
 * model name.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
	using Ralsanex.Protocol.Capability.Framework;

	internal class PingCapabilities86x : Capabilities, IPingCapabilities
	{
		private readonly IProtocolModuleManifest m_moduleManifest;
		public PingCapabilities86x (IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		  = moduleManifest;		 
		}

		#region IPingCapability

		public bool PingEnabled
		{
			get
			{
				string model = this.m_moduleManifest.ModelName;
				// All four listed model names, "FTB-860GL" included, give true; a null or unlisted
				// name gives false.
				switch(model)
				{
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880":
					case "FTB-860GL": return true;
				}
				return false;
			}
		}

		public bool PassFailVerdictEnabled
		{
			get
			{
				// "FTB-860GL" is the one exception here, so that model can ping but gets no
				// pass/fail verdict.
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}
		#endregion
	}
}
