/*
 * Decides whether the host runs in development or production mode by resolving a fixed DNS name,
 * and hands out the matching Application Insights instrumentation key. The constructor starts in
 * Unknown mode and creates a per-product storage folder under common application data. Initialize
 * resolves the name once, then resolves it again on each network address change until UnInitialize
 * unhooks the handler. Each assignment of the mode raises OnRunningEnvironmentModeSet, so
 * subscribers learn when the key may have switched.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.ApplicationInsights;

namespace Ralsanex.FastReporter.HostApplication
{
    internal sealed class AzureTelemetryConfiguration
    {
        private const string DEVELOPMENT_TELEMETRY_KEY = "<development-instrumentation-key>";
        private const string PRODUCTION_TELEMETRY_KEY = "<production-instrumentation-key>";
        private const string DORLEREX_SERVER_NAME = "testdns.company.example";
        /// <summary>
        /// Base folder only; StorageFolder appends the name of the directory that holds this
        /// assembly.
        /// </summary>
        private readonly string telemetryStorageFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Ralsanex", "Analytics");
        public event EventHandler<RunningEnvironmentMode> OnRunningEnvironmentModeSet;
        /// <summary>
        /// Records whether the NetworkAddressChanged handler is attached, so unregistering when
        /// nothing is attached does nothing.
        /// </summary>
        private bool networkAddressChangedRegistered;
        private RunningEnvironmentMode  runningEnvironmentMode;

        public AzureTelemetryConfiguration()
        {
            // Assigned during construction, before any handler can subscribe, so no subscriber
            // sees this Unknown event.
            RunningEnvironmentMode = RunningEnvironmentMode.Unknown;
            CreateTelemetryStorageFolderIfNotExist();
        }
        private void CreateTelemetryStorageFolderIfNotExist()
        {
            // An existing folder keeps whatever access rules it already has; rules are added only
            // when the folder is first created.
            if (Directory.Exists(StorageFolder))
                return;

            // Try to create the directory.
            DirectoryInfo di = Directory.CreateDirectory(StorageFolder);
            DirectorySecurity ds = di.GetAccessControl();
            
            // grant full control to everyone
            ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), 
                                                    FileSystemRights.FullControl, 
                                                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                                    PropagationFlags.NoPropagateInherit,
                                                    AccessControlType.Allow));

            di.SetAccessControl(ds);
        }
        private RunningEnvironmentMode RunningEnvironmentMode
        {
            get => runningEnvironmentMode;
            set
            {
                // The event fires on every assignment, even when the value is unchanged, for
                // example after each network change that resolves the same way.
                runningEnvironmentMode = value;
                OnRunningEnvironmentModeSet?.Invoke(this, runningEnvironmentMode);
            }
        }
        public string InstrumentationKey
        {
            get
            {
                // Until Initialize runs, the mode stays Unknown and this returns string.Empty.
                switch(RunningEnvironmentMode)
                {
                    case RunningEnvironmentMode.Production:
                        return PRODUCTION_TELEMETRY_KEY;
                        
                    case RunningEnvironmentMode.Development:
                        return DEVELOPMENT_TELEMETRY_KEY;

                    default:
                        return string.Empty;
                }
            }
        }
        private string GetProductName()
        {
            // Uses the parent directory of the assembly file, so an assembly in a folder named
            // Reporter yields "Reporter".
            return System.IO.Directory.GetParent(GetType().Assembly.Location)?.Name;
        }
        public string StorageFolder => System.IO.Path.Combine(telemetryStorageFolder, GetProductName());

        public bool IsDevelopmentMode => RunningEnvironmentMode == RunningEnvironmentMode.Development;
        private void UpdateRunningEnvironmentMode()
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(DORLEREX_SERVER_NAME);
                // Any resolved address means development; an empty result, or any exception caught
                // below, means production.
                RunningEnvironmentMode = addresses.Length == 0 ? RunningEnvironmentMode.Production : RunningEnvironmentMode.Development;
            }
            catch(Exception)
            {
                RunningEnvironmentMode = RunningEnvironmentMode.Production;
            }

        }
        public void Initialize()
        {
            // The lookup runs synchronously before subscribing, so the mode is already set when
            // Initialize returns.
            UpdateRunningEnvironmentMode();

            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
            networkAddressChangedRegistered = true;
        }

        public void UnInitialize()
        {
            UnRegisterConnectionEvents();
        }

        private void UnRegisterConnectionEvents()
        {
            // Lets UnInitialize run safely when Initialize never ran or the handler was already
            // removed.
            if (!networkAddressChangedRegistered)
                return;

            NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
            networkAddressChangedRegistered = false;
        }

        private void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            // Each address change repeats the DNS lookup and raises the mode event again.
            UpdateRunningEnvironmentMode();
        }
    }
}
