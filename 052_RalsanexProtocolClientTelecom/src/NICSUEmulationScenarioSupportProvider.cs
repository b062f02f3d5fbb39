using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /*
     * Type: FixedType
     * Kind: Class
     * Version: 0.1
     * Responsibility: Provides client unit instances, that share the same scenario instance
     */
    internal sealed class NICSUEmulationScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        /*
         * Constructor: NICSUEmulationScenarioSupportProvider 
         * Version: 0.1
         * Purpose: Constructor
         * Parameters:
         *      descriptor : NICSUEmulationScenarioSupportProviderDescriptor
         *          The scenario support provider descriptor
         *      unitPresentationSupportProviderFactory: IUnitPresentationSupportProviderFactory
         *          The processor providing access to working processor implementations
         */
        public NICSUEmulationScenarioSupportProvider(
            INICSUEmulationScenarioSupportProviderDescriptor descriptor, 
            IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        { }

        /*
         * Method: IsScenarioSupported
         * Version: 0.1
         * Purpose: Method to determine if support need to be created for the client unit
         * Parameters:
         *      capabilityCatalog: ICapabilityCatalog
         *          The capabilities for the instrument for which the client unit would need support
         * Return: bool
         *      And indication if support should be created for the client unit
         */
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
        	// A null result is treated as unsupported rather than as an error, so an instrument
        	// without these capabilities gets no NICSUEmulation support.
        	IDsnPdhCapabilities dsnPdhCapabilities = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();
            // Both conditions must hold. The && short-circuits, so NiCsuEmulationEnabled is never
            // read when the capabilities are null; a present but disabled flag also yields false.
            return (dsnPdhCapabilities != null && dsnPdhCapabilities.NiCsuEmulationEnabled) ? true : false;
        }
    }
}
