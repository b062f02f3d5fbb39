/*
 * Screen-side contract for display and sound: backlight level as uint, volume level as int, a mute
 * check, and a flag for timer updates, each one readable and writable by the presenter.
 */
using System.Windows.Forms;

using Ralsanex.CommUtility;
using Ralsanex.Cfw;
using Ralsanex.Cfw.CommonServices;
using Ralsanex.Kernos.Platform;
using Kernos = Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.Kernos.Framework.Core.Exceptions;
using Ralsanex.Kernos.Framework.UI;
using Ralsanex.SystemSettingsApplication.Model;
using Microsoft.Win32;
using Ralsanex.Kernos.Devices;
using Ralsanex.Kernos.Platform.Device;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public interface IDisplayAndSoundView
    {
        IDisplayAndSoundPresenter Presenter { get; set; }
        /// <summary>
        /// Backlight uses uint while volume uses int, so a value passed from one to the other needs
        /// a conversion.
        /// </summary>
        void SetBackLightLevel(uint level);
        uint GetBackLightLevel();

        bool IsTimerUpdateEnabled { get; set; }
        void SetVolumeLevel(int m_intVolumeLevel);
        int GetVolumeLevel();
        bool VolumeMuteChecked { get; set; }
    }
}
