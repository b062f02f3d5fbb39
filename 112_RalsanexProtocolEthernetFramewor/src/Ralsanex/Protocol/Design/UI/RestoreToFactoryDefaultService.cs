/*
 * Runs a restore to factory defaults through an injected instrument services model provider.
 * ConnectModels, implemented explicitly, must supply the provider first; it sets IsConnected, and
 * DisconnectModels clears both. RestoreToFactoryDefault raises Started and delegates to the
 * provider. If anything throws, including the connection check, it rolls back test configuration 0
 * when a provider is present and then rethrows. Completed is raised from the finally block on
 * every path.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Design.UI
{
    public class RestoreToFactoryDefaultService : IRestoreToFactoryDefaultService, 
                                                    IRestoreToFactoryDefaultProcessorDependenciesController
    {
        /// <summary>
        /// A null services provider throws here, so Services is never null after construction.
        /// </summary>
        public RestoreToFactoryDefaultService(ICommonServicesProvider servicesProvider)
        {
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            Services = servicesProvider;
        }

        #region IRestoreToFactoryDefaultService points methods implementation

        public void RestoreToFactoryDefault()
        {
            try
            {                
                // Checked inside the try, so a missing connection also takes the catch path and
                // still raises Completed; Dependency is null in that case, so no rollback runs.
                Guard.ThrowIfFalse(IsConnected, new Exception("Models are not connected."));

                // Started is raised only after the connection check passes.
                OnRestoreToFactoryDefaultStarted(EventArgs.Empty);

                Dependency.RestoreToFactoryDefault();                
            } 
            catch (Exception )
            {
                Trace.WriteLine("=========================================");
                Trace.WriteLine("RestoreToFactoryDefault operation failed with exception.");
                Trace.WriteLine("RollBackTestConfiguration started.");

                // Dependency is set only together with IsConnected, so it is null exactly when the
                // connection check failed.
                if (Dependency != null)
                {
                    // Rolls back with test number 0, as the provider's RollBackTestConfiguration
                    // takes a numbered test.
                    Dependency.RollBackTestConfiguration(0);
                }

                Trace.WriteLine("RollBackTestConfiguration completed.");
                Trace.WriteLine("=========================================");

                // A bare throw keeps the original stack trace; the finally block still raises
                // Completed before the exception leaves the method.
                throw;
            }
            finally
            {
                // Fires on success and failure alike, and fires without a preceding Started when
                // the connection check failed.
                OnRestoreToFactoryDefaultCompleted(EventArgs.Empty);
            }
        }

        public event EventHandler RestoreToFactoryDefaultStarted;
        public event EventHandler RestoreToFactoryDefaultCompleted;

        #endregion

        #region Event triggering methods

        private void OnRestoreToFactoryDefaultStarted(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list, even if the last subscriber unsubscribes in between.
            EventHandler handler = RestoreToFactoryDefaultStarted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRestoreToFactoryDefaultCompleted(EventArgs e)
        {
            // Same local-copy pattern as the Started raiser.
            EventHandler handler = RestoreToFactoryDefaultCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region IDbModelProcessorDependenciesController implementation

        /// <summary>
        /// Explicit implementation, callable only through the controller interface. Connecting
        /// twice throws, so DisconnectModels must run before reconnecting.
        /// </summary>
        void IDbModelProcessorDependenciesController<IProtocolInstrumentServicesModelProvider>.ConnectModels(IProtocolInstrumentServicesModelProvider dependencies)
        {
            Guard.ThrowIfParamNull(dependencies, "dependencies");
            Guard.ThrowIfTrue(IsConnected, new ApplicationException("Models should not be already connected !!!"));

            Dependency = dependencies;
            IsConnected = true;
        }

        void IDbModelProcessorDependenciesController<IProtocolInstrumentServicesModelProvider>.DisconnectModels()
        {
            // Disconnecting without a prior connect throws; otherwise the provider reference is
            // dropped.
            Guard.ThrowIfFalse(IsConnected, new ApplicationException("Models should be connected !!!"));
            Dependency = null;
            IsConnected = false;
        }



        #endregion

        /// <summary>
        /// Private setter, so only ConnectModels and DisconnectModels change the connection state.
        /// </summary>
        public bool IsConnected { get; private set; }

        private IProtocolInstrumentServicesModelProvider Dependency { get; set; }

        private ICommonServicesProvider Services { get; set; }
    }
}
