/*
 * Reports trace route availability and pass/fail verdict support, decided only by the manifest's
 * model name, which is re-read on every getter call.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
	using Ralsanex.Protocol.Capability.Framework;

	internal class TraceRouteCapabilities86x : Capabilities, ITraceRouteCapabilities
	{
		private readonly IProtocolModuleManifest m_moduleManifest;
		public TraceRouteCapabilities86x (IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		  = moduleManifest;		 
		}

		#region ITraceRouteCapability

		public bool TraceRouteEnabled
		{
			get
			{
				string model = this.m_moduleManifest.ModelName;
				// Matching is exact and case-sensitive, so a name such as "ftb-880" with different
				// casing falls through to false.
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
				// Any name other than "FTB-860GL", null included, gives true.
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}
		#endregion
	}
}
