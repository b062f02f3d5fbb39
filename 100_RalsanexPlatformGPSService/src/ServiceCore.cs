using System.ServiceProcess;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// Defines the service layer of the GPS platform. This layer is responsible
    /// for managing the GPS device, tracking applications, and passing requests
    /// from applications to the device.
    /// </summary>
    public class ServiceCore : ServiceBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Logic performed by the service.
        /// </summary>
        private ServiceLogic serviceLogic;

        /// <summary>
        /// Main service
        /// </summary>
        public ServiceCore()
            : base()
        {
            // Sets ServiceName, which must stay equal to ProjectInstaller.ServiceName. It also
            // enables the shutdown and power callbacks below.
            InitializeComponent();

            // By initializing to false, it can be defined at run-time by the
            // console host.
            ConsoleHelper.IsConsoleMode = false;

            // Created once per ServiceCore, before any callback runs, and shared by the start,
            // stop, shutdown and power handlers.
            serviceLogic = new ServiceLogic();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // ServiceCore
            // 
            this.AutoLog = false;
            this.CanHandlePowerEvent = true;
            this.CanShutdown = true;
            this.ServiceName = "RalsanexGpsService";
        }

        #endregion


        #region Service Events

        /// <summary>
        /// Start the service
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // An exception from StartService leaves OnStart, so the SCM reports that the start
            // failed.
            serviceLogic.StartService();
            base.OnStart(args);
        }

        /// <summary>
        /// Stop the service
        /// </summary>
        protected override void OnStop()
        {
            serviceLogic.StopService();
            base.OnStop();
        }

        /// <summary>
        /// Perform shutdown operations (cleanly).
        /// </summary>
        protected override void OnShutdown()
        {
            // Called only because CanShutdown is true. It uses the same stop path as OnStop.
            serviceLogic.StopService();
            base.OnShutdown();
        }

        /// <summary>
        /// Override to support notifying the service that the system's power status has changed.
        /// </summary>
        /// <param name="powerStatus"></param>
        /// <returns></returns>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            // Called only because CanHandlePowerEvent is true. Only the suspend query, its cancel and
            // the resume after a suspend reach ServiceLogic; all other statuses are ignored.
            switch (powerStatus)
            {
                // Enter Suspend
                case PowerBroadcastStatus.QuerySuspend:
                    // QuerySuspend arrives before the system suspends, so ServiceLogic gets to act
                    // while the service is still running.
                    serviceLogic.PrepareForSuspend();
                    break;

                // Resume from Suspend (Success), or a suspend that was queried and then canceled
                case PowerBroadcastStatus.ResumeSuspend:
                case PowerBroadcastStatus.QuerySuspendFailed:
                    serviceLogic.PrepareforResume();
                    break;

                // Not yet supported
                case PowerBroadcastStatus.Suspend:                      // System has suspended operation.
                case PowerBroadcastStatus.BatteryLow:                   // Battery power is low.
                case PowerBroadcastStatus.PowerStatusChange:            // Power status has changed.
                case PowerBroadcastStatus.OemEvent:                     // OEM-defined event occurred.
                case PowerBroadcastStatus.ResumeAutomatic:              // Resumption from suspension is automatic.
                case PowerBroadcastStatus.ResumeCritical:               // Resumption after critical suspension.
                default:
                    break;
            }
            // Let the system deal with the energy policy
            return base.OnPowerEvent(powerStatus);
        }
        #endregion
    }
}
