using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements a <see cref="IDbModelApplicationViewPresenter"/> that connects
    /// and populates a <see cref="IDS3ErrorsView"/> view.
    /// </summary>
    public class DS3ErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">The view to connect</param>
        /// <param name="modelProvider">Provider of model information</param>
        /// <param name="modelDistributionManager">Model distribution manager factory</param>
        /// <param name="viewItemPresenterFactory">View item presenter factory</param>
        public DS3ErrorsCondensedPresenter(
            IDS3ErrorsView view,
            IDS3ErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Checked here because the base constructor receives view before this body runs;
            // modelProvider is read later, when models are connected.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The view that this presenter manages
        /// </summary>
        protected IDS3ErrorsView View { get; set; }

        /// <summary>
        /// Provider of model information
        /// </summary>
        protected IDS3ErrorsModelProvider ModelProvider { get; set; }

        #endregion

        #region Protected Presenters

        /// <summary>
        /// CP-Bit error presenter
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_cpBitErrorPresenter = null;

        /// <summary>
        /// F-Bit error presenter
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fBitErrorPresenter = null;

        /// <summary>
        /// P-Bit error presenter
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_pBitErrorPresenter = null;

        /// <summary>
        /// FEBE error presenter
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_febeErrorPresenter = null;

        #endregion

        #region DbModelApplicationViewPresenter Overrides

        /// <summary>
        /// Register the presenters for this presenter
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Reads the view items the view created when wrapping its controls, so the view must
            // already be wrapped when this runs.
            m_cpBitErrorPresenter = this.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.CpBitErrorViewItem);
            m_fBitErrorPresenter = this.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FBitErrorViewItem);
            m_pBitErrorPresenter = this.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.PBitErrorViewItem);
            m_febeErrorPresenter = this.ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FebeErrorViewItem);

            // Registration order matches the row order in the view: CP-bit, F-bit, P-bit, FEBE.
            RegisterViewItemPresenter(m_cpBitErrorPresenter);
            RegisterViewItemPresenter(m_fBitErrorPresenter);
            RegisterViewItemPresenter(m_pBitErrorPresenter);
            RegisterViewItemPresenter(m_febeErrorPresenter);
        }

        /// <summary>
        /// Disconnect the view items from from the presenters
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // After this the item presenter fields are null, so a statistics delivery that still
            // reaches the handler would throw until presenters are registered again.
            m_cpBitErrorPresenter = null;
            m_fBitErrorPresenter = null;
            m_pBitErrorPresenter = null;
            m_febeErrorPresenter = null;
        }

        /// <summary>
        /// Connect the models to the view
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // One subscription feeds all four rows: each received DS3 statistics record at
            // delivery rate A2 updates every counter together.
            this.ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.Ds3StatisticRxID)
                .To(OnDs3StatisticRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
        }

        #endregion

        #region Model Handlers

        /// <summary>
        /// Connect the model data
        /// </summary>
        /// <param name="modelID">ID of the model</param>
        /// <param name="dataModel">The data model</param>
        private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the Ds3StatisticRxID model always delivers an IDbDs3StatisticRx;
            // any other type throws InvalidCastException.
            var dbModel = (IDbDs3StatisticRx)dataModel;
            // Each error type is indexed separately, so every row shows only its own counter from
            // the same record.
            m_cpBitErrorPresenter.SetDbData(dbModel.Errors[Ds3ErrorType.Cbit]);
            m_fBitErrorPresenter.SetDbData(dbModel.Errors[Ds3ErrorType.Fbit]);
            m_pBitErrorPresenter.SetDbData(dbModel.Errors[Ds3ErrorType.Pbit]);
            m_febeErrorPresenter.SetDbData(dbModel.Errors[Ds3ErrorType.Febe]);
        }

        #endregion
    }
}
