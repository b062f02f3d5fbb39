using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Ralsanex.SystemSettingsApplication.Presenters;


namespace  Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// This class represents the MainForm for System settings.
    /// </summary>
    public class SSMainForm : MainForm
    {
        /// <summary>
        ///  WM_APP constant from WinBase.h. It is an application message
        ///  handler used to forward application specific messages back to
        ///  the application for processing. We use it as a base offset for
        ///  FilterGraph's own message.
        /// </summary>
        private const int WmApp =  0x08000;

        /// <summary>
        ///  WM_GRAPH_NOTIFY="actual_msg+WM_APP". this is an offset added to the msg,
        ///  in order to avoid conflict with other applications message.
        ///  The real value of this msg is "0x08000 + 0x00001" = 32769.
        /// </summary>
        public const int WmGraphNotify = 0x08001;

        /// <summary>
        /// Kept in a field so the power registration outlives the constructor.
        /// </summary>
        private Ralsanex.Kernos.PowerNotification powerNotif;

        private IWorkContext _workContext;

        /// <summary>
        /// Constructs a SSMainForm.
        /// </summary>
        public SSMainForm(IWorkContext workContext, IViewBuilder builder, IMainFormConfiguration config)
            : base(workContext,builder,config)
        {
            _workContext = workContext;

            // Now that we've registered a MainForm, let's register for power broadcast events.
            powerNotif = new PowerNotification(PowerNotificationTypes.All, new PowerEvent(this.PowerEvent));
            // Runs off the UI thread so the constructor does not wait on the query. A new Thread
            // defaults to foreground, so the process stays alive until the query returns.
            Thread th = new Thread( AutomaticLogonPresenter.QueryLocalActiveDirectory );
            th.Start();
            // Set in the constructor so they take effect on first show.
            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
        /// <summary>
        /// This method listenst to things like Suspend, Resume...
        /// IN this method simply set a flag to resume properly.
        /// </summary>
        /// <param name="status"></param>
        private bool PowerEvent(PowerBroadcastStatus status)
        {
            switch (status)
            {
                case PowerBroadcastStatus.ResumeAutomatic:
                case PowerBroadcastStatus.ResumeSuspend:
                case PowerBroadcastStatus.ResumeCritical:
                    {
                        // Unregistering first keeps one entry under this name. All three resume
                        // kinds set it to true, and nothing here sets it back to false.
                        _workContext.Services.UnregisterService("bResumeStatus");
                        _workContext.Services.RegisterService(true, typeof(bool), "bResumeStatus");
                    }
                    break;

            }
            // Returns true for every status, including ones that are ignored.
            return true;
        }
    }
}
