namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Client.Telecom.Properties;

    /// <summary>
    /// Represents a loopback status indicator presenter.
    /// </summary>
    public class LoopbackStatusIndicatorPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Shows one icon in a tool strip. It is set to the active icon only when the DS1 loopcode
        /// statistic reports a valid, true loopback state.
        /// </summary>
        private readonly IToolStripStatusIndicatorView m_view;
        private readonly INICSUEmulationDs1LoopbackStatisticModelProvider m_statusIndicatorModelProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopbackStatusIndicatorPresenter"/> class.
        /// <param name="view">
        /// A the function view implementation which this presenter is attached to.
        /// </param>
        /// <param name="statusIndicatorModelProvider">
        /// A function model provider implementation which provides models this presenter depends on.
        /// </param>
        /// <param name="modelDistributionManager">
        /// A model distribution manager factory.
        /// </param>
        /// <param name="viewItemPresenterFactory">
        /// A view iten presenter factory.
        /// </param>
        /// </summary>
        public LoopbackStatusIndicatorPresenter(
            IToolStripStatusIndicatorView view,
            INICSUEmulationDs1LoopbackStatisticModelProvider statusIndicatorModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(statusIndicatorModelProvider, "modelProvider");

            m_view = view;
            m_statusIndicatorModelProvider = statusIndicatorModelProvider;
        }

        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_statusIndicatorModelProvider.Ds1LoopcodeStatisticRxID).To(Ds1LoopcodeStatisticRxReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Clearing the icon on disconnect prevents a stale loopback state from staying visible.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_view.IndicatorIcon = null;
        }

        private void Ds1LoopcodeStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast result is not checked, so a model of any other type would fail on the
            // property access below.
            IDbDs1LoopcodeStatisticRx loopStatus = dataModel as IDbDs1LoopcodeStatisticRx;

            // An invalid or unknown state is shown as no loopback, the same as a valid false
            // value.
            if (loopStatus.LoopbackActiveStatus.State == DataState.Readonly && loopStatus.LoopbackActiveStatus.Value)
            {
                m_view.IndicatorIcon = Resources.LoopbackActive16x16Icon;
            }
            else
            {
                m_view.IndicatorIcon = Resources.NoLoopback16x16Icon;
            }
        }
    }
}
