#region Using Directives

using System.Text;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This is an abstract presenter which handles all shared SETUP functionality for the DSN PDH BERT
    /// interface configuration. This presenter is used for the Radical scenario (DSN/PDH BERT to DSN/PDH BERT configuration)
    /// </summary>
    public abstract class PhysicalInterfaceConfigurationPresenter : DbModelApplicationViewPresenter
    {
        private readonly IPhysicalInterfaceConfigurationControlView 
            m_view;

        private readonly IConnectorSetupModelProvider 
            m_modelProvider;

        /// <summary>
        /// Set in OnApplicationConnectModels, not the constructor; it stays null until models are
        /// connected.
        /// </summary>
        private ValidListReferenceRates 
            m_validListReferenceRates;
               

        /// <summary>
        /// The Constructor
        /// </summary>
        protected PhysicalInterfaceConfigurationPresenter( 
            IPhysicalInterfaceConfigurationControlView view,
            IConnectorSetupModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        /// <summary>
        /// Sealed so subclasses hook in through OnBaseRegisterViewItemPresenter instead of
        /// overriding registration directly.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnBaseRegisterViewItemPresenter();
        }

        protected abstract IModelID GetInterfaceId();

        /// <summary>
        /// Sealed so the interface title subscription is always added before anything a subclass
        /// adds in OnBaseApplicationConnectModels.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Handle the optical interface setup
            // NOTE: The interface setup is the same for both rx and tx.
            //        we use the rx only for the title setup.
            ModelDistributionOrder.Add(
                   Distribution.Of(GetInterfaceId())
                   .To(OnInterfaceReceivedHandler)
                   .At(DeliveryRate.Instant));

            // Create the local instance of the m_validListReferenceRates
            m_validListReferenceRates = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);

            // Runs after m_validListReferenceRates is created, so subclass distributions can rely
            // on it being set.
            OnBaseApplicationConnectModels();
        }

        /// <summary>
        /// This method is used to update the view with the interface setup.
        /// </summary>
        private void OnInterfaceReceivedHandler(Application.ModelServices.IModelID modelId, IDbObject dataModel)
        {
            IDbInterfaceSetup dbInterfaceSetup = dataModel as IDbInterfaceSetup;
            // Assumes dataModel is an IDbInterfaceSetup; any other type gives a null and this line
            // throws NullReferenceException. The handler depends on m_validListReferenceRates,
            // which is set in OnApplicationConnectModels after this subscription is queued, so
            // delivery must not happen until registration finishes.
            m_view.TitleText = m_validListReferenceRates.GetString(dbInterfaceSetup.InterfaceSelection.Value);
        }

        /// <summary>
        /// This method is called inside the OnApplicationConnectModels method. Use it to connect to your models.
        /// </summary>
        protected virtual void OnBaseApplicationConnectModels()
        { }

        /// <summary>
        /// This method is called inside the OnRegisterViewItemPresenter method. It registers all controls to their models.
        /// </summary>
        protected virtual void OnBaseRegisterViewItemPresenter()
        { }

            
    } // Class
} // Namespace
