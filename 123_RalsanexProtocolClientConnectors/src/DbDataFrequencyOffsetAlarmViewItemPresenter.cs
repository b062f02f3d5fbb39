/*
 * Shows a frequency offset on an alarm view item as formatted text and as an alarm or no-alarm
 * status. The stored unit picks which entry of the container's Units is read, both for the shown
 * value and for the two thresholds that SetThresholds caches. SetupAlarm compares the current
 * value against those cached thresholds. Thresholds are read once in the unit current at that
 * time, so SetThresholds must be called again after SetFrequencyOffsetUnit for the comparison to
 * use one unit.
 */
#region Using


using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Client.Connectors {
    internal sealed class DbDataFrequencyOffsetAlarmViewItemPresenter
        :   DbDataStateAlarmViewItemPresenter<IFrequencyOffsetContainer>,
            IDbDataFrequencyOffsetAlarmViewItemPresenter {

        readonly ValueTranslatorDouble m_doubleTranslator;

        FrequencyOffsetUnit m_frequencyOffsetUnit;
        /// <summary>
        /// Both thresholds stay 0.0 until SetThresholds runs, so before that only a value of
        /// exactly 0.0 gives NoAlarm and 0.5 gives Alarm.
        /// </summary>
        double m_aboveThreshold;
        double m_belowThreshold;

        #region Constructor

        public DbDataFrequencyOffsetAlarmViewItemPresenter (
            IAlarmViewItem alarmViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            ValueTranslatorDouble doubleTranslator,
            FrequencyOffsetUnit frequencyOffsetUnit)
        :
            base (
                alarmViewItem,
                dataStateManagementHelper,
                userInputBlocker)
        {
            Guard.ThrowIfParamNull (doubleTranslator, "doubleTranslator");
            Guard.ThrowIfParamNull (frequencyOffsetUnit, "frequencyOffsetUnit");

            m_doubleTranslator = doubleTranslator;
            m_frequencyOffsetUnit = frequencyOffsetUnit;
        }

        #endregion

        #region IDbDataFrequencyOffsetAlarmViewItemPresenter Members

        /// <summary>
        /// The cached thresholds are not re-read here and stay in the previous unit.
        /// </summary>
        public void SetFrequencyOffsetUnit (FrequencyOffsetUnit frequencyOffsetUnit) {

            m_frequencyOffsetUnit = frequencyOffsetUnit;
        }

        public void SetThresholds (IDbData<IFrequencyOffsetContainer> aboveThreshold, IDbData<IFrequencyOffsetContainer> belowThreshold) {

            m_aboveThreshold = aboveThreshold.Value.Units[m_frequencyOffsetUnit].Value;
            m_belowThreshold = belowThreshold.Value.Units[m_frequencyOffsetUnit].Value;
        }

        #endregion

        protected override void SetupAlarm (IDbData<IFrequencyOffsetContainer> offsetContainer) {

            IAlarmViewItem viewItem = ViewItem;

            // Without a view item the call has no effect, and neither text nor status changes.
            if (viewItem != null) {

                double value = offsetContainer.Value.Units[m_frequencyOffsetUnit].Value;

                viewItem.SetAlarmStatusText (m_doubleTranslator.ValueToString (value));

                // The thresholds themselves count as no alarm: with below -5 and above 5, the
                // values -5 and 5 give NoAlarm and 5.1 gives Alarm. A NaN value fails both
                // comparisons and gives NoAlarm.
                if (value < m_belowThreshold || value > m_aboveThreshold ) {

                    viewItem.SetAlarmStatus (AlarmViewItemStatus.Alarm);
                }
                else {

                    viewItem.SetAlarmStatus (AlarmViewItemStatus.NoAlarm);
                }
            }
        }
    }
}
