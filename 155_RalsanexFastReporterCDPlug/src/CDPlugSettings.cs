using System.Configuration;
using System.ComponentModel;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Partial settings class whose two event handlers are empty, so changing or saving a setting
    /// runs no extra logic here; persisted values are read through CDPMDPlugSettings by
    /// CdPmdFileProcessing.
    /// </summary>
    internal sealed class CDPlugSettings
    {
        /// <summary>
        /// Handles the SettingChangingEvent event of the CDPlugSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Configuration.SettingChangingEventArgs"/> instance containing the event data.</param>
        private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
        {
        }

        /// <summary>
        /// Handles the SettingsSaving event of the CDPlugSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
        }
    }
}
