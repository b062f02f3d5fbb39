/*
 * Collects string keys naming services, plus an enum choosing the trace listener output. Each key
 * equals its constant's own name, so a lookup by key and the constant name stay the same text.
 */
using System;
using Ralsanex.Kernos.Optical;


namespace Ralsanex.Catalog.Otdr.Services
{
    public static class ServicesID
    {
        public const String TraceDirectionModeService = "TraceDirectionModeService";
        public const String ConfigurationStorageService = "ConfigurationStorageService";
        public const String ConfigurationCommonService = "ConfigurationCommonService";
        public const String ChannelManagerService = "ChannelManagerService";
        public const String LedService = "LedService";
        public const String PermissionService = "PermissionService";
        public const String TraceManagerService = "TraceManagerService";
        public const String OtdrTestConfigurationService = "OtdrTestConfigurationService";
        public const String InstrumentService = "InstrumentService";
        /// <summary>
        /// A key separate from InstrumentService, differing only by the leading I, so the two name
        /// different registrations.
        /// </summary>
        public const String IInstrumentService = "IInstrumentService";
        public const String IInstrumentSourceService = "IInstrumentSourceService";
        public const String TraceListenerService = "TraceListenerService";
        public const String ApplicationTestsService = "ApplicationTestsService";
        public const String ComLink = "ComLink";
        public const String OpticalClientService = "OpticalClientService";
        public const String AcquisitionTestFlowService = "AcquisitionTestFlowService";
        public const String IdentificationService = "IdentificationService";
    }

    /// <summary>
    /// Its values are set explicitly to 0 and 1, so stored numbers keep their meaning if members
    /// are reordered.
    /// </summary>
    public enum TraceListenerType
    {
        /// <summary>
        /// Log information to a text file
        /// </summary>
        Text = 0,
        /// <summary>
        /// Log information to the Visual Studio Output window
        /// </summary>
        OutputVisualStudio = 1
    }
}
