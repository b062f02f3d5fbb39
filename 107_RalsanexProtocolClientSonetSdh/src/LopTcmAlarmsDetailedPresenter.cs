using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Represents the Loss of Pointer (LOP) TCM alarms detailed (with seconds count) view's presentation layer.
    /// </summary>
    public class LopTcmAlarmsDetailedPresenter : LopTcmAlarmsCondensedPresenter
    {
        /// <summary>
        /// Initializes a new instance of the LopTcmAlarmsDetailedPresenter class.
        /// </summary>
        /// <param name="view">
        ///     The Loss of Pointer (LOP) TCM alarms view implementation component that the presenter controls.
        /// </param>
        /// <param name="modelProvider">
        ///     The Loss of Pointer (LOP) TCM alarms instrument element data type instance acting as the view's 
        ///     equivalent data model.
        /// </param>
        /// <param name="modelDistributionManager">
        ///     The model distribution manager that the new presenter uses to set and notify view-model events.
        /// </param>
        /// <param name="viewItemPresenterFactory">
        ///     The view-item presenter factory that the presenter uses to create its component view-item presenters.
        /// </param>
        public LopTcmAlarmsDetailedPresenter(
            ILopTcmAlarmsView view, 
            ILopTcmAlarmsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(
            view, 
            modelProvider,
            modelDistributionManager,
            viewItemPresenterFactory)
        {
        }

        /// <summary>
        /// Sealed so that classes deriving from this presenter cannot drop seconds counting, which
        /// is what sets the detailed view apart from the condensed one.
        /// </summary>
        protected override sealed void OnApplicationConnectView()
        {
            //Create
            ValueTranslatorDecimal decimalValueTranslator = new ValueTranslatorDecimal();
            // One translator instance is shared by all six rows, so each row formats its seconds
            // count the same decimal way. The six alarm presenters come from the condensed base,
            // which must have created them before this runs, or these calls fail on null. Every
            // alarm row is enabled here; a row added to the view also needs a line here, or its
            // seconds column stays at the designer's "0".
            m_loTcmUneqAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_loTcmLtcAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_loTcmIAisAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_loTcmOdiAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_loTcmTimAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_loTcmRdiAlarmPresenter.EnableSecondsManagement(decimalValueTranslator);
        }
    }

}
