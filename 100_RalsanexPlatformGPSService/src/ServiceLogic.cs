using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;

using Microsoft.Win32;

using Ralsanex.Kernos.Platform.Detection;

using Ralsanex.Platform.GPS;

using System.Collections;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;

using System.Diagnostics;

namespace Ralsanex.Platform.GPS.Service
{
    public class ServiceLogic
    {
        /// <summary>
        /// The name of the IPC channel over which this service will listen for incoming connections
        /// from other applications
        /// </summary>
        const string IpcChannelName = "RalsanexGpsChannel";
        /// <summary>
        /// The name of the IPC channel object by which other applications will connect to this service
        /// </summary>
        const string IpcChannelObject = "RalsanexGpsObject";

        /// <summary>
        /// The time in seconds after which a NMEA frame data is considered out of sync
        /// </summary>
        private const double NmeaTimeout = 3;

        static Geocoordinate lastKnowPosition;

        static object lastKnowPositionLock;

        /// <summary>
        /// If Initialized to True, the thread will terminate the execution as soon as possible
        /// </summary>
        static volatile bool killSignal;

        /// <summary>
        /// The time in second after which the GPS communication will timeout in the process of detecting it
        /// </summary>
        const int DetectTimeout = 20;

        /// <summary>
        /// If mustDetect is different than zero, the service will stops the connection with the GPS and and tries to detect it again
        /// on a different serial port
        /// </summary>
        static int mustDetect;

        static GpsState gpsStatus;

        static object gpsStatusLock;

        /// <summary>
        /// Contains the list of the com ports that should not be used during the plarform detection process
        /// </summary>
        List<string> excludedComPorts;

        SerialPort gpsPort;

        //It monitors the Regisry key of the GPS
        ManagementEventWatcher registryWatcher;

        ManualResetEvent gpsMonitoringExited;

        private volatile bool suspendState; //Synchronized by other Thread (during the OnPause of the service) so must be volatile

        const int WaitBeforeDetection = 2000;

        public ServiceLogic()
        {
            lastKnowPositionLock = new object();
            gpsStatusLock = new object();

            ResetValues();

            this.excludedComPorts = new List<string>();

            Detection plDetector = new Detection();
            PlatformManifest plInfo;
            try
            {
                plInfo = plDetector.GetPlatform();
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(ProjectInstaller.ServiceName, "Unable to detect the platform type. " + ex.Message, EventLogEntryType.Error);
                plInfo = null;
            }

            if (plInfo != null)
            {
                switch (plInfo.ModelName.ToUpper())
                {
                    case "FTB-1":
                        this.excludedComPorts.Add("COM1");
                        break;
                    case "FTB-200V2":
                        this.excludedComPorts.Add("COM1");
                        this.excludedComPorts.Add("COM2");
                        break;
                    case "FTB-500":
                        this.excludedComPorts.Add("COM1");
                        this.excludedComPorts.Add("COM2");
                        this.excludedComPorts.Add("COM3");
                        this.excludedComPorts.Add("COM4");
                        break;
                    default:
                        break;
                }
            }
        }

        public static Geocoordinate LastKnowPosition
        {
            get
            {
                Geocoordinate toReturn;
                lock (lastKnowPositionLock)
                {
                    if (lastKnowPosition != null)
                    {
                        toReturn = (Geocoordinate)lastKnowPosition.Clone();
                    }
                    else
                    {
                        toReturn = null;
                    }
                }

                return toReturn;
            }
        }

        public static GpsState GpsStatus
        {
            get
            {
                lock (gpsStatusLock)
                    return gpsStatus;
            }
        }

        internal static bool KillSignal
        {
            get
            {
                return killSignal;
            }
        }

