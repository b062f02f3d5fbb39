/*
 * Reports two cable-test flags for a module. Cable testing follows a software option through the
 * inherited IsOptionEnabled check, and pass/fail verdict support follows the module manifest's
 * model name.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
	using Ralsanex.Protocol.Capability.Framework;

	internal class CableTestCapabilities86x : Capabilities, ICableTestCapabilities
	{
		private readonly IProtocolOption m_cableTestSoftwareOption;
		private readonly IProtocolModuleManifest m_moduleManifest;
		public CableTestCapabilities86x (IProtocolOption cableTestSoftwareOption, IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		  = moduleManifest;		 
			this.m_cableTestSoftwareOption = cableTestSoftwareOption;
		}

		#region ICableTestCapability

		public bool CableTestEnabled
		{
			get
			{
				return IsOptionEnabled(this.m_cableTestSoftwareOption);
			}
		}

		public bool PassFailVerdictEnabled
		{
			get
			{
				// Compared with !=, so any model other than "FTB-860GL" gives true, and so does a
				// null ModelName.
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}
		#endregion
	}
}
