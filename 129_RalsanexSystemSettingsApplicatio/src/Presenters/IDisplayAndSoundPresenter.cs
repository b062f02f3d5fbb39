/*
 * Lists the presenter operations behind a display and sound screen: paired load and save calls for
 * backlight, volume and mute, launchers for several utilities, and a check on the screen snapshot
 * process.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Registry;
using Ralsanex.Kernos.Platform.Device;
using Ralsanex.Kernos.Platform.ApplicationSlot;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Views;
using Ralsanex.SystemSettingsApplication.Model;
using Ralsanex.Kernos;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.Kernos.Platform.Application;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.Kernos.UI.WPF.Controls;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public interface IDisplayAndSoundPresenter
    {
        void LoadBackLightLevel();
        /// <summary>
        /// Unlike SaveVolumeLevel and SaveVolumeMuteChecked, it takes no argument, so the caller
        /// does not pass in the level to save.
        /// </summary>
        void SaveBackLightLevel();
        void LoadVolumeLevel();
        void SaveVolumeLevel(int volLevel);
        void LoadVolumeMuteChecked();
        void SaveVolumeMuteChecked(bool p);
        void ExecuteAudioMixerUtility();
        void ExecuteSoundOptionsUtility();
        void ExecuteCalibrationUtility(string calibrationPoints);
        void ExecuteCalibrationOptionsUtility();
        void ExecuteVirtualKeyboardOptionsUtility();
        void ExecuteScreenSnapshotOptionsUtility(string option);
        /// <summary>
        /// Returns only a running state; nothing declared here starts or stops that process.
        /// </summary>
        bool IsScreenSnapshotProcessRunning();
    }
}
