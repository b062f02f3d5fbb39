/*
 * Fills the link, laser and receive-power indicators of a single-port optical status view. On top
 * of the models wired by the inherited presenter, it registers three more. PCS receive statistics
 * feed the inherited LinkStatus property, the connector injection model toggles the laser icon,
 * and the connector receive statistic supplies the power text. Each handler casts its object to
 * the expected interface, rejects a mismatch, and updates only its own part of the view.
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
    using Ralsanex.Kernos.Windows.Controls;

    #region DatacomOpticalPortStatusIndicatorPresenter
    public sealed class DatacomOpticalPortStatusIndicatorPresenter
        : DatacomPortStatusIndicatorPresenter
    {
        #region Fields

        private readonly IDatacomOpticalPerPortStatusView m_view;
        private readonly IDatacomOpticalPortStatusIndicatorModelProvider m_modelProvider;

        #endregion // Fields

        #region Constructors

        public DatacomOpticalPortStatusIndicatorPresenter(
            IDatacomOpticalPerPortStatusView view,
            IInvokable invokable,
            IDatacomOpticalPortStatusIndicatorModelProvider modelProvider,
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
            // Each of these handlers writes to a different part of the view, so their order sets
            // no dependency between them.
            RegisterBaseObjectForNotification(m_modelProvider.PcsStatisticRxModel, UpdateViewFromPcsStatistics);
            RegisterBaseObjectForNotification(m_modelProvider.OpticalConnectorInjectionModel, UpdateViewFromLaserStatus);
            RegisterBaseObjectForNotification(m_modelProvider.OpticalConnectorStatisticRxModel, UpdateViewFromOpticalPowerLevel);
        }

        #endregion // DatacomPortStatusIndicatorPresenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromPcsStatistics(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IPcsStatisticRx pcsStatisticRx = baseObject as IPcsStatisticRx;
            Guard.ThrowIfParamNull(pcsStatisticRx, "pcsStatisticRx");

            // Going through the property makes the base class redraw the link icon and, for an
            // Auto speed setting, recompute the rate text from the port statistic.
            LinkStatus = pcsStatisticRx.LinkStatus;
        }

        private void UpdateViewFromLaserStatus(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IOpticalConnectorInjection opticalConnectorInjection = baseObject as IOpticalConnectorInjection;
            Guard.ThrowIfParamNull(opticalConnectorInjection, "opticalConnectorInjection");

            // When the laser is off the view receives null rather than an off-state image, so no
            // laser icon is shown.
            m_view.LaserIndicatorIcon = opticalConnectorInjection.LaserStatus ?
                Properties.Resources.LaserIcon16_16 : null;
        }

        private void UpdateViewFromOpticalPowerLevel(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IOpticalConnectorStatisticRx opticalConnectorStatisticRx = baseObject as IOpticalConnectorStatisticRx;
            Guard.ThrowIfParamNull(opticalConnectorStatisticRx, "opticalConnectorStatisticRx");

            // When the PowerLevel member is marked unapplicable, the text becomes two dashes
            // followed by the unit. Otherwise the value and the unit are joined with a space and
            // the number is formatted with the current culture. For example, a PowerLevel of -3.5
            // with a unit string of dBm gives "-3.5 dBm".
            string displayString = (opticalConnectorStatisticRx.GetMemberState("PowerLevel") == EObjectState.ObjectStateUnapplicable) ?
                string.Format("-- {0}", Globalization.GetString(LanguageDesign.ID, "Design.Unit.dBm")) :
                string.Format("{0} {1}", opticalConnectorStatisticRx.PowerLevel, Globalization.GetString(LanguageDesign.ID, "Design.Unit.dBm"));
            m_view.PowerIndicatorText = displayString;
        }

        #endregion // Base Object Model Handlers
    }
    #endregion // DatacomOpticalPortStatusIndicatorPresenter
}
