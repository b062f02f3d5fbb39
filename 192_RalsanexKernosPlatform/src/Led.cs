using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Define interface for applicative led
    /// </summary>
    public class Led : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Holds the single COM service instance shared by every led; disposing it releases the
        /// service for all of them at once.
        /// </summary>
        private ComObjectCriticalFinalizer SrvApplicativeLed;
        private ApplicativeLed passFail;
        private ApplicativeLed alarm;
        private ApplicativeLed history;
        private ApplicativeLed a1Alarm;
        private ApplicativeLed a2Running;
        private ApplicativeLed a3Injection;
        private ApplicativeLed measurementInProgress;

        /// <summary>
        /// Constructor
        /// </summary>
        public Led()
        {
            // Exactly one service is started, so only its own set of leds is created and the
            // others stay null; callers must check for null before use.
            if (Detection.Detection.IsFtb200v2Family())
            {
                StartLedF200Service();
            }
            else
            {
                StartLedHanmSrv();
            }

            // Created without a service on every model, so it exists even when neither service
            // could be opened.
            measurementInProgress = new ApplicativeLed();
            if (PlatformManifest.GetMdiName().StartsWith("FG-750"))
            {
                measurementInProgress.FgLedName = "Measurement in progress";
                // PassFail may be null here if the constructor order changes, so it is checked
                // before renaming.
                if (passFail != null) passFail.FgLedName = "Measurement status";
            }
        }

        /// <summary>
        /// Open the HanmSrv led service.
        /// </summary>
        private void StartLedHanmSrv()
        {
            //Prepare the applicative service
            ApplicativeLed.IApplicativeLed pComLed = null;

            // Passing false makes a missing registration return null instead of throwing, so an
            // unregistered service leaves the leds without a COM interface rather than failing
            // construction.
            Type appLedType = Type.GetTypeFromCLSID(new Guid("02139343-89E7-4960-A997-288016792C2D"), false);
            if (appLedType != null)
            {
                try
                {
                    SrvApplicativeLed = new ComObjectCriticalFinalizer(Activator.CreateInstance(appLedType));
                    // If the object does not implement the expected interface, the cast gives null
                    // and the leds are still built with a null interface.
                    pComLed = SrvApplicativeLed.ComObject as ApplicativeLed.IApplicativeLed;
                }
                catch (Exception ex)
                {
                    // Creation failures are only traced, so the Led object is always constructed
                    // even when the service is unavailable.
                    Trace.WriteLine(ex.ToString());
                }
            }

            // Only PassFail and Alarm exist on this service; History, A1Alarm, A2Running and
            // A3Injection stay null.
            passFail = new ApplicativeLed(pComLed, ApplicativeLed.LedID.PassFail);
            alarm = new ApplicativeLed(pComLed, ApplicativeLed.LedID.Alarm);
        }

        /// <summary>
        /// Open the F200 led service.
        /// </summary>
        private void StartLedF200Service()
        {
            ApplicativeLed.IF200ApplicativeLed pComLed = null;

            Type appLedType = Type.GetTypeFromCLSID(new Guid("E99DEBAD-CA5D-4EC9-ACC5-E6E88A4F0318"), false);
            if (appLedType != null)
            {
                try
                {
                    SrvApplicativeLed = new ComObjectCriticalFinalizer(Activator.CreateInstance(appLedType));
                    pComLed = SrvApplicativeLed.ComObject as ApplicativeLed.IF200ApplicativeLed;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }

            // This service has no Alarm led, so Alarm stays null on this family.
            passFail = new ApplicativeLed(pComLed, ApplicativeLed.LedID.PassFail);
            history = new ApplicativeLed(pComLed, ApplicativeLed.LedID.History);
            a1Alarm = new ApplicativeLed(pComLed, ApplicativeLed.LedID.A1Alarm);
            a2Running = new ApplicativeLed(pComLed, ApplicativeLed.LedID.A2Running);
            a3Injection = new ApplicativeLed(pComLed, ApplicativeLed.LedID.A3Injection);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Led()
        {
            // Passing true from the finalizer means the COM service is released here as well when
            // Dispose was never called.
            Dispose(true);
        }

        /// <summary>
        /// Free the resources used
        /// </summary>
        public void Dispose()
        {
            //Dispose of our managed and unmanaged ressources
            Dispose(true);
            //Tell the GC not to finalize because of this
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free the resources used
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The service object is disposed once, then every led's reference to it is cleared so
            // no led can call into a released COM object.
            if (disposing)
            {
                //The service install by Hanm can hang the danyg.exe, each time we close the form
                //it must be close with the ReleaseComObject, once is enough
                if (SrvApplicativeLed != null)
                {
                    SrvApplicativeLed.Dispose();
                }

                // Both interface references are cleared on PassFail because it is created by
                // either service.
                if (passFail != null) passFail.HanmSrvApplicativeLed = null;
                if (alarm != null) alarm.HanmSrvApplicativeLed = null;
                if (passFail != null) passFail.F200SrvApplicativeLed = null;
                if (history != null) history.F200SrvApplicativeLed = null;
                if (a1Alarm != null) a1Alarm.F200SrvApplicativeLed = null;
                if (a2Running != null) a2Running.F200SrvApplicativeLed = null;
                if (a3Injection != null) a3Injection.F200SrvApplicativeLed = null;
            }
        }

        /// <summary>
        /// Get the PassFail ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed PassFail
        {
            get { return passFail; }
        }

        /// <summary>
        /// Get the Alarm ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed Alarm
        {
            get { return alarm; }
        }

        /// <summary>
        /// Get the History ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed History
        {
            get { return history; }
        }

        /// <summary>
        /// Get the A1Alarm ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed A1Alarm
        {
            get { return a1Alarm; }
        }

        /// <summary>
        /// Get the A2Running ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed A2Running
        {
            get { return a2Running; }
        }

        /// <summary>
        /// Get the A3Injection ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed A3Injection
        {
            get { return a3Injection; }
        }

        /// <summary>
        /// Get the MeasurementInProgress ApplicativeLed of the application.
        /// </summary>
        public ApplicativeLed MeasurementInProgress
        {
            get { return measurementInProgress; }
        }
    }
}
