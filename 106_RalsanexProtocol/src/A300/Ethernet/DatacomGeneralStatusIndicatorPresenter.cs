/*
 * Shows a remote-connection icon on a general status view when either of two connection statistics
 * reports an active connection. Each handler stores only its own flag and then recomputes the icon
 * from both flags, so the latest value of each model is combined with an OR. Neither handler can
 * clear the icon while the other flag is still true.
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

    #region DatacomGeneralStatusIndicatorPresenter
    public sealed class DatacomGeneralStatusIndicatorPresenter
        : SharedUIItemApplicationViewPresenter
    {
        #region Fields

        private readonly IDatacomGeneralStatusIndicatorView m_view;
        private readonly IDatacomGeneralStatusIndicatorModelProvider m_modelProvider;

        /// <summary>
        /// Last connection state read from the view statistic model. It starts false, so the icon
        /// stays empty until a handler reports a connection.
        /// </summary>
        private bool m_connectionStatus;
        /// <summary>
        /// Last third-party connection state read from its own statistic model;
        /// UpdateGeneralStatusIndicatorView combines it with the field above.
        /// </summary>
        private bool m_rscThirdPartyConnectionStatus;

        #endregion // Fields

        #region Constructors

        public DatacomGeneralStatusIndicatorPresenter(
            IDatacomGeneralStatusIndicatorView view,
            IInvokable invokable,
            IGlobalizationServices globalizationServices,
            IDatacomGeneralStatusIndicatorModelProvider modelProvider)
            : base(view, invokable, globalizationServices)
        {
            // Rejects a missing provider at construction rather than when its models are read
            // during registration.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;

            m_connectionStatus = false;
            m_rscThirdPartyConnectionStatus = false;
        }

        #endregion // Constructors

        #region ApplicationViewPresenter Overrides

        protected override void OnRegisterBaseObjectForNotification()
        {
            RegisterBaseObjectForNotification(
                m_modelProvider.RscViewStatisticModel, UpdateViewFromRscViewStatistic);

            // The two registrations are independent, so either model may report first. Each
            // handler redraws the icon using the other flag's last stored value.
            RegisterBaseObjectForNotification(
                m_modelProvider.RscThirdPartyStatisticModel, UpdateViewFromRscThirdPartyStatistic);
        }

        #endregion // Presenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromRscViewStatistic(IBaseObject baseObject)
        {
            // Check we are handling the correct base object 
            IRscViewStatistic rscViewStatistic = baseObject as IRscViewStatistic;
            Guard.ThrowIfParamNull(rscViewStatistic, "rscViewStatistic");

            m_connectionStatus = rscViewStatistic.ConnectionStatus;
            UpdateGeneralStatusIndicatorView();
        }

        private void UpdateViewFromRscThirdPartyStatistic(IBaseObject baseObject)
        {
            // Check we are handling the correct base object 
            IRscThirdPartyStatistic rscThirdPartyStatistic = baseObject as IRscThirdPartyStatistic;
            Guard.ThrowIfParamNull(rscThirdPartyStatistic, "rscThirdPartyStatistic");

            m_rscThirdPartyConnectionStatus = rscThirdPartyStatistic.ThirdPartyConnectionStatus;
            UpdateGeneralStatusIndicatorView();
        }

        #endregion // Base Object Model Handlers

        #region Utility Functions

        private void UpdateGeneralStatusIndicatorView()
        {
            // The icon is shown when either flag is set. For example, ConnectionStatus false with
            // ThirdPartyConnectionStatus true still shows the Remote icon; only both false clears
            // it to null.
            m_view.DtsIndicatorIcon = (m_connectionStatus || m_rscThirdPartyConnectionStatus) ?
                Properties.Resources.Remote16x16 : null;
        }

        #endregion // Utility Functions
    }
    #endregion // DatacomGeneralStatusIndicatorPresenter
}
