/*
 * The COM-visible instrument for the 81x880 product, built on ProtocolInstrument. Its constructors
 * pass their arguments straight to the base. Its overrides supply the product-specific parts: the
 * COM instrument object, a demo manifest for the "FTB-880" model, a capabilities manager keyed on
 * the manifest's model type, the manifest resource name and a list of test template names. The
 * class keeps no state of its own.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;
using Ralsanex.Product81x880.Instrument.ProductManager;
using Ralsanex.Protocol.ModuleDetection81x880Types;

namespace Ralsanex.Product81x880.Instrument
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the object only through the interfaces it
    /// implements. The Guid and ProgId are its registered COM identity, so clients already
    /// registered against them stop resolving if either changes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true),
    Guid("91F9BD92-D53B-43b2-A6C3-E8340628C722"),
    ProgId("Ralsanex.Product81x880.Instrument.InstrumentDotNet81x880")]
    public sealed class InstrumentDotNet81x880 : ProtocolInstrument
    {
        #region Construction

        [CoverageExclude]
        public InstrumentDotNet81x880(object address, Context context)
            : base(address, context)
        {
        }

        [CoverageExclude]
        public InstrumentDotNet81x880(object address, Context context, object specificParameters)
            : base(address, context, specificParameters)
        {
        }

        /// <summary>
        /// This constructor takes an explicit manifest plus demo and restore flags, and hands all
        /// four unchanged to the base.
        /// </summary>
        public InstrumentDotNet81x880(object address, ModuleManifest moduleManifest, bool isDemoMode, bool restoreToDefault)
            : base(address, moduleManifest, isDemoMode, restoreToDefault)
        {
        }

        #endregion

        #region ModuleInstrument Members

        [CoverageExclude]
        public override string[] FirmwareVersions
        {
            get
            {
                // Returns an empty array rather than null, so callers can enumerate the result
                // without a null check.
                return new string[0];
            }
        }

        protected override IComProtocolInstrument CreateSpecializedInstrument()
        {
            return new ComInstrument8100G3Class();
        }

        protected override ModuleManifest CreateDemoModuleManifest()
        {
            // The cast assumes IdentifyDemo returns a ModuleManifest. Any other type throws
            // InvalidCastException here.
            return (ModuleManifest)new ModuleIdentifier81x880("FTB-880").IdentifyDemo();
        }

        protected override IProtocolModuleCapabilitiesManager CreateModuleCapabilityManager()
        {
            // The manager is built from the model type read off the current manifest, so the
            // manifest must already be a ModuleManifest when this runs.
            return new ModuleCapabilitiesManager81x880(((ModuleManifest)ModuleManifest).GetModelType());
        }

        protected override ScpiControllerInfo GetScpiControllerAssemblyInfo()
        {
            return null;
        }

        protected override string GetManifestName()
        {
            return "Ralsanex.Product81x880.Instrument.manifest";
        }

        protected override string[] DoGetTestTemplatePriorityList()
        {
            // Returns exactly four template names, held in this order.
            return new[] { "TTSonetSdhBert", "TTDsnPdhBert", "TTSonetSdhDsnPdhBert", "TTNiCsuEmulation" };
        }

        #endregion

    }
}
