/*
 * Event arguments carrying the measurements passed along with a quick power-meter save.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Plugin
{
    public class QuickPowerSaveEventArgs : System.EventArgs
    {
        private List<IMeasurement> powerMeterMeasurements;

        public List<IMeasurement> PowerMeterMeasurements
        {
            get { return powerMeterMeasurements; }
            set { powerMeterMeasurements = value; }
        }
     
        /// <summary>
        /// Stores the given list by reference, so handlers see the same list the raiser built.
        /// </summary>
        public QuickPowerSaveEventArgs(List<IMeasurement> powerMeterMeasurements)
       	 {
         	this.powerMeterMeasurements = powerMeterMeasurements;
      	 }
    }
}
