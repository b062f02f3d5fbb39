/*
 * Passes trial requests to a proxy. When the service replies with a GenericFault, the fault is
 * turned into the exception that ExceptionManager builds for it and rethrown. Initialize only logs
 * its errors. Dispose does nothing, so the proxy is never released by this class.
 */
namespace Ralsanex.Platform.Client.Trial
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using Ralsanex.Platform.Definitions.Trial;
    using Ralsanex.Platform.Wcf;
    using Ralsanex.Platform.Wcf.Trial;

    /// <summary>
    /// Trial process client class.
    /// </summary>
    internal class Trial : ClientBase, ITrial, IDisposable
    {
        private TrialProxy Proxy;

        public Trial()
        {
            this.Proxy = new TrialProxy();
        }

        public override void Initialize()
        {
            try
            {
                this.Proxy.Initialize();
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Ralsanex.Platform.Client", " --- " + Process.GetCurrentProcess().ProcessName + " ---\n\n" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        public TrialInformation GetTrialInformation(int identifier)
        {
            // Stays null only if the proxy itself returns null, since every exception leaves the
            // method.
            TrialInformation result = null;
            try
            {
                result = this.Proxy.GetTrialInformation(identifier);
            }
            catch (FaultException<GenericFault> ex)
            {
                // Only faults carrying a GenericFault detail are converted; other exceptions, such
                // as communication errors, pass up unchanged.
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
            return result;
        }

        public void StartTrial(int identifier, TimeSpan duration)
        {
            try
            {
                this.Proxy.StartTrial(identifier, duration);
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        public void SetTrial(byte[] key)
        {
            try
            {
                // The key bytes are handed over without any check here.
                this.Proxy.SetTrial(key);
            }
            catch (FaultException<GenericFault> ex)
            {
                throw ExceptionManager<GenericFault>.GetException(ex);
            }
        }

        /// <summary>
        /// Empty, so disposing leaves the proxy as it was.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