        public void StartService()
        {
            ResetValues();

            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            string errorMsg;

            try
            {
                RegistryAccess.CreateConfigurationSubKey();
            }
            catch (Exception)
            {
                if (!EventLog.SourceExists(ProjectInstaller.ServiceName))
                {
                    EventLog.CreateEventSource(ProjectInstaller.ServiceName, "System");
                }
                errorMsg = "Unable to create the registry entries.";
                EventLog.WriteEntry(ProjectInstaller.ServiceName, errorMsg, System.Diagnostics.EventLogEntryType.Error);
                throw new Exception(errorMsg);
            }

            lastKnowPosition = RegistryAccess.GetSavedPosition();

            //Initialize the IPC channel
            IDictionary props = new Hashtable();
            props["portName"] = IpcChannelName;
            props["name"] = IpcChannelName;
            props["exclusiveAddressUse"] = false;
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount account = sid.Translate(typeof(NTAccount)) as NTAccount;
            props["authorizedGroup"] = account.ToString();//Some of the account name can only be setup in another language.
            IpcChannel channel = new IpcChannel(props, null, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(ServiceMethods), IpcChannelObject, WellKnownObjectMode.Singleton);
            IGps client = (IGps)Activator.GetObject(typeof(IGps), "ipc://RalsanexGpsChannel/RalsanexGpsObject");
            ILease clientLease = (client as MarshalByRefObject).GetLifetimeService() as ILease;
            if (clientLease != null) clientLease.Renew(TimeSpan.FromDays(365));


            //Initialize the thread that will monitor the GPS
            gpsMonitoringExited = new ManualResetEvent(false);
            Thread gpsMonitoring = new Thread(new ThreadStart(this.GpsMonitoring));
            gpsMonitoring.CurrentCulture = new CultureInfo("en-US");
            gpsMonitoring.IsBackground = true;
            gpsMonitoring.Start();

            EventLog.WriteEntry(ProjectInstaller.ServiceName, "Service started successfully.", EventLogEntryType.Information);
        }

        private void ResetValues()
        {
            this.gpsPort = null;

            killSignal = false;
            this.suspendState = false;
            lastKnowPosition = null;
            mustDetect = 0;

            gpsStatus = GpsState.GpsNotDetected;
        }

        public void StopService()
        {
            this.SavePosition();

            //Close the IPC channel
            try
            {
                IChannel channel = ChannelServices.GetChannel(IpcChannelName);
                ChannelServices.UnregisterChannel(channel);
            }
            catch (Exception ex)
            {
                string assemblyName = Assembly.GetExecutingAssembly().FullName;
                if (!EventLog.SourceExists(assemblyName))
                {
                    EventLog.CreateEventSource(assemblyName, "System");
                }
                EventLog.WriteEntry(assemblyName, String.Format("Unable to unregister the channel. Error: {0}", ex.Message), EventLogEntryType.Error);
            }

            //Release reference to the registry watcher
            this.UnsubscribeToRegeristryChange();

            //Unsubscribe to power mode change only if the service started as console
            if (ConsoleHelper.IsConsoleMode)
            {
                SystemEvents.PowerModeChanged -= this.SystemEvents_PowerModeChanged;
            }

            //Terminate the looping thread
            killSignal = true;
            this.gpsMonitoringExited.WaitOne();

            EventLog.WriteEntry(ProjectInstaller.ServiceName, "Service stopped successfully.", EventLogEntryType.Information);
        }

        public void ShutdownService()
        {
            this.SavePosition();

            //Terminate the looping thread
            killSignal = true;
            EventLog.WriteEntry(ProjectInstaller.ServiceName, "Service shutdown successfully.", EventLogEntryType.Information);
        }

        public void PrepareForSuspend()
        {
            suspendState = true; //Ask the avtive Thread to stop the GPS Communication

            this.SavePosition();
            EventLog.WriteEntry(ProjectInstaller.ServiceName, "Service entered susped mode.", EventLogEntryType.Information);
        }

        public void PrepareforResume()
        {
            this.suspendState = false; //Ask the Thread to start the communication again

            Interlocked.Exchange(ref mustDetect, 1);
            EventLog.WriteEntry(ProjectInstaller.ServiceName, "Service resumed from susped.", EventLogEntryType.Information);
        }

        /// <summary>
        /// Force a new detection of the GPS
        /// </summary>
        internal static void ForceDetection()
        {
            Interlocked.Exchange(ref mustDetect, 1);
        }

        /// <summary>
        /// Saves the current position in the registry of the machine
        /// </summary>
        private void SavePosition()
        {
            //lock the lastKnowPosition so that the Thread that monitor the GPS can't change it while we clone it
            Geocoordinate coordinate = null;
            lock (lastKnowPositionLock)
            {
                if (lastKnowPosition != null)
                {
                    coordinate = (Geocoordinate)lastKnowPosition.Clone();
                }
            }

            if (coordinate != null)
                RegistryAccess.SavePosition(coordinate);
        }

