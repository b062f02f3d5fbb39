/*
 * Tracks the availability of the remote scenario from three model objects and tells registered
 * listeners when it changes. RscViewConfiguration supplies the DTS and remote status,
 * RscViewStatistic the connection status and remote connection type, and RscThirdPartyStatistic
 * the third-party connection status. Each handler compares the incoming values with the cached
 * properties, updates them, and calls NotifyListeners at most once per update, and only if
 * something changed. The two statistic handlers also keep a director exclusivity in step with the
 * connections: it is set while either connection is up and removed once both are down. The
 * organization ID passed along comes from the selection unit info, which is delivered instantly
 * and cleared when the models disconnect.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class DbScenarioManagerAvailibilityCriteriaMonitoringProcessor : DbBaseObjectModelObjectProcessor<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider>, IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor, IScenarioManagerAvailibilityCriteriaListenerRegistration
    {
        #region Private members

        /// <summary>
        /// Registered listeners. The list also serves as the lock for adding, removing and
        /// notifying, so a registration never overlaps a notification running on another thread.
        /// </summary>
        private readonly IList<IScenarioManagerAvailibilityCriteriaChangeListener> m_listeners = new List<IScenarioManagerAvailibilityCriteriaChangeListener>();
        /// <summary>
        /// Serializes the notify step of the three model handlers, so at most one of them calls
        /// NotifyListeners at a time.
        /// </summary>
        private readonly object m_notifyLock = new object();

        #endregion

        #region Constructor

        public DbScenarioManagerAvailibilityCriteriaMonitoringProcessor(IModelDistributionManagerFactory modelDistributionManager, IInvokable invokable)
            : base(modelDistributionManager, invokable)
        {
            // Starts at None, like the boolean properties that start at false, so the first
            // statistic with any other connection type counts as a change and notifies.
            RemoteConnectionType = ERemoteConnectionType.ERemoteConnectionTypeNone;
        }

        #endregion

        #region IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor Members

        /// <summary>
        /// Cached from RscViewStatistic. The third-party handler also ORs it with its own status to
        /// decide exclusivity.
        /// </summary>
        public bool ConnectionStatus { get; private set; } // [PSR_3393]

        public bool DtsStatus { get; private set; } // [PSR_3393]

        public bool RemoteStatus { get; private set; } // [PSR_3393]

        public ERemoteConnectionType RemoteConnectionType { get; private set; } // [PSR_3406]

        public bool ThirdPartyConnectionStatus { get; private set; }

        #endregion

        #region IScenarioManagerAvailibilityCriteriaListenerRegistration Members

        /// <summary>
        /// Adding a listener that is already in the list throws InvalidOperationException, so a
        /// listener is never called twice for one change.
        /// </summary>
        void IScenarioManagerAvailibilityCriteriaListenerRegistration.RegisterAvailibilityCriteriaChangeListener(IScenarioManagerAvailibilityCriteriaChangeListener listener)
        {
            Guard.ThrowIfTrue(m_listeners.Contains(listener), new InvalidOperationException("Listener already registered."));
            lock (m_listeners)
            {
                m_listeners.Add(listener);
            }
        }

        /// <summary>
        /// Removing a listener that is not registered throws InvalidOperationException rather than
        /// being ignored.
        /// </summary>
        void IScenarioManagerAvailibilityCriteriaListenerRegistration.UnregisterAvailibilityCriteriaChangeListener(IScenarioManagerAvailibilityCriteriaChangeListener listener)
        {
            Guard.ThrowIfFalse(m_listeners.Contains(listener), new InvalidOperationException("Listener not in registered."));

            lock (m_listeners)
            {
                m_listeners.Remove(listener);
            }
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// True after SetExclusiveDirector and false after RemoveExclusivity.
        /// EvaluateExclusiveDirector uses it so that Set and Remove always alternate and neither is
        /// sent twice in a row.
        /// </summary>
        protected bool IsDirectorExclusive { get; private set; }

        /// <summary>
        /// Filled by OnSelectionUnitInfoHandler and passed to both SetExclusiveDirector and
        /// RemoveExclusivity.
        /// </summary>
        protected OrganizationID DirectorOrganizationID { get; set; }

        [CoverageExcludeAttribute]
        protected sealed override void OnRegisterBaseObjectForNotification()
        {
            // Mandatory to access organization ID
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SelectionUnitInfoID).
                At(DeliveryRate.Instant).To(OnSelectionUnitInfoHandler));

            // Each of the three models has its own handler. All of them cast the object they
            // receive and ignore it if it is of another type.
            RegisterBaseObjectForNotification(ModelProvider.RscViewConfigurationModel, OnRscViewConfigurationChanged);
            RegisterBaseObjectForNotification(ModelProvider.RscViewStatisticModel, OnRscViewStatisticChanged);
            RegisterBaseObjectForNotification(ModelProvider.RscThirdPartyStatisticModel, OnRscThirdPartyStatisticChanged);
        }

        protected sealed override void OnAppDisconnectModels()
        {
            // Dropping the organization ID on disconnect means a later exclusivity call made
            // before new selection unit info arrives passes null.
            DirectorOrganizationID = null;
        }

        private void OnSelectionUnitInfoHandler(IModelID id, IDbObject data)
        {
            var selectionUnitInfo = data as IDbSelectionUnitInfo;
            if (selectionUnitInfo != null)
            {
                DirectorOrganizationID = selectionUnitInfo.OrganizationID.Value;
            }
        }

        private void OnRscViewConfigurationChanged(IBaseObject baseObject)
        {
            var rscViewConfiguration = baseObject as IRscViewConfiguration;
            if (rscViewConfiguration != null)
            {
                // Check whether DTS or remote status in RscViewConfiguration is changed and then notify listerners
                var shouldInvokeListener = false;

                // Example: DTS goes from false to true while remote stays true. Only the first
                // check fires, and one notification is sent. If both change, there is still only
                // one notification.
                var dtsStatus = rscViewConfiguration.DTSStatus;
                if (DtsStatus != dtsStatus)
                {
                    DtsStatus = dtsStatus;
                    shouldInvokeListener = true;
                }

                var remoteStatus = rscViewConfiguration.RemoteStatus;
                if (RemoteStatus != remoteStatus)
                {
                    RemoteStatus = remoteStatus;
                    shouldInvokeListener = true;
                }

                // The change check and the notification both run under the lock, so handlers on
                // different threads deliver their notifications one after another.
                lock (m_notifyLock)
                {
                    if (shouldInvokeListener)
                    {
                        NotifyListeners();
                    }
                }
            }
        }

        private void OnRscViewStatisticChanged(IBaseObject baseObject)
        {
            var rscViewStatistic = baseObject as IRscViewStatistic;
            if (rscViewStatistic != null)
            {
                // Check whether RemoteConnectionType in RscViewStatistic is changed and then notify listerners
                var shouldInvokeListener = false;

                // Example: the view connection drops while the third-party link is up. The OR is
                // still true, so exclusivity stays. ConnectionStatus changes, so listeners are
                // notified.
                var connectionStatus = rscViewStatistic.ConnectionStatus;
                // Exclusivity is evaluated on every update, before the change check, and is kept
                // while the third-party connection is still up. The IsDirectorExclusive flag
                // prevents a repeated Set or Remove.
                EvaluateExclusiveDirector(connectionStatus || ThirdPartyConnectionStatus);

                if (ConnectionStatus != connectionStatus)
                {
                    ConnectionStatus = connectionStatus;
                    shouldInvokeListener = true;
                }

                // A changed connection type alone is enough to notify, even when ConnectionStatus
                // is unchanged.
                var remoteConnectionType = rscViewStatistic.RemoteConnectionType;
                if (RemoteConnectionType != remoteConnectionType)
                {
                    RemoteConnectionType = remoteConnectionType;
                    shouldInvokeListener = true;
                }

                lock (m_notifyLock)
                {
                    if (shouldInvokeListener)
                    {
                        NotifyListeners();
                    }
                }
            }
        }

        private void OnRscThirdPartyStatisticChanged(IBaseObject baseObject)
        {
            var rscViewStatistic = baseObject as IRscThirdPartyStatistic;
            if (rscViewStatistic != null)
            {
                var shouldInvokeListener = false;

                // The new third-party status is ORed with the cached view connection status.
                // Exclusivity is removed only when both are down.
                var thirdPartyConnectionStatus = rscViewStatistic.ThirdPartyConnectionStatus;
                // Shares the IsDirectorExclusive flag with the view statistic handler, so
                // exclusivity is kept while the remote view connection is still up.
                EvaluateExclusiveDirector(thirdPartyConnectionStatus || ConnectionStatus);

                if (ThirdPartyConnectionStatus != thirdPartyConnectionStatus)
                {
                    ThirdPartyConnectionStatus = thirdPartyConnectionStatus;
                    shouldInvokeListener = true;
                }

                lock (m_notifyLock)
                {
                    if (shouldInvokeListener)
                    {
                        NotifyListeners();
                    }
                }
            }
        }

        #endregion

        #region NotifyListeners

        /// <summary>
        /// Does nothing while the models are disconnected. Listeners receive this processor and
        /// read the current property values from it.
        /// </summary>
        private void NotifyListeners()
        {
            lock (m_listeners)
            {
                if (!IsModelsConnected)
                {
                    return;
                }

                // Iterates a snapshot. Because the lock can be taken again on the same thread, a
                // listener may register or unregister from inside its callback without disturbing
                // the loop.
                foreach (var listener in new List<IScenarioManagerAvailibilityCriteriaChangeListener>(m_listeners))
                {
                    listener.OnAvailibilityCriteriaChange(this);
                }
            }
        }

        #endregion

        #region Evaluate/Stop Exclusive Director

        /// <summary>
        /// Example: the argument is true and IsDirectorExclusive is false, so it sets exclusivity
        /// and marks the flag. A second true does nothing. A later false removes exclusivity and
        /// clears the flag. It does nothing at all while the models are disconnected.
        /// </summary>
        private void EvaluateExclusiveDirector(bool connectionStatus)
        {
            if (!IsModelsConnected)
            {
                return;
            }

            if (connectionStatus && !IsDirectorExclusive)
            {
                ModelProvider.DirectorTestExclusivityMonitorProcessor.SetExclusiveDirector(DirectorOrganizationID);
                IsDirectorExclusive = true;
            }
            else if (!connectionStatus && IsDirectorExclusive)
            {
                ModelProvider.DirectorTestExclusivityMonitorProcessor.RemoveExclusivity(DirectorOrganizationID);
                IsDirectorExclusive = false;
            }
        }

        #endregion
    }
}
