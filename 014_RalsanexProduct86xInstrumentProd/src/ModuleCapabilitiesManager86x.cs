/*
 * Registers the capability objects once a module has been identified for a session. The single
 * override builds one object per capability interface and feeds it software options looked up by
 * type in the option catalog, the module manifest, or both. Each object is then added to the
 * capability catalog keyed by that interface. The objects hold references rather than precomputed
 * answers, so their flags are evaluated each time a getter is read.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.ModuleCapabilitiesManager;
    using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
    using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.FrameworkTypes;

    public class ModuleCapabilitiesManager86x : ProtocolModuleCapabilitiesManager
    {
        #region ProtocolModuleCapabilitiesManager Overrides

        /// <summary>
        /// Called to add platform/family capabilities related to the module that has been identified and
        /// will be used in the session.
        /// </summary>
        /// <param name="softwareOptionCatalog">module's software option catalog which contains test options that are
        ///     available to the module</param>
        /// <param name="capabilityCatalog">capabilities catalog where capabilities are added</param>
        protected override void OnAddModuleCapabilities(IProtocolOptionsInformationCatalog softwareOptionCatalog, IConfigurableCapabilityCatalog capabilityCatalog)
        {
            // The manifest is reached through the IProtocolModuleCapabilitiesManager view of this
            // instance, and that same reference is passed to every manifest-based capability
            // below.
            IProtocolModuleCapabilitiesManager capabilitiesManager = this;
            Guard.ThrowIfParamNull(capabilitiesManager, "capabilitiesManager");
			
            // Each GetOption<T> call selects one option by type. The five results must stay in the
            // constructor's parameter order (100 optical, 1 Gig electrical, 1 Gig optical, 10G
            // LAN, 10G WAN), because swapping two would silently attach a flag to the wrong
            // option.
            InterfaceCapabilities86x interfaceCapabilities 
                               = new InterfaceCapabilities86x(softwareOptionCatalog.GetOption<OptSK100Optical>(),
                                                              softwareOptionCatalog.GetOption<OptSK1GigElectrical>(),
                                                              softwareOptionCatalog.GetOption<OptSK1GigOptical>(),
                                                              softwareOptionCatalog.GetOption<OptSK10GLAN>(),
                                                              softwareOptionCatalog.GetOption<OptSK10GWAN>());
            // Registered under the interface type, not the concrete class; most of the concrete
            // classes registered here are internal.
            capabilityCatalog.AddCapabilities<IInterfaceCapabilities>(interfaceCapabilities);

            // Transceiver form factors depend only on the model name, so no option is fetched.
            TransceiverCapabilities86x transceiverCapabilities = new TransceiverCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<ITransceiverCapabilities>(transceiverCapabilities);            
            
            // IPv6 is the only option-driven flag in this object; IPv4 needs no input.
            InternetProtocolVersionCapabilities86x ipVersionCapabilities 
                                = new InternetProtocolVersionCapabilities86x(softwareOptionCatalog.GetOption<OptSKIPV6>());
                    
            capabilityCatalog.AddCapabilities<IInternetProtocolVersionCapabilities>(ipVersionCapabilities);

            // Remote system control, ElvoNix, report generation, RFC 2544, Ethernet BERT, smart
            // loopback, ping and trace route are all decided by model name alone and take only the
            // manifest.
            RemoteSystemControlCapabilities86x monitor = new RemoteSystemControlCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IRemoteSystemControlCapabilities>(monitor);

            ElvoNixCapabilities86x elvoNixMonitor = new ElvoNixCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IElvoNixCapabilities>(elvoNixMonitor);

            ReportGenerationCapabilities86x reportGenerationMonitor = new ReportGenerationCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IReportGenerationCapabilities>(reportGenerationMonitor);
            
            Rfc2544Capabilities86x rfc2544Monitor    = new Rfc2544Capabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IRfc2544Capabilities>(rfc2544Monitor);
            
            EthernetBertCapabilities86x ethernetbertMonitor = new EthernetBertCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IEthernetBertCapabilities>(ethernetbertMonitor);
            
            // Two options go in, traffic generation first and multiple streams second, matching
            // the constructor; the manifest comes last.
            FrameAnalyzerCapabilities86x frameAnalyzerMonitor = new FrameAnalyzerCapabilities86x(softwareOptionCatalog.GetOption<OptSKTrafficGen>(),
                                                                                                softwareOptionCatalog.GetOption<OptSKTrafficGenMultipleStream>(),
                                                                                              capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IFrameAnalyzerCapabilities>(frameAnalyzerMonitor);
            
            // The option-plus-manifest objects (EtherSam, through mode, cable test, third-party
            // RSC) take the option first and the manifest second.
            EtherSamCapabilities86x etherSamMonitor = new EtherSamCapabilities86x(softwareOptionCatalog.GetOption<OptSKEtherSam>(),
                                                                                                capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IEtherSamCapabilities>(etherSamMonitor);
            
            SmartLoopBackCapabilities86x smartloopbackMonitor = new SmartLoopBackCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<ISmartLoopBackCapabilities>(smartloopbackMonitor);
            
            PingCapabilities86x pingMonitor   = new PingCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IPingCapabilities>(pingMonitor);
            
            TraceRouteCapabilities86x traceMonitor = new TraceRouteCapabilities86x(capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<ITraceRouteCapabilities>(traceMonitor);
            
            // The through-mode option only matters for the models its getter allows; for other
            // models it is never read.
            EthernetThroughModeCapabilities86x ethernetThroughModeMonitor = new EthernetThroughModeCapabilities86x(softwareOptionCatalog.GetOption<OptSKEthThru>(),capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IEthernetThroughModeCapabilities>(ethernetThroughModeMonitor);
            
            CableTestCapabilities86x cableTestMonitor = new CableTestCapabilities86x(softwareOptionCatalog.GetOption<OptSKCableTest>(), capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<ICableTestCapabilities>(cableTestMonitor);

            // Third-party RSC depends only on its option in the getter, with no model-name filter.
            RscThirdPartyCapabilities86x rscThirdPartyMonitor = new RscThirdPartyCapabilities86x(softwareOptionCatalog.GetOption<OptSKRscThirdParty>(), capabilitiesManager.ProtocolModuleManifest);
            capabilityCatalog.AddCapabilities<IRscThirdPartyCapabilities>(rscThirdPartyMonitor);
        }
        #endregion
	}
}
