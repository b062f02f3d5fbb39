using Ralsanex.Kernos.UI.Framework;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// The identifiers under which the four pages are registered in the page folder workspace.
    /// </summary>
    public static class ViewIds
    {
        public static readonly ViewID DisplayAndSoundView = new ViewID(typeof(DisplayAndSoundView), 1);
        public static readonly ViewID AutomaticLogonView = new ViewID(typeof(AutomaticLogonView), 1);
        public static readonly ViewID StartupApplicationsView = new ViewID(typeof(StartupApplicationsView), 1);
        public static readonly ViewID RemoteSessionView = new ViewID(typeof(RemoteSessionView), 1);
    }
}
