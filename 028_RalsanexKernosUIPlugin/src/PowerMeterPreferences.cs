/*
 * Carries power-meter display preferences, here a single flag for showing CWDM wavelengths. It
 * also wraps them in event arguments so that a preference change can be passed to handlers.
 */
using System;

namespace Ralsanex.Kernos.UI.Plugin
{
    public class PowerMeterPreferenceEventArgs : System.EventArgs
    {
        private PowerMeterPreferences powerMeterPreferences;

        public PowerMeterPreferences PowerMeterPreferences
        {
            get { return powerMeterPreferences; }
            set { powerMeterPreferences = value; }
        }

        /// <summary>
        /// Keeps the preferences object passed in rather than a copy.
        /// </summary>
        public PowerMeterPreferenceEventArgs(PowerMeterPreferences preferences)
	    {
            powerMeterPreferences = preferences;
	    }
    }

    public class PowerMeterPreferences
    {
        private bool showCWDMWavelengths;

        public bool ShowCWDMWavelengths
        {
            get { return showCWDMWavelengths; }
            set { showCWDMWavelengths = value; }
        }
    }
}