        /// <summary>
        /// Subscribe to the GPS serial registry key change events (so we can reload the COMPort as soon as it changes)
        /// </summary>
        private void SubscribeToRegeristryChange()
        {
            // Mono has no WMI (System.Management throws NotImplementedException): there the key is not watched.
            if (Type.GetType("Mono.Runtime") != null)
                return;
            WqlEventQuery query = new WqlEventQuery(
                   string.Format("SELECT * FROM RegistryKeyChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND (KeyPath = '{0}')", SerialDetection.SerialComRegKey.Replace(@"\", @"\\")));


            registryWatcher = new ManagementEventWatcher();
            registryWatcher.Query = query;
            registryWatcher.Query.QueryLanguage = "WQL";
            registryWatcher.Scope.Path.NamespacePath = @"root\default";
            registryWatcher.EventArrived += this.RegistryWatcher_EventArrived;
        }

        /// <summary>
        /// Stops the registry watcher and release it
        /// </summary>
        private void UnsubscribeToRegeristryChange()
        {
            if (this.registryWatcher != null)
            {
                registryWatcher.Stop();
                registryWatcher.EventArrived -= this.RegistryWatcher_EventArrived;
                registryWatcher = null;
            }
        }

        /// <summary>
        /// Called when the GPS registry address is changed
        /// </summary>
        void RegistryWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            /*
            * Signals the thread to perform the new GPS detection
            */
            Interlocked.Exchange(ref mustDetect, 1);
        }

        /// <summary>
        /// Called when the underling os changes power mode (e.g. resume/suspend)
        /// This method is only subscribed by the service while application running as a console app (not service).
        /// In the service mode this change is send as an OnPowerEvent directive from the service control
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            ConsoleHelper.WriteLine(e.Mode.ToString());
            switch (e.Mode)
            {
                case PowerModes.Suspend:
                    this.PrepareForSuspend();
                    break;
                case PowerModes.Resume:
                    this.PrepareforResume();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// This is the main method that is executed in a separate thread. It reads the port looking for NMEA data, send the data recognaized as NMEA to the client app
        /// and detects the port that is connected to the GPS
        /// </summary>
        void GpsMonitoring()
        {
            string gpsData = String.Empty;
            mustDetect = 1;

            SerialDetection gps = new SerialDetection();
            DateTime lastTickDate = DateTime.Now;

            this.SubscribeToRegeristryChange();

            if (ConsoleHelper.IsConsoleMode)
            {
                SystemEvents.PowerModeChanged += this.SystemEvents_PowerModeChanged;
            }


            Geocoordinate coordinates = new Geocoordinate(0, 0);

            NMEA.Reset();

            if (this.registryWatcher != null)
                this.registryWatcher.Start();

            int threadWaitMs = 100;

            while (!killSignal)
            {
                /*
                 * On suspend or on a new detection request, release the current port so that it is detected again
                 */
                if ((gpsPort != null) && (suspendState || Interlocked.CompareExchange(ref mustDetect, 0, 0) != 0))
                {
                    if (gpsPort.IsOpen)
                        gpsPort.Close();
                    gpsPort.Dispose();
                    gpsPort = null;
                    NMEA.Reset();
                    threadWaitMs = 100;
                    lock (gpsStatusLock)
                        gpsStatus = GpsState.GpsNotDetected;
                }

                /*
                 * If the port is not detected yet or must be re-detected we start again the detection
                 */
                if ((gpsPort == null) && !suspendState && Interlocked.CompareExchange(ref mustDetect, 0, -1) == 1)
                {
                    /*
                     * The call to hapi detection is incapsulate by setting mustDetect to 0 and then sleeping a little,
                     * This way if the user pull out the USB cable and then putted it in again the serial registry key will be
                     * changed an mustDetect will be set to -1. 
                     * If the user has pulled out the USB cable and put it in again very quickly, then the write operation to the registry
                     * has not happen before we start the detection process.
                     * And so the registry update will reset the mustDetect value from 0 to -1.
                     * This way we block detection in this situation and wait for the registry operation to happen.
                     * But hapi will remain. Indeed hapi chenges the serial port list upon disconnection of an usb com, but in silente mode,
                     * wothout putting in the registry the list of serial com. and so no register operation will be called.
                     * This situation have to be adressed separately.
                     * */
                    Interlocked.Exchange(ref mustDetect, 0);
                    Thread.Sleep(WaitBeforeDetection);

                    gpsPort = gps.DetectGPS(new TimeSpan(0, 0, DetectTimeout), this.excludedComPorts);
                }

                try
                {
                    gpsData = String.Empty;
                    if (gpsPort != null)
                    {
                        if (gpsPort.IsOpen)
                        {
                            gpsData = gpsPort.ReadLine();
                        }
                        else
                        {
                            gpsPort.Open();

                            threadWaitMs = 0;
                            lock (gpsStatusLock)
                                gpsStatus = GpsState.Searching;
                        }
                    }
                }
                catch (Exception ex)
                {
                    threadWaitMs = 100;

                    ConsoleHelper.WriteLine(ex.ToString());

                    lock (gpsStatusLock)
                        gpsStatus = GpsState.GpsNotDetected;

                    if (gpsPort != null)
                    {
                        if (gpsPort.IsOpen)
                            gpsPort.Close();

                        gpsPort.Dispose();
                    }

                    gpsPort = null;

                    NMEA.Reset();

                    if (!(ex is IOException) && !(ex is System.TimeoutException) && !(ex is System.ApplicationException))
                    {
                        ConsoleHelper.WriteLine(ex.ToString());
                        Interlocked.Exchange(ref mustDetect, 1);
                    }
                }

                if (gpsData != String.Empty)
                {
                    ConsoleHelper.WriteLine(gpsData); //sent to the console if present
                }


                // parse the bytes read from the serial port
                object gpsObject = NMEA.DecodeNMEASentence(gpsData);

                NMEA.GGAData gga = gpsObject as NMEA.GGAData;
                NMEA.RMCData rmc = gpsObject as NMEA.RMCData;

                if (gga != null)
                {
                    ConsoleHelper.WriteLine("GGA Received");

                    lastTickDate = DateTime.Now; //reset the timestamp of the last NMEA frame

                    coordinates.UpdateCoordinates(gga.Latitude, gga.Longitude, gga.Altitude, gga.FixQuality, gga.NumberOfSatellites, gga.TimeStamp);

                    if (NMEA.IsCompleted)
                    {
                        lock (gpsStatusLock)
                            gpsStatus = GpsState.ReceicingCoordinates;

                        lock (lastKnowPositionLock)
                        {
                            lastKnowPosition = (Geocoordinate)coordinates.Clone();
                        }

                        ConsoleHelper.WriteLine(coordinates.ToString());
                    }
                }

                if (rmc != null)
                {
                    ConsoleHelper.WriteLine("RMC Received");

                    lastTickDate = DateTime.Now; //reset the timestamp of the last NMEA frame

                    coordinates.UpdateCoordinates(rmc.Latitude, rmc.Longitude, rmc.Speed, rmc.TrackAngle, rmc.SatelliteTimeStamp, rmc.TimeStamp);

                    if (NMEA.IsCompleted)
                    {
                        lock (gpsStatusLock)
                            gpsStatus = GpsState.ReceicingCoordinates;

                        lock (lastKnowPositionLock)
                        {
                            lastKnowPosition = (Geocoordinate)coordinates.Clone();
                        }

                        ConsoleHelper.WriteLine(coordinates.ToString());
                    }
                }

                if (DateTime.Now.Subtract(lastTickDate).TotalSeconds > NmeaTimeout)
                {
                    lock (gpsStatusLock)
                    {
                        if (gpsStatus == GpsState.ReceicingCoordinates)
                        {
                            NMEA.Reset();
                            gpsStatus = GpsState.Searching;
                        }
                    }
                }

                Thread.Sleep(threadWaitMs);
            }

            if (gpsPort != null)
            {
                if (gpsPort.IsOpen)
                    gpsPort.Close();
                gpsPort.Dispose();
                gpsPort = null;
            }

            this.gpsMonitoringExited.Set();
        }

    }
}
