/*
 * Preference-change notification: a handler delegate, plus an event and a method that implementers
 * use to raise it with the new preferences.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public delegate void PowerMeterPrefrencesHandler(object sender, PowerMeterPreferenceEventArgs e);

    public interface IPowerMeterPrefrences
    {
        event PowerMeterPrefrencesHandler PrefrencesModified;
        void RaisePowerMeterPrefrencesModifiedEvent(object sender, PowerMeterPreferenceEventArgs powerMeterPreferenceEventArgs);
    }
}
