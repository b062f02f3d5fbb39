/*
 * Quick-save contract: it toggles the save button, raises QuickPowermeterSave with measurements,
 * returns those measurements on request, and can signal the application to abort.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.UI.Plugin
{
    public delegate void QuickSavePowerMeterMeasurements(object sender, QuickPowerSaveEventArgs e);

    public interface IQuickPowerSaveService
    {      
        void DisplayQuickPowerSaveButton(bool displayPowermeterQuickSaveButton);

        event QuickSavePowerMeterMeasurements QuickPowermeterSave;

        List<IMeasurement> GetPowerMeterQuickSaveMeasurements();

        event EventHandler NotifyApplicationToAbort;
    }
}
