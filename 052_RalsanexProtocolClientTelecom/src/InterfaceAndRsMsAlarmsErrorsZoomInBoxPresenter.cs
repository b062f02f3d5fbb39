/*
 * Presenter for the zoom-in box. It registers child presenters for the condensed interface and
 * RS/MS views. While models are connected, it listens to the SONET/SDH receive setup model and
 * retitles the box from it. Connecting also gives the box its show action from the layout
 * parameter, and disconnecting sets the action back to null. The title joins the interface
 * abbreviation to an RS/MS title chosen by whether the received rate is SONET or SDH.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    ///  Presenter des des interfaces et des RS/MS alarms et erreurs dans un boite agrandissable
    /// </summary>
    public class InterfaceAndRsMsAlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Membres

        /// <summary>
        /// These three are set once in the constructor after their null checks and are only read
        /// afterwards.
        /// </summary>
        private IInterfaceAndRsMsAlarmsErrorsZoomInBoxView View { get; set; }
        private IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider ModelProvider { get; set; }
        private IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam LayoutParam { get; set; }

        private readonly IInterfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory 
            m_interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory;

        #endregion

        #region Interface fonctionnel

        /// <summary>
        /// Constructeur du presenter 
        /// </summary>
        /// <param name="view">Instance du view</param>
        /// <param name="modelProvider">Instance du model provider</param>
        /// <param name="modelDistributionManager"></param>
        /// <param name="viewItemPresenterFactory"></param>
        /// <param name="interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory"></param>
        /// <param name="layoutParam">Param</param>
        public InterfaceAndRsMsAlarmsErrorsZoomInBoxPresenter(
            IInterfaceAndRsMsAlarmsErrorsZoomInBoxView view,
            IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IInterfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory
                interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory,
            IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // All four dependencies are rejected when null before any of them is stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory,
                "interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;

            m_interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory = interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory;

            // This runs last because it reads View, ModelProvider and the factory field.
            RegisterChildPresenters();
        }

        #endregion

        #region Model configuration

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes only to the receive setup model, delivered to
            // SonetSdhSetupRxReceivedHandler one tick delayed rather than immediately.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhSetupRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed)
            );
            // View.InterfaceAndRsMsZoomBox is filled only by the view's wrap step and is null
            // outside it, so connecting depends on the view being wrapped first. The action comes
            // from the layout's ShowViewAction.
            View.InterfaceAndRsMsZoomBox.Action = LayoutParam.InterfaceAndRsMsZoomInBoxLayoutParam.ShowViewAction;
            
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // This clears the action set on connect, so the box has no action while models are
            // disconnected.
            View.InterfaceAndRsMsZoomBox.Action = null;
        }

        #endregion

        #region Child présentateurs

        private void RegisterChildPresenters()
        {
            // Only the interface child receives ModelProvider; the RS/MS child gets just its view.
            RegisterChildPresenter(
                m_interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory.CreateInterfaceAlarmsErrorsCondensedPresenter(
                View.InterfaceAlarmsErrorsView, ModelProvider));
            RegisterChildPresenter(
                m_interfaceAndRsMsAlarmsErrorsZoomInBoxPresenterFactory.CreateRsMsAlarmsErrorsCondensedPresenter(
                View.RsMsAlarmsErrorsView));
        }

        #endregion

        #region Handler de modele

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The direct cast throws InvalidCastException if the delivered object is not an
            // IDbSonetSdhSetup.
            IDbSonetSdhSetup dbSonetSdhSetup = (IDbSonetSdhSetup)dataModel;
            RateType interfaceRateType = dbSonetSdhSetup.Rate.Value;
            // The SONET check runs first. A rate that passes neither check leaves the title
            // unchanged. For example, a SONET rate gives the interface abbreviation, a slash, and
            // then the SONET RS/MS title.
            if (SonetSdhUtil.IsSonet(interfaceRateType))
            {
                View.SetInterfaceAndRsMsZoomBoxTitle =
                    String.Format("{0}/{1}",
                        LanguageResources.AbrevInterface,
                        GuiSonetSdhUtil.GetRsMsTitle(SonetSdhMode.Sonet));
            }
            else if (SonetSdhUtil.IsSdh(interfaceRateType))
            {
                // Same format as the SONET branch, with only the mode passed to GetRsMsTitle
                // changed.
                View.SetInterfaceAndRsMsZoomBoxTitle =
                    String.Format("{0}/{1}",
                        LanguageResources.AbrevInterface,
                        GuiSonetSdhUtil.GetRsMsTitle(SonetSdhMode.Sdh));
            }
        }
        #endregion
    }
}
