/*
 * Holds the status bars for the first and second measurement and creates or refreshes them from
 * PowerMeterValues, with a bool choosing which slot a call acts on. GetPowerMeterStatusBarControl
 * always builds a new bar for the chosen slot. UpdatePowerMeterStatusBarControl reuses the
 * existing bar and creates only the second one on demand.
 */
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;


namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    public class PowerMeterStatusAdaptee
    {
        #region MEMBER VARIABLES

        private PowerMeterStatusBar firstMeasureStautsBar = null;

        private PowerMeterStatusBar secondMeasureStatusBar = null;

        #endregion /////End of member variable

        #region PROPERTIES

        public PowerMeterStatusBar SecondMeasureStatusBar
        {
            get
            {
                return secondMeasureStatusBar;
            }
            set
            {
                secondMeasureStatusBar = value;
            }
        }

        public PowerMeterStatusBar FirstMeasureStatusBar
        {
            get
            {
                return firstMeasureStautsBar;
            }
            set
            {
                firstMeasureStautsBar = value;
            }
        }

        #endregion //End of properties


        #region PUBLIC METHODS

        /// <summary>
        /// This method used to get the power meter status bar control
        /// </summary>
        /// <param name="powerMeterValues"></param>
        public void GetPowerMeterStatusBarControl(PowerMeterValues powerMeterValues, bool isFirstMeasureToBeUpdated)
        {

            if (isFirstMeasureToBeUpdated)
            {
                // Replaces any earlier bar in this slot; this class keeps no reference to the old
                // instance.
                firstMeasureStautsBar = new PowerMeterStatusBar(powerMeterValues);
            }
            else
            {
                secondMeasureStatusBar = new PowerMeterStatusBar(powerMeterValues);
            }
        }

        /// <summary>
        /// This method used to update the power meter status bar control
        /// </summary>
        /// <param name="powerMeterValues"></param>
        public void UpdatePowerMeterStatusBarControl(PowerMeterValues powerMeterValues, bool isFirstMeasureToBeUpdated)
        {
            if (isFirstMeasureToBeUpdated)
            {
                // The first bar must already exist, built by GetPowerMeterStatusBarControl;
                // otherwise this call dereferences null.
                firstMeasureStautsBar.UpdateStatusBar(powerMeterValues, true);
            }
            else
            {
                if (secondMeasureStatusBar == null)
                {
                    // Only the second slot is created lazily, so the first update for a second
                    // measurement works even when no bar was built for it.
                    secondMeasureStatusBar = new PowerMeterStatusBar(powerMeterValues);
                }
                secondMeasureStatusBar.UpdateStatusBar(powerMeterValues, false);
            }
        }

        #endregion /////End of public methods
    }
}
