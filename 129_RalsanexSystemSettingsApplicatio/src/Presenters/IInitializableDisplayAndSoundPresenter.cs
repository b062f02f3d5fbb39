/*
 * Splits presenter setup from the display and sound operations, so setup takes its own interface
 * holding only the work context and view.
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
    public interface IInitializableDisplayAndSoundPresenter
    {
        /// <summary>
        /// IDisplayAndSoundView carries a Presenter property of its own, so the view and presenter
        /// each reference the other.
        /// </summary>
        void Initialize(IWorkContext workContext, IDisplayAndSoundView view);
    }
}
