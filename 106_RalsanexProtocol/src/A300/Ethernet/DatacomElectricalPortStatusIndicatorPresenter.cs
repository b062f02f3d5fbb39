/*
 * Drives the link-status indicator of a single-port electrical status view from the receive-side
 * PCS statistics. The inherited presenter already registers the test configuration, port
 * configuration and port statistic models. This subclass adds only the PCS model, and its handler
 * feeds the inherited LinkStatus property.
 */
#define TRACE
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;

    #region DatacomElectricalPortStatusIndicatorPresenter
    public sealed class DatacomElectricalPortStatusIndicatorPresenter
        : DatacomPortStatusIndicatorPresenter
    {
        #region Fields

        private readonly IDatacomElectricalPerPortStatusView m_view;
        private readonly IDatacomElectricalPortStatusIndicatorModelProvider m_modelProvider;

        #endregion // Fields

        #region Constructors

        public DatacomElectricalPortStatusIndicatorPresenter(
            IDatacomElectricalPerPortStatusView view,
            IInvokable invokable,
            IDatacomElectricalPortStatusIndicatorModelProvider modelProvider,
            IGlobalizationServices globalizationServices)
            : base(view, invokable, modelProvider, globalizationServices)
        {
            m_view = view;
            m_modelProvider = modelProvider;
        }

        #endregion // Constructors

        #region DatacomPortStatusIndicatorPresenter Overrides

        protected override void OnPortRegisterBaseObjectForNotification()
        {
            // The base class calls this hook last, after registering its own three models, and
            // pairs the PCS receive statistic model with the handler below.
            RegisterBaseObjectForNotification(
                m_modelProvider.PcsStatisticRxModel, UpdateViewFromPcsStatistics);
        }
        #endregion // DatacomPortStatusIndicatorPresenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromPcsStatistics(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IPcsStatisticRx pcsStatisticRx = baseObject as IPcsStatisticRx;
            // A model of another type becomes null through the as-cast and is rejected here
            // instead of being read.
            Guard.ThrowIfParamNull(pcsStatisticRx, "pcsStatisticRx");

            // Setting the property rather than a field makes the base class swap the link icon.
            // When the port speed is Auto, it also re-evaluates the rate text: a link that is up
            // shows the negotiated speed, and a link that is down shows the Auto text.
            LinkStatus = pcsStatisticRx.LinkStatus;
        }

        #endregion // Base Object Model Handlers
    }
    #endregion // DatacomElectricalPortStatusIndicatorPresenter
}
