using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO.Ports;
using System.ServiceProcess;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// Handles installing and uninstalling the Service layer.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <value>The name of the service.</value>
        public static string ServiceName
        {
            // The service is registered under this name, and the event log entries below use it as
            // their source. Keep it equal to the ServiceName set in ServiceCore.
            get { return serviceName; }
        }

        /// <summary>
        /// Default name of the service.
        /// </summary>
        private static readonly string serviceName = "RalsanexGpsService";

        /// <summary>
        /// Used to wait the specified timeout
        /// </summary>
        private const int StartStopTimeout = 10;


        #region Object Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.ServiceProcess.ServiceInstaller GpsServiceInstaller;

        /// <summary>
        /// LocalSystem needs no credentials, so Username and Password stay null.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        
        /// <summary>
        /// This provides access to the ProjectInstaller.
        /// </summary>
        public ProjectInstaller()
            : base()
        {
            // This call is required by the Designer.
            InitializeComponent();

            // The service name is defined dynamically, there is no working way defined in the
            // designer for a custom action. So for the moment do it here.
            this.GpsServiceInstaller.ServiceName = serviceName;

        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GpsServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            // 
            // GpsServiceInstaller
            // 
            this.GpsServiceInstaller.Description = "Provide GPS realtime and offline positioning for applications.";
            this.GpsServiceInstaller.DisplayName = "Ralsanex GPS Service";
            this.GpsServiceInstaller.ServiceName = "Defined at runtime";
            this.GpsServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.GpsServiceInstaller, this.serviceProcessInstaller });

        }

        /// <summary>
        /// Handles after the service is installed by starting the service
        /// and recording it in the EventLog.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnAfterInstall(IDictionary savedState)
        {
            // The service was registered in the SCM, so it should be able
            // to be started immediately.
            using (ServiceController sc = new ServiceController(GpsServiceInstaller.ServiceName))
            {
                // The SCM entry exists by now. If the service is not Running within StartStopTimeout
                // seconds (10), WaitForStatus throws a TimeoutException out of this method, and the
                // log entry below is not written.
                sc.Start();

                // Wait for service to start
                sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, StartStopTimeout));
            }

            EventLog.WriteEntry(ServiceName, "Service was installed successully.",
                EventLogEntryType.Information);

            // The base call comes last, so AfterInstall handlers on this installer see a running
            // service.
            base.OnAfterInstall(savedState);
        }

        /// <summary>
        /// Handles before the service is uninstalled by stopping the service.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            // Service must be stopped first...
            using (ServiceController sc = new ServiceController(GpsServiceInstaller.ServiceName))
            {
                // The service must be stopped before its SCM entry is removed. Stop throws
                // InvalidOperationException when the service cannot be stopped, which ends the
                // uninstall here.
                if (sc.Status != ServiceControllerStatus.Stopped)
                {
                    sc.Stop();

                    // Wait for service to stop
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, StartStopTimeout));
                }
            }

            // Removal starts only after the service has stopped or the 10-second wait has thrown.
            base.OnBeforeUninstall(savedState);
        }

        /// <summary>
        /// Handles after the service is uninstall by recording it in the EventLog.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void OnAfterUninstall(IDictionary savedState)
        {
            EventLog.WriteEntry(ServiceName, "Service was uninstalled successully.",
                EventLogEntryType.Information);
            
            base.OnAfterUninstall(savedState);
        }
    
        #endregion
    }
}
