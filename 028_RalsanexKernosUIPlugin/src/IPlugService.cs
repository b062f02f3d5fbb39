/*
 * Main contract a power-meter plug-in implements. It also inherits the identifier, threshold,
 * quick-save and preference services, so one object answers all of them. The host initialises it,
 * loads measurements, asks for its tab pages, and starts or stops its view timer.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Umm;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Plugin
{
    /// <summary>
    /// Main interface for the instrument that need to be plugged in.
    /// </summary>
    public interface IPlugService : IIdentifierService, IThresholdService, IQuickPowerSaveService, IPowerMeterPrefrences
    {
        void InitPlug(IWorkContext workContext, string instrumentationAddress, SupportedUIPlatform supportedPlatform);        
        void LoadMeasurements(List<IMeasure> measures, ETraceMode traceMode);

        TabViewObject GetPowerMeterTabPage();
        TabViewObject GetPowerMeterPreferenceTabPage(IZoneActivationManager powerMeterPreferenceTabZoneManager);
        TabViewObject GetPowerMeterThresholdTabPage(IZoneActivationManager powerMeterThresholdTabZoneManager);

        /// <summary>
        /// Returns whether the update succeeded, and reports through the out parameters a message
        /// and a dialog result for the caller to act on.
        /// </summary>
        bool UpdatePowerMeterPreferencesTabPageData(TabViewObject powerMeterPreferences, out string message, out DialogResult dialogResult);

        List<MeasureType> SupportedMeasurementTypes { get; }
        IPlugServiceProvider PlugServiceProvider { get; set; }
        void StopPowerMeterViewTimer();
        void StartPowerMeterViewTimer();
    }
}
