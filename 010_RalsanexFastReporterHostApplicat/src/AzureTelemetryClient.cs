/*
 * Sends application telemetry to Azure Application Insights through a TelemetryClient that is
 * rebuilt whenever the configuration reports a new running-environment mode.
 * InitializeTelemetryClient subscribes the context filler to OnTelemetryClientAvailable and then
 * creates an AzureTelemetryConfiguration. That configuration's mode events drive
 * OnRunningEnvironmentModeSet, which replaces the channel and client and then raises the event.
 * The event stamps user, device, version and OS properties on the new client. The Track methods
 * forward to the current client only while the CollectData setting is on and a client exists, and
 * the two measurement variants add a Mode property and suffixed metric names.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using Ralsanex.FastReporter.ContractLayer;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.Win32;
using Microsoft.ApplicationInsights.Channel;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.FastReporter.HostApplication.TestFlowJobControl;

namespace Ralsanex.FastReporter.HostApplication
{
    internal sealed class AzureTelemetryClient : ITelemetryClient
    {
        /// <summary>
        /// Starts as a default client so calls made before any mode event still have a target;
        /// OnRunningEnvironmentModeSet later replaces it or sets it to null.
        /// </summary>
        private TelemetryClient telemetryClient = new TelemetryClient();
        private AzureTelemetryConfiguration configuration;
        /// <summary>
        /// Channel used by the current client; it is flushed, disposed and replaced together with
        /// the client.
        /// </summary>
        private ServerTelemetryChannel telemetryChannel;
        private event EventHandler OnTelemetryClientAvailable;
        /// <summary>
        /// Last mode seen; a mode event equal to this one leaves the client untouched.
        /// </summary>
        private RunningEnvironmentMode currentMode = RunningEnvironmentMode.Unknown;
        /// <summary>
        /// Added as the Mode property by the measurement Track methods unless the caller supplies
        /// one; updated by UpdateTelemetryUserId.
        /// </summary>
        private string mode = "Basic";

        public void InitializeTelemetryClient()
        {
            // Subscribed before the configuration is created, so a client built during
            // configuration.Initialize already gets its context properties.
            this.OnTelemetryClientAvailable += (sender, args) => TelemetryAzure_OnTelemetryClientAvailable();
            this.CreateConfiguration();
        }

        public void UpdateTelemetryUserId(string mode)
        {
            // The special mode value swaps in the logged-in Exchange user's Id; any other mode
            // string becomes the authenticated user id as is. Only the current client gets it: a
            // client rebuilt later starts without it, while this.mode persists.
            if (telemetryClient != null)
                telemetryClient.Context.User.AuthenticatedUserId = mode == "Dorlerex Exchange" ? 
                FastReporterHaServices.CreateInstance().GetService<Exchange.LoginUser>().Id : mode;
            this.mode = mode;
        }

        private void CreateConfiguration()
        {
            // Any exception from construction or Initialize is swallowed; if the constructor
            // throws, configuration stays null, no mode events arrive and the default client stays
            // in place.
            try
            {
                configuration = new AzureTelemetryConfiguration();
                configuration.OnRunningEnvironmentModeSet += this.OnRunningEnvironmentModeSet;
                configuration.Initialize();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Only invoked from OnRunningEnvironmentModeSet right after a new client is created, so
        /// the GlobalProperties.Add calls below run against that client's own context.
        /// </summary>
        private void TelemetryAzure_OnTelemetryClientAvailable()
        {
            if (telemetryClient == null)
                return;

            var applicationDetails = FastReporterHaServices.CreateInstance().GetService<ApplicationDetails>();

            // Create local telemetry components
            telemetryClient.Context.User.Id = configuration.IsDevelopmentMode ? Environment.UserName + Environment.MachineName : ObfuscateData(Environment.UserName + Environment.MachineName);
            telemetryClient.Context.Cloud.RoleInstance = configuration.IsDevelopmentMode ? Environment.MachineName : ObfuscateData(Environment.MachineName);
            // A new random session id per client, so every mode change starts a new session.
            telemetryClient.Context.Session.Id = Guid.NewGuid().ToString();
            telemetryClient.Context.Device.OperatingSystem = TestFlowUtility.GetOsFriendlyName();
            telemetryClient.Context.Device.Type = PlatformDetectionService.GetInstance().PhysicalPlatformName.Replace("PLATFORM", string.Empty);
            string[] strArray1 = applicationDetails.ApplicationVersion.Split('.');
            telemetryClient.Context.Component.Version = strArray1[0] + "." + strArray1[1] + "." + strArray1[2];

            telemetryClient.Context.GlobalProperties.Add("Operating system type", Environment.Is64BitOperatingSystem ? "64 Bit" : "32 Bit");
            telemetryClient.Context.GlobalProperties.Add("Operating System Language", Thread.CurrentThread.CurrentCulture.Parent.EnglishName);
            telemetryClient.Context.GlobalProperties.Add("Operating system edition", TestFlowUtility.GetOsDetails(OsDetailEnum.OsType));

            // The ?. chain tolerates a missing key or a missing DisplayVersion value, in which
            // case the property is added with a null value.
            using (RegistryKey registryKoy = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                telemetryClient.Context.GlobalProperties.Add("Operating system version", registryKoy?.GetValue("DisplayVersion")?.ToString());
            }

            telemetryClient.Context.GlobalProperties.Add("RAM size", TestFlowUtility.GetOsDetails(OsDetailEnum.Ram) + " GB");
            telemetryClient.Context.GlobalProperties.Add("Application language", FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().CurrentCultureInfo.Parent.EnglishName);

            // Only the exact string "(32 bit)" maps to "32 Bit"; every other OsType, including
            // null, is reported as "64 Bit".
            string type = applicationDetails.OsType == "(32 bit)" ? "32 Bit" : "64 Bit";
            telemetryClient.Context.GlobalProperties.Add("FastReporter Type", type);
        }

        private void OnRunningEnvironmentModeSet(object sender, RunningEnvironmentMode mode)
        {
            // A known mode different from the last one rebuilds the pipeline: flush and dispose
            // the old parts, build a new channel and configuration, then raise
            // OnTelemetryClientAvailable so the context is filled in.
            if (mode != RunningEnvironmentMode.Unknown && mode != currentMode)
            {
                this.telemetryClient?.Flush();
                this.telemetryChannel?.Dispose();
                var channel = new ServerTelemetryChannel();
                this.telemetryChannel = channel;
                channel.StorageFolder = this.configuration.StorageFolder;
                // At most two items are buffered before the channel hands them on for sending, and
                // up to 100,000,000 bytes may be kept in StorageFolder for later transmission.
                channel.MaxTelemetryBufferCapacity = 2;
                channel.MaxTransmissionStorageCapacity = 100000000L;
                channel.MaxTransmissionBufferCapacity = 1000;
                // Developer mode is switched on only for Development.
                channel.DeveloperMode = new bool?(mode == RunningEnvironmentMode.Development);
                var configuration = new TelemetryConfiguration();
                configuration.InstrumentationKey = this.configuration.InstrumentationKey;
                configuration.TelemetryChannel = (ITelemetryChannel)channel;
                // The channel is initialized with the same configuration the client uses, so both
                // share the instrumentation key.
                channel.Initialize(configuration);
                this.telemetryClient = new TelemetryClient(configuration);
                this.telemetryClient.InstrumentationKey = configuration.InstrumentationKey;
                this.OnTelemetryClientAvailable?.Invoke((object)this, EventArgs.Empty);
            }
            else if (mode == RunningEnvironmentMode.Unknown)
            {
                // Unknown tears everything down; with the client null, every Track call and Flush
                // becomes a no-op until a known mode arrives.
                this.telemetryClient?.Flush();
                this.telemetryChannel?.Dispose();
                this.telemetryChannel = null;
                this.telemetryClient = (TelemetryClient)null;
            }
            // Recorded in every branch, so going to Unknown and then back to the previous mode
            // counts as a change and rebuilds the client.
            this.currentMode = mode;
        }

        /// <summary>
        /// Flushes the current client and stops listening for mode events before uninitializing the
        /// configuration.
        /// </summary>
        public void CloseTelemetry()
        {
            this.telemetryClient?.Flush();
            this.configuration.OnRunningEnvironmentModeSet -= this.OnRunningEnvironmentModeSet;
            this.configuration.UnInitialize();
        }

        /// <summary>
        /// Each simple Track method reads the CollectData setting on every call, so turning
        /// collection off takes effect at once; with a null client the item is dropped silently.
        /// </summary>
        public void TrackPageView(string pageName)
        {
            if (Properties.Settings.Default.CollectData)
                this.telemetryClient?.TrackPageView(pageName);
        }

        public void TrackEvent(string eventName, IDictionary<string, string> customProperties = null)
        {
            if (Properties.Settings.Default.CollectData)
                this.telemetryClient?.TrackEvent(eventName, customProperties);
        }

        /// <summary>
        /// Builds copies of the caller's dictionaries rather than editing them. Example: fileTypes
        /// {"A": 3} and measurementTypes {"B": 5} become metrics "A Files"=3 and "B
        /// Measurements"=5. fileTypes and measurementTypes must not be null, and an
        /// additionalMetrics key equal to a suffixed name throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        public void TrackEventByFileAndMeasurement(string eventName, IDictionary<string, double> fileTypes, IDictionary<string, double> measurementTypes, IDictionary<string, string> properties = null, IDictionary<string, double> additionalMetrics = null)
        {
            if (!Properties.Settings.Default.CollectData || this.telemetryClient == null)
                return;

            IDictionary<string, string> newProperies = new Dictionary<string, string>();
            IDictionary<string, double> newMetrics = new Dictionary<string, double>();

            if (properties != null)
            {
                foreach (var key in properties.Keys)
                    newProperies.Add(key, properties[key]);
            }

            // A caller-supplied Mode wins over the stored mode.
            if (!newProperies.ContainsKey("Mode"))
                newProperies.Add("Mode", mode);

            foreach (string key in fileTypes.Keys)
                newMetrics.Add(key + " Files", fileTypes[key]);

            foreach (string key in measurementTypes.Keys)
                newMetrics.Add(key + " Measurements", measurementTypes[key]);

            if (additionalMetrics != null)
            {
                foreach (string key in additionalMetrics.Keys)
                    newMetrics.Add(key, additionalMetrics[key]);
            }

            this.telemetryClient.TrackEvent(eventName, newProperies, newMetrics);
        }

        /// <summary>
        /// Same steps as TrackEventByFileAndMeasurement without the file metrics; measurementTypes
        /// must not be null.
        /// </summary>
        public void TrackEventByMeasurement(string eventName, IDictionary<string, double> measurementTypes, IDictionary<string, string> properties = null, IDictionary<string, double> additionalMetrics = null)
        {
            if (!Properties.Settings.Default.CollectData || this.telemetryClient == null)
                return;

            IDictionary<string, string> newProperies = new Dictionary<string, string>();
            IDictionary<string, double> newMetrics = new Dictionary<string, double>();

            if (properties != null)
            {
                foreach (var key in properties.Keys)
                    newProperies.Add(key, properties[key]);
            }

            if (!newProperies.ContainsKey("Mode"))
                newProperies.Add("Mode", mode);

            foreach (string key in measurementTypes.Keys)
                newMetrics.Add(key + " Measurements", measurementTypes[key]);

            if (additionalMetrics != null)
            {
                foreach (string key in additionalMetrics.Keys)
                    newMetrics.Add(key, additionalMetrics[key]);
            }

            this.telemetryClient.TrackEvent(eventName, newProperies, newMetrics);
        }

        public void TrackException(Exception exception, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
        {
            if (Properties.Settings.Default.CollectData)
                this.telemetryClient?.TrackException(exception, properties, metrics);
        }

        public void TrackRequest(string name, DateTimeOffset startTime, TimeSpan duration, string responseCode, bool success)
        {
            if (Properties.Settings.Default.CollectData)
                this.telemetryClient?.TrackRequest(name, startTime, duration, responseCode, success);
        }

        /// <summary>
        /// Not gated by CollectData, so items already queued are still sent.
        /// </summary>
        public void Flush()
        {
            this.telemetryClient?.Flush();
        }

        /// <summary>
        /// Returns the SHA-256 of the UTF-8 bytes as 64 lowercase hex characters, two per byte via
        /// "x2"; equal input gives an equal string, so hashed ids still group by user and machine.
        /// </summary>
        private static string ObfuscateData(string data)
        {
            using (var sha256 = SHA256.Create())
            {
                var inputBytes = Encoding.UTF8.GetBytes(data);
                var hashBytes = sha256.ComputeHash(inputBytes);

                var sb = new StringBuilder();
                foreach (var hashByte in hashBytes)
                    sb.Append(hashByte.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
