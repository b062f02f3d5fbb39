/*
 * Exposes one flag, RscThirdPartyEnabled, which mirrors the third-party RSC software option
 * through the inherited IsOptionEnabled check; the getter involves no model-name check.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class RscThirdPartyCapabilities86x : Capabilities, IRscThirdPartyCapabilities
    {
        private readonly IProtocolModuleManifest m_moduleManifest;
        private readonly IProtocolOption m_rscThirdPartySoftwareOption;
        public RscThirdPartyCapabilities86x(IProtocolOption rscThirdPartySoftwareOption, IProtocolModuleManifest moduleManifest)
        {
            // Only the manifest goes through the guard; the option is stored exactly as passed in.
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
            this.m_rscThirdPartySoftwareOption = rscThirdPartySoftwareOption;
        }

        #region IRscThirdPartyCapability

        public bool RscThirdPartyEnabled
        {
            get
            {
                return IsOptionEnabled(this.m_rscThirdPartySoftwareOption);
            }
        }
        #endregion
    }
}
