/*
 * Keeps a status-bar indicator icon in step with the global injection status. When the models
 * connect, the presenter subscribes to the model named by the provider's GlobalInjectionID with
 * instant delivery. Each delivery runs GlobalInjectionReceivedHandler, which shows the injection
 * icon while the status is true and clears it while false. Disconnecting the models clears the
 * icon, so no injection icon stays visible once updates stop.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region GlobalInjectionStatusIndicatorPresenter
    /// <summary>
    /// The IndicatorIcon on m_view is the only thing this class sets.
    /// </summary>
    public class GlobalInjectionStatusIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Fields and constants
        /// <summary>
        /// This is the same view passed to the base constructor, held as a status-indicator view so
        /// IndicatorIcon can be set on it.
        /// </summary>
        private readonly IToolStripStatusIndicatorView m_view;
        /// <summary>
        /// Supplies the ID of the global injection model that OnApplicationConnectModels subscribes
        /// to.
        /// </summary>
        private readonly IGlobalInjectionStatusIndicatorModelProvider m_statusIndicatorModelProvider;
        #endregion

        #region Contructors, Destructors
        ///<summary>
        ///Initializes a new instance of the GlobalInjectionStatusIndicatorPresenter class.
        ///</summary>
        ///<param name="view">The view.</param>
        ///<param name="statusIndicatorModelProvider">The status indicator model provider.</param>
        ///<param name="modelDistributionManager">The model distribution manager.</param>
        ///<param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public GlobalInjectionStatusIndicatorPresenter(IToolStripStatusIndicatorView view,
                                                       IGlobalInjectionStatusIndicatorModelProvider statusIndicatorModelProvider, 
                                                       IModelDistributionManagerFactory modelDistributionManager,
                                                       IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments are checked before they are stored, so the other methods use the
            // fields without null checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(statusIndicatorModelProvider, "modelProvider");

            m_view = view;
            m_statusIndicatorModelProvider = statusIndicatorModelProvider;
        }
        #endregion
        #region Base overrides
        protected override void OnApplicationConnectModels()
        {
            // Instant delivery lets a change in injection status reach the icon without the
            // one-tick delay that the alarm, chronometer and test activation subscriptions in the
            // other presenters use.
            ModelDistributionOrder.Add(Distribution.Of(m_statusIndicatorModelProvider.GlobalInjectionID).
                                                                 To(GlobalInjectionReceivedHandler).
                                                                 At(DeliveryRate.Instant));

        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Model disconnect is the reset point: after a later connect, an icon shows again only
            // once a delivery arrives with an Editable status.
            m_view.IndicatorIcon = null;

        }


        #endregion

        #region Private methods

        private void GlobalInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // dataModel is the object delivered for GlobalInjectionID, and it is read as an
            // IDbGlobalInjection.
            IDbGlobalInjection tmp = dataModel as IDbGlobalInjection;


            // Only an available status (the state the global injection controller gives it) changes the icon; in any
            // other data state the last icon stays as it is.
            if (tmp.InjectionStatus.State == DataState.Editable)
            {
                // A true status shows the 16x16 injection icon; a false status removes the icon
                // and leaves the indicator blank.
                if (tmp.InjectionStatus.Value)
                {
                    m_view.IndicatorIcon = Resources.Inject16x16;
                }
                else
                {

                    m_view.IndicatorIcon = null;
                }
            }


        }


        #endregion



    }
    #endregion
}
