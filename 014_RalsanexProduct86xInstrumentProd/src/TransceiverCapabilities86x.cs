/*
 * Reports which pluggable transceiver types a module supports, from the manifest's model name. SFP
 * and SFP+ support are split by model, and XFP is never offered. The name is read fresh on every
 * getter call.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Protocol.Capability.Framework;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;

	internal class TransceiverCapabilities86x : Capabilities, ITransceiverCapabilities
	{
        #region Member Variables
        private readonly IProtocolModuleManifest m_moduleManifest;

		#endregion

		#region ITransceiverCapabilities


        public TransceiverCapabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
        }

		/// <summary>
		/// property SfpEnabled
		/// </summary>
		public bool SfpEnabled
		{

			get
			{
                string model = this.m_moduleManifest.ModelName;
                // Only "FTB-860" gets SFP; the other three listed models return false explicitly,
                // the same result as unlisted or null names.
                switch (model)
                {
                    case "FTB-860":     return true;
                    case "FTB-860G":
                    case "FTB-860GL":
                    case "FTB-880":     return false;
                }
                return false;
			}
		}

		/// <summary>
		/// property SfpPlusEnabled
		/// </summary>
		public bool SfpPlusEnabled
		{
			get
			{
                string model = this.m_moduleManifest.ModelName;
                // Mirrors SfpEnabled: with "FTB-860" absent here, exactly one of the two flags is
                // true for each listed model, and both are false for unlisted names.
                switch (model)
                {
                    case "FTB-860G":
                    case "FTB-860GL":
                    case "FTB-880":     return true;
                }
                return false;
			}
		}

		/// <summary>
		/// property XfpEnabled
		/// </summary>
		public bool XfpEnabled
		{ 
			get
			{	
                return false;
			}
		}
		#endregion
	}
}
